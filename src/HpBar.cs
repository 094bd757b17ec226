using UnityEngine;

/// <summary>
/// A health bar: the fraction of health left is the bar's x scale.
/// </summary>
public class HpBar : MonoBehaviour
{
    public void SetHpBar(float hp)
    {
        hp = Mathf.Clamp(hp, 0, 1);
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(hp, scale.y, scale.z);
    }
}
