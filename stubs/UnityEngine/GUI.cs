// Stand-in for the Unity 3.x immediate-mode GUI. Nothing is rendered: each OnGUI pass records what it draws
// (kind, text, texture, on-screen rect) so a frame can be read as text, and the Player's clicks and typing are
// hit-tested against the controls' on-screen rects. As in Unity, OnGUI runs once per input event and once to
// repaint: a mouse-down pass picks the control under the point (windows first, then lower GUI.depth, then the
// first drawn), and on the mouse-up pass that control fires.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = Color.white;
    }

    public class GUIStyle
    {
        public string name { get; set; } = "";
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
        public GUIStyle window { get; set; } = new GUIStyle { name = "window" };
        public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
        public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];
    }

    // One thing an OnGUI pass drew, in screen pixels (origin top left).
    public sealed class GUIDraw
    {
        public string kind, text, texture;
        public Rect rect;
        public float alpha;
        internal int depth, window, order;
        internal Rect clip;
        internal MonoBehaviour owner;
        internal int seq;
        public override string ToString() =>
            $"{kind}{(text != null && (text != "" || texture == null) ? " \"" + text + "\"" : "")}{(texture != null ? " [" + texture + "]" : "")} {rect}";
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
        static GUISkin _skin = defaultSkin;
        public static GUISkin skin { get => _skin; set => _skin = value ? value : defaultSkin; }
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }

        // Per pass state.
        internal enum Pass { Repaint, MouseDown, MouseUp, Type }
        internal static Pass pass;
        internal static Vector2 mouse;
        internal static string typed;
        internal static readonly List<GUIDraw> drawn = new List<GUIDraw>();
        internal static GUIDraw hot, focus;  // the control pressed, the text field typed into
        internal static float[] matrix = { 1, 0, 0, 1, 0, 0 };  // a b c d tx ty: screen = (a*x + b*y + tx, c*x + d*y + ty)
        static MonoBehaviour owner;
        static int window = -1, seq;
        static Vector2 offset;
        static Rect clip;
        static readonly Stack<(Vector2, Rect)> scrolls = new Stack<(Vector2, Rect)>();
        static readonly List<(int id, Rect rect, WindowFunction fn, string title)> windows = new List<(int, Rect, WindowFunction, string)>();

        internal static void BeginScript(MonoBehaviour mb)
        {
            owner = mb;
            depth = mb.guiDepth;
            matrix = new float[] { 1, 0, 0, 1, 0, 0 };
            color = Color.white;
            _skin = defaultSkin;
            window = -1;
            seq = 0;
            offset = new Vector2(0, 0);
            clip = new Rect(0, 0, Screen.width, Screen.height);
            windows.Clear();
        }

        // Unity calls the window functions once the script's OnGUI has returned.
        internal static void EndScript()
        {
            foreach (var w in windows.ToArray())
            {
                offset = new Vector2(0, 0);
                clip = ToScreen(w.rect);
                Record("window", w.title == "" ? null : w.title, null, w.rect);
                window = w.id;
                seq = 0;
                offset = new Vector2(w.rect.x, w.rect.y);
                try { w.fn(w.id); }
                catch (Exception e) { Engine.Report(owner, "window " + w.id, e); }
            }
            windows.Clear();
        }

        static Vector2 Apply(float x, float y) =>
            new Vector2(matrix[0] * x + matrix[1] * y + matrix[4], matrix[2] * x + matrix[3] * y + matrix[5]);

        static Rect ToScreen(Rect r)
        {
            float x = r.x + offset.x, y = r.y + offset.y;
            var pts = new[] { Apply(x, y), Apply(x + r.width, y), Apply(x, y + r.height), Apply(x + r.width, y + r.height) };
            float x0 = pts.Min(p => p.x), y0 = pts.Min(p => p.y);
            return new Rect(x0, y0, pts.Max(p => p.x) - x0, pts.Max(p => p.y) - y0);
        }

        static GUIDraw Record(string kind, string text, Texture tex, Rect r)
        {
            var d = new GUIDraw
            {
                kind = kind, text = text, texture = tex ? tex.name : null, rect = ToScreen(r), alpha = color.a,
                depth = depth, window = window, owner = owner, seq = seq++, clip = clip, order = drawn.Count
            };
            drawn.Add(d);
            return d;
        }

        static bool Same(GUIDraw a, GUIDraw b) => a != null && b != null && a.owner == b.owner && a.window == b.window && a.seq == b.seq;
        static bool Fires(GUIDraw d) => pass == Pass.MouseUp && Same(d, hot) && d.rect.Contains(mouse);

        public static void Box(Rect position, string text) => Record("box", text, null, position);
        public static void Label(Rect position, string text) => Record("label", text, null, position);
        public static void Label(Rect position, Texture image) => Record("label", null, image, position);
        public static void Label(Rect position, string text, GUIStyle style) => Record("label", text, null, position);
        public static void DrawTexture(Rect position, Texture image) => DrawTexture(position, image, ScaleMode.StretchToFill);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image, scaleMode, true, 0);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
            Record("texture", null, image, position);

        // A button without text shows its style's background.
        public static bool Button(Rect position, string text) => Fires(Record("button", text, text == "" ? skin.button.normal.background : null, position));
        public static bool Button(Rect position, Texture image) => Fires(Record("button", null, image, position));

        public static bool Toggle(Rect position, bool value, string text)
        {
            GUIDraw d = Record(value ? "toggle [x]" : "toggle [ ]", text, null, position);
            return Fires(d) ? !value : value;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            GUIDraw d = Record("slider", value.ToString("0.00"), null, position);
            if (!Fires(d)) return value;
            float t = Mathf.Clamp((mouse.x - d.rect.x) / d.rect.width, 0, 1);
            return leftValue + t * (rightValue - leftValue);
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            GUIDraw d = Record("textfield", text, null, position);
            if (pass == Pass.MouseUp && Same(d, hot)) focus = d;
            if (pass == Pass.Type && typed != null && (focus == null || Same(d, focus)))
            {
                focus = d;
                text = typed == "\b" ? text.Substring(0, Math.Max(0, text.Length - 1)) : text + typed;
                if (text.Length > maxLength) text = text.Substring(0, maxLength);
                typed = null;
            }
            return text;
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            scrolls.Push((offset, clip));
            clip = ToScreen(position);
            offset = new Vector2(offset.x + position.x - scrollPosition.x - viewRect.x, offset.y + position.y - scrollPosition.y - viewRect.y);
            return scrollPosition;
        }
        public static void EndScrollView() => (offset, clip) = scrolls.Pop();

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            windows.Add((id, clientRect, func, text));
            return clientRect;
        }
        public static void BringWindowToFront(int windowID) { }

        // The control that a mouse-down at the point lands on, as Unity's event order picks it.
        internal static GUIDraw Pick(Vector2 p)
        {
            bool hit(GUIDraw d) => d.rect.Contains(p) && d.clip.Contains(p);
            var controls = drawn.Where(d => d.kind == "button" || d.kind.StartsWith("toggle") || d.kind == "slider" || d.kind == "textfield");
            return controls.Where(d => d.window >= 0 && hit(d)).OrderBy(d => d.depth).ThenBy(d => d.order).FirstOrDefault()
                ?? (drawn.Any(d => d.kind == "window" && hit(d)) ? null
                : controls.Where(d => d.window < 0 && hit(d)).OrderBy(d => d.depth).ThenBy(d => d.order).FirstOrDefault());
        }
    }

    public static class GUIUtility
    {
        static void Multiply(float a, float b, float c, float d, Vector2 pivot)
        {
            float[] m = GUI.matrix;
            // T(pivot) * M * T(-pivot) * GUI.matrix
            float tx = pivot.x - (a * pivot.x + b * pivot.y), ty = pivot.y - (c * pivot.x + d * pivot.y);
            GUI.matrix = new[]
            {
                a * m[0] + b * m[2], a * m[1] + b * m[3], c * m[0] + d * m[2], c * m[1] + d * m[3],
                a * m[4] + b * m[5] + tx, c * m[4] + d * m[5] + ty
            };
        }
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) => Multiply(scale.x, 0, 0, scale.y, pivotPoint);
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            float r = angle * Mathf.Deg2Rad;
            Multiply(Mathf.Cos(r), -Mathf.Sin(r), Mathf.Sin(r), Mathf.Cos(r), pivotPoint);
        }
        public static Vector2 ScreenToGUIPoint(Vector2 screenPoint) => screenPoint;
    }
}
