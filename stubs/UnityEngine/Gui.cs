// Stand-in for the game engine (UnityEngine): immediate-mode GUI. Each draw call prints one line
// (what and where) instead of drawing; controls give back what the engine would with no input, but
// for a KeyDown event over a text field, which types its character ('\b' removes the last one), and
// a MouseDown or MouseDrag over a slider, which sets the value under the mouse's x.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the engine's immediate-mode GUI: controls draw nothing and print a line through
    /// GUI.Print instead. They read Event.current for their small bit of input and ignore their
    /// style arguments.
    /// </summary>
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum TextClipping { Overflow = 0, Clip = 1 }

    public class GUIContent
    {
        public string text { get; set; }
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    /// <summary>Text is measured plainly: a character is half the font size wide, a line the font
    /// size high (12 when unset).</summary>
    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public TextAnchor alignment;
        public Font font;

        public GUIStyle() { }
        public GUIStyle(string name) { this.name = name; }

        float size { get { return fontSize > 0 ? fontSize : 12; } }

        public Vector2 CalcSize(GUIContent content)
        {
            string[] lines = (content.text ?? "").Split('\n');
            return new Vector2(lines.Max(l => l.Length) * size / 2, lines.Length * size);
        }

        public float CalcHeight(GUIContent content, float width)
        {
            int perLine = Math.Max(1, (int)(width / (size / 2)));
            return (content.text ?? "").Split('\n').Sum(l => Math.Max(1, (l.Length + perLine - 1) / perLine)) * size;
        }

        public override string ToString() { return name; }
    }

    public class GUISettings
    {
        public bool doubleClickSelectsWord = true;
        public bool tripleClickSelectsLine = true;
        public Color cursorColor = Color.white;
        public float cursorFlashSpeed = -1;
        public Color selectionColor = new Color(0.5f, 0.5f, 1);
    }

    public class GUISkin : ScriptableObject, IEnumerable
    {
        public Font font;
        public GUIStyle box = new GUIStyle("box"), label = new GUIStyle("label"), textField = new GUIStyle("textfield"),
            textArea = new GUIStyle("textarea"), button = new GUIStyle("button"), toggle = new GUIStyle("toggle"),
            window = new GUIStyle("window"), horizontalSlider = new GUIStyle("horizontalslider"),
            horizontalSliderThumb = new GUIStyle("horizontalsliderthumb"), verticalSlider = new GUIStyle("verticalslider"),
            verticalSliderThumb = new GUIStyle("verticalsliderthumb"), horizontalScrollbar = new GUIStyle("horizontalscrollbar"),
            horizontalScrollbarThumb = new GUIStyle("horizontalscrollbarthumb"),
            horizontalScrollbarLeftButton = new GUIStyle("horizontalscrollbarleftbutton"),
            horizontalScrollbarRightButton = new GUIStyle("horizontalscrollbarrightbutton"),
            verticalScrollbar = new GUIStyle("verticalscrollbar"), verticalScrollbarThumb = new GUIStyle("verticalscrollbarthumb"),
            verticalScrollbarUpButton = new GUIStyle("verticalscrollbarupbutton"),
            verticalScrollbarDownButton = new GUIStyle("verticalscrollbardownbutton"), scrollView = new GUIStyle("scrollview");
        public GUIStyle[] customStyles = new GUIStyle[0];
        readonly GUISettings mSettings = new GUISettings();
        public GUISettings settings { get { return mSettings; } }

        IEnumerable<GUIStyle> styles
        {
            get
            {
                return new[] { box, label, textField, textArea, button, toggle, window, horizontalSlider, horizontalSliderThumb,
                    verticalSlider, verticalSliderThumb, horizontalScrollbar, horizontalScrollbarThumb, horizontalScrollbarLeftButton,
                    horizontalScrollbarRightButton, verticalScrollbar, verticalScrollbarThumb, verticalScrollbarUpButton,
                    verticalScrollbarDownButton, scrollView }.Concat(customStyles ?? new GUIStyle[0]).Where(s => s != null);
            }
        }

        public GUIStyle FindStyle(string styleName)
        {
            return styles.FirstOrDefault(s => string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase));
        }

        public GUIStyle GetStyle(string styleName)
        {
            GUIStyle s = FindStyle(styleName);
            if (s == null) Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
            return s ?? new GUIStyle();
        }

        public IEnumerator GetEnumerator() { return styles.GetEnumerator(); }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static Color color = Color.white;
        public static bool enabled = true;
        public static string focused;

        internal static void Print(string what, Rect r, string detail)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}, {3}, {4}){5}", what, r.x, r.y, r.width, r.height, detail == null ? "" : " " + detail));
        }

        static string Name(Object o) { return o == null ? "null" : o.name; }

        public static void DrawTexture(Rect position, Texture image) { Print("GUI.DrawTexture", position, Name(image)); }
        public static void Label(Rect position, string text, GUIStyle style) { Print("GUI.Label", position, text); }

        /// <summary>True only when the current event is a mouse-up inside the button.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Print("GUI.Button", position, text);
            // Unity returns true only when the press also began on this button; here any mouse-up
            // inside it counts.
            return enabled && Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition);
        }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        /// <summary>The text with the current KeyDown event's character typed in, if the mouse is over it.</summary>
        static string Typed(Rect position, string text)
        {
            Event e = Event.current;
            if (e.type != EventType.KeyDown || !position.Contains(e.mousePosition)) return text;
            text = text ?? "";
            return e.character == '\b' ? text.Substring(0, Math.Max(0, text.Length - 1)) : text + e.character;
        }

        public static string PasswordField(Rect position, string password, char maskChar, GUIStyle style)
        {
            password = Typed(position, password);
            Print("GUI.PasswordField", position, new string(maskChar, (password ?? "").Length));
            return password;
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            text = Typed(position, text);
            Print("GUI.TextField", position, text);
            return text;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            Event e = Event.current;
            if ((e.type == EventType.MouseDown || e.type == EventType.MouseDrag) && position.Contains(e.mousePosition))
            {
                value = leftValue + (e.mousePosition.x - position.x) / position.width * (rightValue - leftValue);
            }
            float v = Mathf.Clamp(value, Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
            Print("GUI.HorizontalSlider", position, v.ToString(CultureInfo.InvariantCulture));
            return v;
        }

        /// <summary>The scroll position held to the part of the content that can scroll.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            // Only clamps and prints: controls drawn before EndScrollView are not shifted by the
            // scroll position or clipped, as they are in Unity.
            Print("GUI.BeginScrollView", position, null);
            return new Vector2(Mathf.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width)),
                Mathf.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height)));
        }

        public static void EndScrollView() { Console.WriteLine("GUI.EndScrollView"); }
        /// <summary>
        /// Only prints, so later rects keep screen coordinates and are not clipped, unlike Unity,
        /// where controls inside a group are placed relative to it and clipped to it.
        /// </summary>
        public static void BeginGroup(Rect position) { Print("GUI.BeginGroup", position, null); }
        public static void EndGroup() { Console.WriteLine("GUI.EndGroup"); }
        /// <summary>
        /// Only records the name; no control takes keyboard focus from it, unlike Unity.
        /// </summary>
        public static void FocusControl(string name) { focused = name; }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            // Prints only and leaves later drawing unrotated, unlike Unity, which changes
            // GUI.matrix.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "GUIUtility.RotateAroundPivot {0} {1}", angle, pivotPoint));
        }
    }

    public static class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
        {
            GUI.Print("Graphics.DrawTexture", screenRect, (texture == null ? "null" : texture.name) + " from " + sourceRect);
        }

        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color)
        {
            GUI.Print("Graphics.DrawTexture", screenRect, (texture == null ? "null" : texture.name) + " from " + sourceRect + " " + color);
        }
    }
}
