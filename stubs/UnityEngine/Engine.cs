// Stand-in for the Unity 3.x engine's player loop and its static services (Time, Application, Screen, Input,
// Debug, QualitySettings, RenderSettings). Engine holds the scene, runs one frame at a time as Unity orders it
// (input and mouse messages, Start, Update, coroutines, LateUpdate, OnGUI, destruction, level loads, quit), and
// takes the host's input. The host (the Player) builds each scene through Engine.SceneBuilder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        public static readonly List<string> errors = new List<string>();
        public static Action<string> SceneBuilder;
        public static Action<string> Log = s => Console.Error.WriteLine(s);
        public static bool loading;
        public static bool quit;
        public static float frameTime = 1 / 30f;
        public static float realTime { get; private set; }
        internal static string pendingLevel;
        internal static bool quitRequested, quitCancelled;

        // Input that the host feeds.
        public static GameObject hover;  // the object under the mouse
        static GameObject hoverLast, pressedOn;
        static bool mouseDown, mouseUp;
        static string typed;

        public static void Reset()
        {
            foreach (GameObject g in scene.ToArray()) Kill(g);
            scene.Clear();
            coroutines.Clear();
            doomed.Clear();
            errors.Clear();
            pendingLevel = null;
            quit = quitRequested = quitCancelled = false;
            hover = hoverLast = pressedOn = null;
            Input.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            Application.loadedLevelName = "";
            Application.openedURLs.Clear();
            GUI.drawn.Clear();
            GUI.hot = GUI.focus = null;
        }

        public static void Report(object where, string what, Exception e)
        {
            string s = $"Exception in {where?.GetType().Name}.{what}: {e?.GetType().Name}: {e?.Message}\n{e?.StackTrace}";
            errors.Add(s);
            Log(s);
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        public static Type TypeByName(string name)
        {
            if (!types.TryGetValue(name, out Type t))
                types[name] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                    .FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
            return t;
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Message(Type type, string name)
        {
            if (!messages.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                messages[(type, name)] = m;
            }
            return m;
        }

        static void Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Message(mb.GetType(), name);
            if (m != null && m.GetParameters().Length == args.Length) mb.Run(m, args.Length == 0 ? null : args);
        }

        static IEnumerable<MonoBehaviour> Live(bool enabledOnly = true) =>
            scene.ToArray().Where(g => g.active && !g.destroyed && g.awake)
                .SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
                .Where(mb => !mb.destroyed && (!enabledOnly || mb.enabled));

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
        }

        internal static void AwakeTree(GameObject g)
        {
            if (g.destroyed || !g.inScene) return;
            if (g.active && !g.awake)
            {
                g.awake = true;
                foreach (Component c in g.components.ToArray()) Awake(c);
            }
            foreach (Transform child in g.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        // A prefab is an asset: kept out of the scene, sent no messages, found by no lookup, survives level loads.
        public static GameObject Prefab(GameObject g)
        {
            g.inScene = false;
            scene.Remove(g);
            foreach (Transform child in g.transform.children) Prefab(child.gameObject);
            return g;
        }

        // Builds a scene through the host, then wakes what it made.
        public static void LoadScene(string name)
        {
            Application.loadedLevelName = name;
            loading = true;
            try { SceneBuilder?.Invoke(name); }
            finally { loading = false; }
            foreach (GameObject g in scene.ToArray())
                if (g.transform.parent == null) AwakeTree(g);
        }

        internal static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(src.name) { tag = src.tag };
            copy._active = src.active;  // woken by Instantiate once its components and fields are copied
            map[src] = copy;
            map[src.transform] = copy.transform;
            if (parent != null) copy.transform.parent = parent;
            copy.transform.localPosition = src.transform.localPosition;
            copy.transform.localRotation = src.transform.localRotation;
            copy.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
                if (!(c is Transform))
                {
                    var cc = (Component)Activator.CreateInstance(c.GetType());
                    cc.go = copy;
                    copy.components.Add(cc);
                    map[c] = cc;
                }
            foreach (Transform child in src.transform.children) Clone(child.gameObject, copy.transform, map);
            if (parent == null)
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            return copy;
        }

        // Unity copies a script's serialized fields (public or [SerializeField]) and everything of its own components;
        // references into the copied hierarchy point at the copies.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Namespace == "UnityEngine";
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        if (Serializable(f.FieldType)) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static bool Serializable(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) ||
            (t.IsValueType && t.Namespace == "UnityEngine") || (t.IsArray && Serializable(t.GetElementType())) ||
            (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsArray) || (t.IsValueType && t.IsDefined(typeof(SerializableAttribute), false));

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Material m: return new Material(m);
                case Object o: return map.TryGetValue(o, out Object c) ? c : o;
                case System.Array a:
                    var copy = System.Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                    return copy;
                case string _: return v;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || t.IsValueType) return v;
            object n = Activator.CreateInstance(t);
            CopyFields(v, n, map);
            return n;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) doomed.Add((obj, Time.time + t));
        }

        static void Kill(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
                foreach (Component c in g.components) c.destroyed = true;
                g.transform.parent = null;
                scene.Remove(g);
            }
            else if (obj is Component c)
                c.go.components.Remove(c);
            obj.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var co = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        // Runs a coroutine to its next yield; a finished one wakes those waiting on it.
        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                bool more;
                try { more = co.routine.MoveNext(); }
                catch (Exception e) { Report(co.owner, co.name ?? "coroutine", e); more = false; }
                if (!more) { Finish(co); return; }
                switch (co.routine.Current)
                {
                    case WaitForSeconds w: co.resumeAt = Time.time + w.seconds; return;
                    case Coroutine c when !c.done: co.waitFor = c; return;
                    case Coroutine _: continue;
                    default: co.resumeAt = -1; return;
                }
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            foreach (Coroutine w in coroutines.Where(w => w.waitFor == co).ToArray())
            {
                w.waitFor = null;
                Step(w);
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || !co.owner) { coroutines.Remove(co); continue; }
                if (co.waitFor != null || !co.owner.gameObject.active) continue;
                if (co.resumeAt < 0 || Time.time >= co.resumeAt) Step(co);
            }
        }

        // Host input.
        public static void MouseTo(Vector2 guiPoint) => Input.mouse = new Vector3(guiPoint.x, Screen.height - guiPoint.y, 0);
        public static void MouseButton(string button, bool down)
        {
            if (down) { Input.held.Add(button); Input.pressed.Add(button); }
            else { Input.held.Remove(button); Input.released.Add(button); }
            if (button == "Fire1") { if (down) mouseDown = true; else mouseUp = true; }
        }
        public static void Key(KeyCode key, bool down)
        {
            if (down) { Input.keys.Add(key); Input.keysDown.Add(key); }
            else Input.keys.Remove(key);
        }
        public static void Type(string text) => typed = text;

        public static void Frame()
        {
            float dt = frameTime;
            realTime += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            MouseMessages();
            foreach (MonoBehaviour mb in Live().Where(mb => !mb.started).ToArray())
            {
                mb.started = true;
                Send(mb, "Start");
            }
            foreach (MonoBehaviour mb in Live()) Send(mb, "Update");
            RunCoroutines();
            foreach (MonoBehaviour mb in Live()) Send(mb, "LateUpdate");
            Gui();
            foreach (var d in doomed.Where(d => Time.time >= d.at).ToArray())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            Input.EndFrame();
            mouseDown = mouseUp = false;
            if (pendingLevel != null)
            {
                string name = pendingLevel;
                pendingLevel = null;
                foreach (GameObject g in scene.ToArray())
                    if (!g.transform.root.gameObject.keep) Kill(g);
                hover = hoverLast = pressedOn = null;
                LoadScene(name);
            }
            if (quitRequested)
            {
                quitRequested = quitCancelled = false;
                foreach (MonoBehaviour mb in Live(false)) Send(mb, "OnApplicationQuit");
                quit = !quitCancelled;
                quitCancelled = false;
            }
        }

        static void MouseMessages()
        {
            if (hover != hoverLast)
            {
                if (hoverLast) SendAll(hoverLast, "OnMouseExit");
                if (hover) SendAll(hover, "OnMouseEnter");
                hoverLast = hover;
            }
            if (hover) SendAll(hover, "OnMouseOver");
            if (mouseDown && hover) { pressedOn = hover; SendAll(hover, "OnMouseDown"); }
            if (pressedOn && Input.held.Contains("Fire1") && !mouseDown) SendAll(pressedOn, "OnMouseDrag");
            if (mouseUp && pressedOn) { SendAll(pressedOn, "OnMouseUp"); pressedOn = null; }
        }

        static void SendAll(GameObject g, string message)
        {
            if (!g || !g.active) return;
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                if (mb.enabled && !mb.destroyed) Send(mb, message);
        }

        static void OnGuiPass(GUI.Pass pass)
        {
            GUI.pass = pass;
            GUI.mouse = new Vector2(Input.mouse.x, Screen.height - Input.mouse.y);
            GUI.drawn.Clear();
            // Back to front: a script's GUI.depth (as last set) puts it behind those of lower depth.
            foreach (MonoBehaviour mb in Live().Where(mb => Message(mb.GetType(), "OnGUI") != null).OrderByDescending(mb => mb.guiDepth).ToArray())
            {
                GUI.BeginScript(mb);
                Send(mb, "OnGUI");
                GUI.EndScript();
                mb.guiDepth = GUI.depth;
            }
        }

        static void Gui()
        {
            if (mouseDown)
            {
                OnGuiPass(GUI.Pass.MouseDown);
                GUI.hot = GUI.Pick(GUI.mouse);
                if (GUI.hot == null || GUI.hot.kind != "textfield") GUI.focus = null;
            }
            if (mouseUp)
            {
                OnGuiPass(GUI.Pass.MouseUp);
                GUI.hot = null;
            }
            if (typed != null)
            {
                GUI.typed = typed;
                OnGuiPass(GUI.Pass.Type);
                typed = GUI.typed = null;
            }
            OnGuiPass(GUI.Pass.Repaint);
        }

        // What the last frame showed: its GUI in draw order, then the 3-D texts that are on and the objects that answer
        // the mouse. Objects that share a name are told apart: NAME#k (the k-th of that name, as the Player finds it), the
        // texture they show and their place on the screen; those that only show a texture are listed too.
        public static IEnumerable<string> ScreenText()
        {
            yield return $"{Application.loadedLevelName} {Screen.width}x{Screen.height} {(Screen.fullScreen ? "fullscreen" : "window")}";
            GUIDraw[] shown = GUI.drawn.Where(d => d.alpha > 0.01f).ToArray();
            for (int i = 0; i < shown.Length; i++)
            {
                GUIDraw d = shown[i];
                if (d.kind == "texture" && GUI.drawn.Any(b => b.kind == "button" && b.text == "" && b.rect.ToString() == d.rect.ToString() && b.order < d.order))
                    continue;
                // Glyphs drawn side by side (one-character texture names) read as one number.
                if (d.kind == "texture" && d.texture?.Length == 1)
                {
                    string text = d.texture;
                    for (; i + 1 < shown.Length && shown[i + 1].kind == "texture" && shown[i + 1].texture?.Length == 1 && shown[i + 1].rect.y == d.rect.y
                        && Math.Abs(shown[i + 1].rect.x - shown[i].rect.xMax) < 0.5f; i++) text += shown[i + 1].texture;
                    yield return $"number \"{text}\" {d.rect}";
                    continue;
                }
                GUIDraw over = d.kind == "button" && d.text == "" ? GUI.drawn.FirstOrDefault(t => t.kind == "texture" && t.order > d.order && t.rect.ToString() == d.rect.ToString()) : null;
                yield return over != null ? $"button [{over.texture}] {d.rect}" : d.ToString();
            }
            GameObject[] live = scene.Where(g => g.active).ToArray();
            var named = live.GroupBy(g => g.name).ToDictionary(n => n.Key, n => n.Count() > 1 ? 0 : -1);
            Camera cam = Camera.main;
            foreach (GameObject g in live)
            {
                string name = g.name, seen = "";
                if (named[g.name] >= 0)
                {
                    name += "#" + ++named[g.name];
                    if (g.renderer && g.renderer.enabled && g.renderer.materials[0].mainTexture) seen += $" [{g.renderer.materials[0].mainTexture.name}]";
                    Vector3 p = cam ? cam.WorldToScreenPoint(g.transform.position) : default;
                    if (cam) seen += $" ({p.x:0}, {Screen.height - p.y:0})";
                }
                bool listed = false;
                if (g.GetComponent<GUIText>() is GUIText gt && gt.enabled && gt.text != "" && gt.material.color.a > 0.01f) { listed = true; yield return $"text \"{gt.text}\" ({name}){seen}"; }
                if (g.GetComponent<TextMesh>() is TextMesh tm && tm.text != "" && (!g.renderer || g.renderer.enabled)) { listed = true; yield return $"text \"{tm.text}\" ({name}){seen}"; }
                if (g.components.OfType<MonoBehaviour>().Any(mb => mb.enabled && new[] { "OnMouseOver", "OnMouseDown", "OnMouseEnter" }.Any(m => Message(mb.GetType(), m) != null)))
                    yield return $"object {name}{seen}";
                else if (!listed && seen.Contains('[')) yield return $"shown {name}{seen}";
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
    }

    public static class Application
    {
        public static readonly List<string> openedURLs = new List<string>();
        public static string loadedLevelName { get; internal set; } = "";
        public static bool runInBackground { get; set; }
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Terrafarmers_Data");
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static void LoadLevelAsync(string name) => LoadLevel(name);
        public static void Quit() => Engine.quitRequested = true;
        public static void CancelQuit() => Engine.quitCancelled = true;
        public static void OpenURL(string url) { openedURLs.Add(url); Engine.Log("OpenURL " + url); }
    }

    public static class Screen
    {
        public static Resolution currentResolution { get; internal set; } = new Resolution { width = 1024, height = 768, refreshRate = 60 };
        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 800, height = 600, refreshRate = 60 }, currentResolution
        };
        public static int width { get; private set; } = 800;
        public static int height { get; private set; } = 600;
        public static bool fullScreen { get; set; }
        public static bool showCursor { get; set; } = true;
        public static void SetResolution(int width, int height, bool fullscreen) => SetResolution(width, height, fullscreen, 0);
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int level { get; private set; } = 3;
        public static void IncreaseLevel() => level = Math.Min(level + 1, 5);
        public static void DecreaseLevel() => level = Math.Max(level - 1, 0);
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1);
    }

    public enum KeyCode { None, Backspace, Return, Escape, Space, P, X, RightArrow, LeftArrow, End, F5, F6, F7, F8, RightShift, RightControl, RightAlt }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>(), released = new HashSet<string>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static bool reset;

        internal static void Clear() { held.Clear(); pressed.Clear(); released.Clear(); keys.Clear(); keysDown.Clear(); reset = false; }
        internal static void EndFrame() { pressed.Clear(); released.Clear(); keysDown.Clear(); reset = false; }

        public static Vector3 mousePosition => mouse;
        public static bool GetButton(string buttonName) => !reset && held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => !reset && pressed.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !reset && released.Contains(buttonName);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static float GetAxis(string axisName) =>
            reset || axisName != "Horizontal" ? 0 : (keys.Contains(KeyCode.RightArrow) ? 1 : 0) - (keys.Contains(KeyCode.LeftArrow) ? 1 : 0);
        public static void ResetInputAxes() => reset = true;
    }
}
