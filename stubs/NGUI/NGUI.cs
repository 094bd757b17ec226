// Stand-in for the UI plug-in (NGUI): the label the scripts set text and depth on, and the
// delegate types DelegateFactory builds, with plain signatures of the stand-in's own choosing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public delegate void OnDimensionsChanged();
    public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset);
    public delegate bool HitCheck(Vector3 worldPos);
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UICamera : MonoBehaviour
{
    public delegate void OnScreenResize();
    public delegate void OnCustomInput();
}

public class UIProgressBar : MonoBehaviour
{
    public delegate void OnDragFinished();
}

public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();
}

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);
}

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();
}

public class EventDelegate
{
    public delegate void Callback();
}

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);
}
