// Stand-in for the Unity engine (not Unity's code): values, camera and physics, input, rendering,
// audio, animation, player settings and the web request, as the scripts call them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BigGustave;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    /// <summary>A rotation kept as its Euler angles: the scripts only store and copy rotations.</summary>
    public struct Quaternion
    {
        Vector3 euler;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
        public Vector3 eulerAngles => euler;
        public override string ToString() => euler.ToString();
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Collider collider;
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Vector3 min => center - size * 0.5f;
        public Vector3 max => center + size * 0.5f;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Clamp01(float f) => Math.Clamp(f, 0, 1);
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum TextureFormat { RGB24 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Input for one frame, set by the host.</summary>
    public static class Input
    {
        static bool down;
        static KeyCode held;
        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => down ? 1 : 0;
        /// <summary>
        /// The index is ignored and the phase is always Began, at the last tapped point, even when
        /// touchCount is 0. Unity throws for an index out of range.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began, position = new Vector2(mousePosition.x, mousePosition.y) };
        public static bool GetMouseButtonDown(int button) => down && button == 0;
        public static bool GetKey(KeyCode key) => held == key && key != KeyCode.None;

        /// <summary>Host: the mouse goes down and a touch begins at this screen point on the next frame.</summary>
        public static void Tap(Vector3 screenPoint) { mousePosition = screenPoint; down = true; }
        /// <summary>Host: this key is held for the next frame.</summary>
        public static void Hold(KeyCode key) { held = key; }
        internal static void Clear() { down = false; held = KeyCode.None; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 960;
        public static int height { get; set; } = 640;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "a1b2c3d4e5f60718293a4b5c6d7e8f90";
        public static string deviceName { get; set; } = "ExampleDevice";
    }

    public class GUISkin : Object { }

    public static class GUI
    {
        /// <summary>
        /// The rectangle is ignored and nothing is drawn. The button returns true only on the frame
        /// whose label Engine.PressGui named, while Unity's button answers a click inside the
        /// rectangle.
        /// </summary>
        public static bool Button(Rect position, string text) => Engine.PressedGui == text;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => Engine.Objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        float Tan => (float)Math.Tan(fieldOfView * Math.PI / 360);
        float Aspect => (float)Screen.width / Screen.height;

        /// <summary>A pinhole camera at the transform's position looking along +z.</summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            // The camera's rotation is ignored, whereas Unity projects through the camera's full
            // transform, rotation included.
            var d = p - transform.position;
            return new Vector3(0.5f + d.x / (2 * d.z * Tan * Aspect), 0.5f + d.y / (2 * d.z * Tan), d.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        /// <summary>
        /// The direction has z = 1, is not normalized, and ignores rotation, where Unity gives a
        /// unit direction through the camera's transform. Physics.Raycast here only compares
        /// distances along this same ray, so the nearest hit is still the same one.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 s) =>
            new Ray(transform.position, new Vector3((s.x / Screen.width - 0.5f) * 2 * Tan * Aspect, (s.y / Screen.height - 0.5f) * 2 * Tan, 1));
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);
        public Bounds bounds => new Bounds
        {
            center = transform.position,
            size = new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z)
        };
    }

    public class BoxCollider : Collider { }

    public static class Physics
    {
        /// <summary>The nearest enabled collider on an active object, each a box at its transform.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var c in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
            {
                if (!c.enabled) continue;
                Bounds b = c.bounds;
                // Starting near at 0 means a box that contains the ray origin is hit at distance
                // 0. Unity's raycast does not detect a collider that the ray starts inside.
                float near = 0, far = float.MaxValue;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
                    float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                    float lo = axis == 0 ? b.min.x : axis == 1 ? b.min.y : b.min.z;
                    float hi = axis == 0 ? b.max.x : axis == 1 ? b.max.y : b.max.z;
                    if (Math.Abs(d) < 1e-9) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near < best) { best = near; hit = new RaycastHit { transform = c.transform, collider = c }; }
            }
            return hit.collider != null;
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>Pixels kept for real; y = 0 is the bottom row, as in Unity.</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) { Resize(width, height); }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        public bool Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
            return true;
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        /// <summary>
        /// Apply and Compress do nothing. Pixels are always read straight from the array, whereas
        /// Unity's Apply uploads them to the GPU and Compress changes the texture format.
        /// </summary>
        public void Apply() { }
        public void Compress(bool highQuality) { }

        /// <summary>The renderer stand-in's frame is black.</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                    SetPixel(destX + x, destY + y, Color.black);
        }

        public byte[] EncodeToPNG()
        {
            var png = PngBuilder.Create(width, height, false);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    var c = GetPixel(x, height - 1 - y);
                    png.SetPixel((byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), x, y);
                }
            using var stream = new MemoryStream();
            png.Save(stream);
            return stream.ToArray();
        }

        public override string ToString() => "Texture2D " + width + "x" + height;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;

        /// <summary>The speaker: logs which clip plays on which object.</summary>
        public void Play() => Engine.Write("[Audio] " + name + " plays " + (clip ? clip.name : "nothing"));

        internal override void OnActivated()
        {
            if (playOnAwake && enabled && clip) Play();
        }
    }

    public static class Resources
    {
        /// <summary>The art is missing: a blank placeholder clip named by the path.</summary>
        public static Object Load(string path) => new AudioClip { name = path };
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public string name;
        public float length;
        public float time;
        internal bool playing;
    }

    /// <summary>Legacy animation: named clips that each play once for their length.</summary>
    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { name = newName, length = clip.length };

        public System.Collections.IEnumerator GetEnumerator() => states.Values.GetEnumerator();
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;
        public bool isPlaying => states.Values.Any(s => s.playing);
        public bool IsPlaying(string name) => this[name]?.playing == true;

        public bool Play(string name)
        {
            var state = this[name];
            if (state == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
            foreach (var s in states.Values) if (s != state && s.playing) { s.playing = false; s.time = 0; }
            if (!state.playing) Engine.Write("[Animation] " + this.name + " plays " + name);
            state.playing = true;
            return true;
        }

        /// <summary>
        /// The switch happens at once with no blend. Unity's CrossFade fades in over 0.3 seconds by
        /// default while the other states fade out.
        /// </summary>
        public void CrossFade(string name) => Play(name);

        /// <summary>Stopping rewinds, as Unity does.</summary>
        public void Stop()
        {
            foreach (var s in states.Values) { s.playing = false; s.time = 0; }
        }

        internal void Tick(float dt)
        {
            foreach (var s in states.Values.Where(s => s.playing))
            {
                s.time += dt;
                if (s.time >= s.length - 1e-4f) { s.playing = false; s.time = 0; }
            }
        }
    }

    public static class Application
    {
        static string dataPath = ".";
        public static bool isEditor => false;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>A folder the host sets; PlayerPrefs are read from it when it is set.</summary>
        public static string persistentDataPath
        {
            get => dataPath;
            set { dataPath = value; Directory.CreateDirectory(value); PlayerPrefs.Load(); }
        }

        public static void LoadLevel(string name) { Engine.PendingScene = name; }
        public static void LoadLevel(int index) { Engine.PendingScene = Engine.SceneAt(index); }
        /// <summary>
        /// This returns nothing and loads at the end of the frame, like LoadLevel. Unity returns an
        /// AsyncOperation and loads in the background.
        /// </summary>
        public static void LoadLevelAsync(string name) { Engine.PendingScene = name; }
        public static void Quit() { Engine.Quit = true; Engine.Write("[Player] quit"); }
        /// <summary>The device's browser.</summary>
        public static void OpenURL(string url) => Engine.Write("[Browser] opens " + url);
    }

    /// <summary>Typed values kept in a file in persistentDataPath, written by Save().</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        internal static void Load()
        {
            values.Clear();
            if (!System.IO.File.Exists(File)) return;
            foreach (var line in System.IO.File.ReadAllLines(File))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
            }
        }

        public static void Save()
        {
            System.IO.File.WriteAllLines(File, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string")
                + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
    }

    /// <summary>A real HTTP GET (http_proxy is honoured), done before the waiting coroutine resumes.</summary>
    public class WWW : YieldInstruction
    {
        public string text { get; } = "";
        public string error { get; }

        public WWW(string url)
        {
            Engine.Write("[WWW] GET " + url);
            try
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                text = client.GetStringAsync(url).GetAwaiter().GetResult();
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                error = e.Message;
                Engine.Write("[WWW] error " + error);
            }
        }

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }
}
