// Stand-in for the Unity 3.x engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, coroutines. Objects live in the scene list of Engine; a destroyed Object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public class Object
    {
        string _name = "";
        internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && Dead(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => $"{name} ({GetType().Name})";

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.keep = true;
        }
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.scene.Where(g => g.active && !g.destroyed)
                .SelectMany(g => g.components.Where(c => !c.destroyed && type.IsInstanceOfType(c))).ToArray();
            var typed = (Object[])System.Array.CreateInstance(type, found.Length);  // Unity's array has the element type asked for
            found.CopyTo(typed, 0);
            return typed;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Engine.Clone(src, null, map);
            copy.name = src.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.AwakeTree(copy);
            return map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, inScene, awake;
        internal bool _active = true;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            inScene = true;
            Engine.scene.Add(this);
        }

        public bool active
        {
            get => _active;
            set { _active = value; if (value && inScene && !Engine.loading) Engine.AwakeTree(this); }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }

        public GameObject gameObject => this;
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (inScene && active && awake) Engine.Awake(c);
            return c;
        }
        public Component AddComponent(string className) => AddComponent(Engine.TypeByName(className));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type) => GetComponent(Engine.TypeByName(type));

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            bool found = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = Engine.Message(mb.GetType(), methodName);
                if (m == null || m.GetParameters().Length != 0) continue;
                found = true;
                mb.Run(m, null);
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.Log($"SendMessage {methodName} has no receiver!");
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.active && !g.destroyed && g.name == name);
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(g => g.active && !g.destroyed && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public Renderer renderer => go.GetComponent<Renderer>();
        public AudioSource audio => go.GetComponent<AudioSource>();
        public Light light => go.GetComponent<Light>();
        public ParticleEmitter particleEmitter => go.GetComponent<ParticleEmitter>();
        public GUIText guiText => go.GetComponent<GUIText>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            void Collect(Transform t) { found.AddRange(t.gameObject.components.OfType<T>()); t.children.ForEach(Collect); }
            Collect(transform);
            return found.ToArray();
        }
        public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool done;
        internal float resumeAt;
        internal Coroutine waitFor;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal int guiDepth;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.Message(GetType(), methodName);
            if (m == null) { Debug.Log($"Coroutine '{methodName}' couldn't be started!"); return null; }
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.name == methodName).ToArray())
                c.done = true;
        }

        // Calls a message method; one that returns IEnumerator runs as a coroutine, as Unity runs it.
        internal void Run(MethodInfo m, object[] args)
        {
            try
            {
                object r = m.Invoke(this, args);
                if (r is IEnumerator e) StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Engine.Report(this, m.Name, ex.InnerException); }
        }
    }

    public sealed class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform root => _parent == null ? this : _parent.root;
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        Vector3 LossyScale => _parent == null ? localScale : Vector3.Scale(_parent.LossyScale, localScale);
        Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(LossyScale, p);
        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = LossyScale, v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }
}
