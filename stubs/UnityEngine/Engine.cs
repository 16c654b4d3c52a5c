// Stand-in for the Unity engine (not Unity's code): objects, components, the frame loop and
// coroutines, with the small driver surface (Engine) that a host program uses to play scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the player: scenes, frames, log.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 30;
        /// <summary>The host's build list: scene names and the code that builds each.</summary>
        public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
        public static readonly List<string> Log = new List<string>();
        public static bool Quit;
        public static string SceneName;
        public static int Loads;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Routine> Routines = new List<Routine>();
        internal static bool Building;
        internal static string PendingScene;
        internal static string PressedGui;

        public static void Write(string line) { Log.Add(line); }

        public static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            string at = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
            Write("[Exception] " + e.GetType().Name + ": " + e.Message + " " + at);
        }

        public static IEnumerable<GameObject> All => Objects.ToArray();

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene.</summary>
        public static void LoadScene(string name)
        {
            var scene = Scenes.FirstOrDefault(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
            if (scene.Value == null) { Write("[Error] Scene '" + name + "' is not in the build list"); return; }
            foreach (var go in Objects.Where(o => !o.transform.root.gameObject.keep).ToArray()) go.Kill();
            SceneName = scene.Key;
            Loads++;
            int kept = Objects.Count;
            Building = true;
            try { scene.Value(); } finally { Building = false; }
            Write("[Scene] " + scene.Key + " loaded");
            foreach (var go in Objects.Skip(kept).ToArray()) if (go.transform.parent == null && go.activeSelf) go.Activated();
        }

        internal static string SceneAt(int index) => index >= 0 && index < Scenes.Count ? Scenes[index].Key : "#" + index;

        /// <summary>Presses the immediate-mode GUI button with this label on the next frame.</summary>
        public static void PressGui(string label) { PressedGui = label; }

        /// <summary>One frame in Unity's order: Start, Update, animations, coroutines, OnGUI, end of frame.</summary>
        public static void Frame()
        {
            var live = Behaviours().ToArray();
            foreach (var b in live) if (!b.started && b.Live) { b.started = true; b.Call("Start"); }
            foreach (var b in live) if (b.started && b.Live) b.Call("Update");
            foreach (var a in Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Animation>()).ToArray()) a.Tick(Time.deltaTime);
            Resume(false);
            foreach (var b in live) if (b.started && b.Live) b.Call("OnGUI");
            PressedGui = null;
            Resume(true);
            Input.Clear();
            if (PendingScene != null) { var s = PendingScene; PendingScene = null; LoadScene(s); }
            Time.time += FrameTime;
            Time.frameCount++;
        }

        public static void Run(float seconds)
        {
            for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i < n && !Quit; i++) Frame();
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        static void Resume(bool endOfFrame)
        {
            foreach (var r in Routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) { Routines.Remove(r); continue; }
                if (r.Ready(endOfFrame)) r.Step();
            }
        }
    }

    internal class Routine : Coroutine
    {
        internal MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        float until;
        internal bool done;

        internal Routine(MonoBehaviour owner, IEnumerator it) { this.owner = owner; stack.Push(it); }

        internal bool Ready(bool endOfFrame)
        {
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (wait is WaitForSeconds) return Time.time + 1e-4f >= until;
            if (wait is Routine r) return r.done;
            return true;
        }

        internal void Step()
        {
            try
            {
                while (stack.Count > 0)
                {
                    if (!stack.Peek().MoveNext()) { stack.Pop(); continue; }
                    wait = stack.Peek().Current;
                    if (wait is IEnumerator nested) { stack.Push(nested); continue; }
                    if (wait is WaitForSeconds w) until = Time.time + w.seconds;
                    return;
                }
            }
            catch (Exception e) { Engine.Report(e); stack.Clear(); }
            done = true;
            Engine.Routines.Remove(this);
        }
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) =>
            Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Only textures are destroyed by the scripts: the object reads as null from then on.</summary>
        public static void Destroy(Object o) { o.destroyed = true; }

        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            go.transform.root.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        /// <summary>
        /// This is a plain field that accepts any string. Unity throws when the tag being set is
        /// not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Activated();
        }

        /// <summary>Awake for behaviours seen active the first time, and enable hooks, down the hierarchy.</summary>
        internal void Activated()
        {
            if (Engine.Building) return;
            foreach (var c in components.ToArray())
            {
                // Only Awake is called by name. A behaviour's OnEnable and OnDisable are never
                // invoked here, while Unity calls OnEnable right after Awake and again on each
                // reactivation.
                if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; b.Call("Awake"); }
                c.OnActivated();
            }
            foreach (var child in transform.children.ToArray()) if (child.gameObject.activeSelf) child.gameObject.Activated();
        }

        internal void Kill()
        {
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            Engine.Objects.Remove(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && !Engine.Building)
            {
                if (c is MonoBehaviour b) { b.awoken = true; b.Call("Awake"); }
                c.OnActivated();
            }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var c in components.OfType<MonoBehaviour>().ToArray())
            {
                var m = MonoBehaviour.Method(c.GetType(), methodName, 1);
                if (m == null) continue;
                received = true;
                m.Invoke(c, new[] { value });
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal virtual void OnActivated() { }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// This is a plain field, so moving a parent does not move its children here. In Unity a
        /// child's world position follows its parent's transform.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public new T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeInHierarchy) return;
            found.AddRange(gameObject.components.OfType<T>());
            foreach (var c in children) c.Collect(found, includeInactive);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so changing it calls no OnEnable or OnDisable, unlike Unity. A
        /// disabled behaviour simply gets no Start, Update or OnGUI from Engine.Frame.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal bool Live => this && enabled && gameObject.activeInHierarchy;

        internal static MethodInfo Method(Type type, string name, int arity)
        {
            if (methods.TryGetValue((type, name, arity), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == arity);
            return methods[(type, name, arity)] = m;
        }

        /// <summary>Calls a message method such as Update; an exception is logged and the loop goes on.</summary>
        internal void Call(string message)
        {
            var m = Method(GetType(), message, 0);
            if (m == null) return;
            try
            {
                var result = m.Invoke(this, null);
                if (result is IEnumerator it) StartCoroutine(it);
            }
            catch (Exception e) { Engine.Report(e); }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Routine(this, routine);
            Engine.Routines.Add(r);
            r.Step();
            return r;
        }

        public void StopAllCoroutines() => Engine.Routines.RemoveAll(r => r.owner == this);

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine { }
    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        static string Text(object m) => m is float f ? f.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) : m?.ToString() ?? "Null";
        public static void Log(object message) => Engine.Write("[Log] " + Text(message));
        public static void LogWarning(object message) => Engine.Write("[Warning] " + Text(message));
        public static void LogError(object message) => Engine.Write("[Error] " + Text(message));
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// The step is fixed at one thirtieth of a second, and Time.time advances by the same
        /// amount each frame. In Unity both follow the real elapsed frame time.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
    }
}
