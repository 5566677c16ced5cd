// Stand-in for the Unity engine: Application, Debug, PlayerPrefs, Input, Physics, Camera,
// Screen, audio and animation components, SceneManager and the Android bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Host-driven replacements for Unity runtime classes: paths come from environment variables or
    /// folders under the working directory, log lines go to a writer and then to the log events,
    /// preferences persist to a text file, input comes from host calls that EndFrame clears,
    /// raycasts test colliders on active objects, and Android calls resolve to .NET types by
    /// reflection. Scene loads only record a name after three frames.
    /// </summary>
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        /// <summary>The host sets what Quit does (ends its loop).</summary>
        public static Action QuitHandler;
        private static string s_persistent, s_streaming;

        /// <summary>Setting: ELMETIA_PERSISTENT, else run/persistent under the working folder.</summary>
        public static string persistentDataPath
        {
            get { return s_persistent ?? (s_persistent = Dir(Environment.GetEnvironmentVariable("ELMETIA_PERSISTENT") ?? Path.Combine("run", "persistent"))); }
            set { s_persistent = Dir(value); }
        }
        /// <summary>Setting: ELMETIA_STREAMING, else run/StreamingAssets under the working folder.</summary>
        public static string streamingAssetsPath
        {
            get { return s_streaming ?? (s_streaming = Dir(Environment.GetEnvironmentVariable("ELMETIA_STREAMING") ?? Path.Combine("run", "StreamingAssets"))); }
            set { s_streaming = Dir(value); }
        }
        private static string Dir(string p) { p = Path.GetFullPath(p); Directory.CreateDirectory(p); return p.Replace('\\', '/'); }
        public static string temporaryCachePath { get { return persistentDataPath + "/cache"; } }
        public static string dataPath { get { return Directory.GetCurrentDirectory().Replace('\\', '/'); } }
        public static string version { get; set; } = "1.0.0";
        public static string identifier { get; set; } = "com.elmetia.client";
        public static string productName { get; set; } = "ElmeTia";
        /// <summary>
        /// Settable and Android by default in this stub; in Unity it is read-only and reports the
        /// running platform.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = 30;
        public static bool runInBackground { get; set; }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static void Quit() { Debug.Log("Application.Quit"); QuitHandler?.Invoke(); }
        /// <summary>
        /// This stub only logs the URL, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

        internal static void RaiseLog(string condition, string stack, LogType type)
        {
            logMessageReceived?.Invoke(condition, stack, type);
            logMessageReceivedThreaded?.Invoke(condition, stack, type);
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Debug
    {
        /// <summary>Where log lines go (standard output by default).</summary>
        public static TextWriter Out = Console.Out;
        private static readonly object s_lock = new object();

        private static void Write(LogType type, string msg, string stack = "")
        {
            lock (s_lock) { Out?.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + msg); }
            Application.RaiseLog(msg, stack, type);
        }
        public static void Log(object msg) { Write(LogType.Log, msg?.ToString() ?? "Null"); }
        public static void Log(object msg, Object ctx) { Log(msg); }
        public static void LogFormat(string fmt, params object[] args) { Write(LogType.Log, Format(fmt, args)); }
        public static void LogWarning(object msg) { Write(LogType.Warning, msg?.ToString() ?? "Null"); }
        public static void LogWarningFormat(string fmt, params object[] args) { Write(LogType.Warning, Format(fmt, args)); }
        public static void LogError(object msg) { Write(LogType.Error, msg?.ToString() ?? "Null", Environment.StackTrace); }
        public static void LogError(object msg, Object ctx) { LogError(msg); }
        public static void LogErrorFormat(string fmt, params object[] args) { Write(LogType.Error, Format(fmt, args), Environment.StackTrace); }
        public static void LogException(Exception e)
        {
            while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace ?? "");
        }
        public static void Assert(bool cond, string msg = "") { if (!cond) Write(LogType.Assert, msg); }
        private static string Format(string fmt, object[] args) { return args == null || args.Length == 0 ? fmt : string.Format(fmt, args); }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_values;
        private static string File_ { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, string>();
                if (File.Exists(File_))
                    foreach (string line in File.ReadAllLines(File_))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) s_values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
                    }
                return s_values;
            }
        }
        /// <summary>Forgets what was read, so the next access reads the file again (a new start of the program).</summary>
        public static void Reload() { s_values = null; }
        public static void Save() { File.WriteAllLines(File_, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value))); }
        /// <summary>
        /// Each set rewrites the whole file here, while Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        private static void Set(string k, string v) { Values[k] = v; Save(); }
        public static void SetInt(string k, int v) { Set(k, v.ToString()); }
        public static void SetFloat(string k, float v) { Set(k, v.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string k, string v) { Set(k, v ?? ""); }
        public static int GetInt(string k, int def = 0) { return Values.TryGetValue(k, out string v) && int.TryParse(v, out int i) ? i : def; }
        public static float GetFloat(string k, float def = 0) { return Values.TryGetValue(k, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : def; }
        public static string GetString(string k, string def = "") { return Values.TryGetValue(k, out string v) ? v : def; }
        public static bool HasKey(string k) { return Values.ContainsKey(k); }
        public static void DeleteKey(string k) { if (Values.Remove(k)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>Input as the host feeds it: a pointer that goes down and up, and keys released.</summary>
    public static class Input
    {
        private static bool s_down, s_pressedThisFrame, s_releasedThisFrame;
        private static readonly HashSet<KeyCode> s_keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Always 0 in this stub, so touches never reach scripts, and GetTouch ignores its index.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static bool multiTouchEnabled { get; set; }

        public static void PointerDown(Vector3 screen) { mousePosition = screen; s_down = true; s_pressedThisFrame = true; }
        public static void PointerUp(Vector3 screen) { mousePosition = screen; s_down = false; s_releasedThisFrame = true; }
        public static void KeyUp(KeyCode k) { s_keysUp.Add(k); }
        internal static void EndFrame() { s_pressedThisFrame = false; s_releasedThisFrame = false; s_keysUp.Clear(); }

        public static bool GetMouseButton(int b) { return b == 0 && (s_down || s_pressedThisFrame); }
        public static bool GetMouseButtonDown(int b) { return b == 0 && s_pressedThisFrame; }
        public static bool GetMouseButtonUp(int b) { return b == 0 && s_releasedThisFrame; }
        public static bool GetKeyUp(KeyCode k) { return s_keysUp.Contains(k); }
        /// <summary>
        /// Reports released keys, the same as GetKeyUp, unlike Unity, where it is true in the frame
        /// the key is pressed; GetKey below is always false here.
        /// </summary>
        public static bool GetKeyDown(KeyCode k) { return s_keysUp.Contains(k); }
        public static bool GetKey(KeyCode k) { return false; }
        public static Touch GetTouch(int i) { return new Touch { position = mousePosition }; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        internal virtual bool Hit(Vector3 o, Vector3 d, out float dist) { dist = 0; return false; }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] internal Vector3 m_center;
        [SerializeField] internal Vector3 m_size = Vector3.one;
        public Vector3 center { get { return m_center; } set { m_center = value; } }
        public Vector3 size { get { return m_size; } set { m_size = value; } }

        internal override bool Hit(Vector3 o, Vector3 d, out float dist)
        {
            Vector3 s = transform.lossyScale, c = transform.TransformPoint(m_center);
            Vector3 h = new Vector3(Math.Abs(m_size.x * s.x) / 2, Math.Abs(m_size.y * s.y) / 2, Math.Abs(m_size.z * s.z) / 2);
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-9) { if (oo[i] < lo[i] || oo[i] > hi[i]) { dist = 0; return false; } continue; }
                float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            dist = Math.Max(tmin, 0);
            return tmax >= tmin && tmax >= 0;
        }
    }

    /// <summary>
    /// Here it inherits the 3D box and is hit by Physics.Raycast; in Unity BoxCollider2D is a
    /// Collider2D that only 2D physics queries see.
    /// </summary>
    public class BoxCollider2D : BoxCollider { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider?.transform; } }
        public float distance { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 o, Vector3 d) { origin = o; direction = d; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 dir, out RaycastHit hit) { return Raycast(origin, dir, out hit, float.PositiveInfinity, -1); }
        public static bool Raycast(Vector3 origin, Vector3 dir, out RaycastHit hit, float maxDistance) { return Raycast(origin, dir, out hit, maxDistance, -1); }
        public static bool Raycast(Vector3 origin, Vector3 dir, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default(RaycastHit);
            float best = float.PositiveInfinity;
            Vector3 d = dir.normalized;
            foreach (GameObject g in Engine.AllObjects())
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
                foreach (Collider c in g.GetComponents<Collider>())
                    if (c.enabled && c.Hit(origin, d, out float dist) && dist <= maxDistance && dist < best)
                    {
                        best = dist;
                        hit = new RaycastHit { collider = c, distance = dist, point = origin + d * dist };
                    }
            }
            return hit.collider != null;
        }
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    /// <summary>An orthographic camera: screen points map plainly to the world around its position.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject g in Engine.AllObjects())
                {
                    if (!g.activeInHierarchy) continue;
                    Camera c = g.GetComponent<Camera>();
                    if (c == null) continue;
                    if (g.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }
        [SerializeField] internal float m_size = 5f;
        public float orthographicSize { get { return m_size; } set { m_size = value; } }
        public bool orthographic { get; set; } = true;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        private float UnitsPerPixel { get { return 2 * m_size / Screen.height; } }
        /// <summary>
        /// The mapping ignores camera rotation and the orthographic flag, unlike Unity.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (s.x - Screen.width / 2f) * UnitsPerPixel, p.y + (s.y - Screen.height / 2f) * UnitsPerPixel, p.z + s.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3((w.x - p.x) / UnitsPerPixel + Screen.width / 2f, (w.y - p.y) / UnitsPerPixel + Screen.height / 2f, w.z - p.z);
        }
        /// <summary>
        /// The ray always points along world forward, whatever the camera's rotation, unlike Unity.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 s) { Vector3 w = ScreenToWorldPoint(new Vector3(s.x, s.y, 0)); return new Ray(w, Vector3.forward); }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screen, Camera cam, out Vector2 local)
        {
            Vector3 world = cam != null ? cam.ScreenToWorldPoint(screen) : (Vector3)screen;
            local = rect.InverseTransformPoint(world);
            // Always true in this stub; Unity returns false when the point does not reach the
            // rectangle's plane.
            return true;
        }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 world) { return cam != null ? (Vector2)cam.WorldToScreenPoint(world) : (Vector2)world; }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
    }
    public class CanvasGroup : Behaviour { public float alpha { get; set; } = 1; public bool interactable { get; set; } = true; public bool blocksRaycasts { get; set; } = true; }

    /// <summary>
    /// Counts calls instead of vibrating.
    /// </summary>
    public static class Handheld { public static int VibrateCount; public static void Vibrate() { VibrateCount++; } }

    public class AudioListener : Behaviour { public static float volume { get; set; } = 1; }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause because no clip ever ends, and PlayOneShot
        /// plays nothing, unlike Unity.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float v) { }
    }

    public class Renderer : Component
    {
        private Material[] m_materials = { new Material() };
        public Material material { get { return m_materials[0]; } set { m_materials[0] = value; } }
        public Material[] materials { get { return m_materials; } set { m_materials = value; } }
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] internal Sprite m_sprite;
        [SerializeField] internal Color m_color = Color.white;
        public Sprite sprite { get { return m_sprite; } set { m_sprite = value; } }
        public Color color { get { return m_color; } set { m_color = value; } }
        public bool flipX { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        public string CurrentState { get; private set; }
        public float speed { get; set; } = 1;
        public void Play(string state) { CurrentState = state; }
        public void Play(string state, int layer) { CurrentState = state; }
        public void Play(string state, int layer, float t) { CurrentState = state; }
        /// <summary>
        /// In this stub a trigger name becomes CurrentState and the parameter setters are ignored,
        /// while Unity's Animator takes its states from its controller.
        /// </summary>
        public void SetTrigger(string name) { CurrentState = name; }
        public void SetBool(string name, bool v) { }
        public void SetInteger(string name, int v) { }
        public void SetFloat(string name, float v) { }
    }

    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        private readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
        public string Playing { get; private set; }
        public bool isPlaying { get { return Playing != null; } }
        public AnimationClip clip { get; set; }
        public AnimationClip GetClip(string name)
        {
            // Unknown names get a new empty clip here, while Unity returns null.
            if (!m_clips.TryGetValue(name, out AnimationClip c)) { c = new AnimationClip(); c.name = name; m_clips[name] = c; }
            return c;
        }
        public bool Play() { Playing = clip?.name ?? "default"; return true; }
        public bool Play(string name) { Playing = name; return true; }
        public void Stop() { Playing = null; }
        public System.Collections.IEnumerator GetEnumerator() { return m_clips.Values.GetEnumerator(); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Play(bool children) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool children) { isPlaying = false; }
        public void Clear() { }
    }

    public class LineRenderer : Renderer { }
    public class TrailRenderer : Renderer { public void Clear() { } }

    /// <summary>The Java side: a class name resolves to a .NET type of that full name (stubs/Android).</summary>
    public class AndroidJavaObject : IDisposable
    {
        internal object m_target;
        internal Type m_type;

        internal AndroidJavaObject(object target, Type type) { m_target = target; m_type = type; }
        public AndroidJavaObject(string className, params object[] args)
        {
            m_type = AndroidJavaClass.Resolve(className);
            if (m_type != null) m_target = Activator.CreateInstance(m_type, args ?? new object[0]);
        }

        public void Call(string method, params object[] args) { Invoke(method, args, false); }
        public T Call<T>(string method, params object[] args) { return Convert<T>(Invoke(method, args, false)); }
        public void CallStatic(string method, params object[] args) { Invoke(method, args, true); }
        public T CallStatic<T>(string method, params object[] args) { return Convert<T>(Invoke(method, args, true)); }
        public T GetStatic<T>(string field)
        {
            if (m_type == null) return default(T);
            MemberInfo m = m_type.GetMember(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).FirstOrDefault();
            object v = m is FieldInfo f ? f.GetValue(null) : m is PropertyInfo p ? p.GetValue(null) : null;
            return Convert<T>(v);
        }
        public T Get<T>(string field)
        {
            MemberInfo m = m_type?.GetMember(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault();
            object v = m is FieldInfo f ? f.GetValue(m_target) : m is PropertyInfo p ? p.GetValue(m_target) : null;
            return Convert<T>(v);
        }

        private object Invoke(string method, object[] args, bool isStatic)
        {
            if (m_type == null) { Debug.LogWarning("AndroidJavaObject: no Java class for " + method); return null; }
            args = args ?? new object[0];
            MethodInfo mi = m_type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | (isStatic ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static))
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (mi == null) { Debug.LogWarning("AndroidJavaObject: " + m_type.FullName + " has no method " + method); return null; }
            try { return mi.Invoke(mi.IsStatic ? null : m_target, args); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
        }

        private static T Convert<T>(object v)
        {
            if (v == null) return default(T);
            if (typeof(T) == typeof(AndroidJavaObject) && !(v is AndroidJavaObject)) return (T)(object)new AndroidJavaObject(v, v.GetType());
            if (v is T t) return t;
            return (T)System.Convert.ChangeType(v, typeof(T));
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base((object)null, Resolve(className)) { }

        internal static Type Resolve(string className)
        {
            foreach (Assembly a in Engine.ProgramAssemblies())
            {
                Type t = a.GetType(className);
                if (t != null) return t;
            }
            return null;
        }
    }

    public class AndroidJavaProxy
    {
        /// <summary>
        /// The interface name is ignored in this stub.
        /// </summary>
        public AndroidJavaProxy(string iface) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; set; }
        /// <summary>
        /// Returns every root object the engine knows, not only those of this scene.
        /// </summary>
        public GameObject[] GetRootGameObjects() { return Engine.AllObjects().Where(g => g.transform.parent == null).ToArray(); }
    }

    public static class SceneManager
    {
        public static Scene ActiveScene { get; private set; }
        public static Scene GetActiveScene() { return ActiveScene; }
        /// <summary>Loads (nothing to load here) over a few frames; reaches 0.9 and waits for allowSceneActivation.</summary>
        public static AsyncOperation LoadSceneAsync(string name)
        {
            int start = Time.frameCount;
            AsyncOperation op = null;
            op = new AsyncOperation(
                () => Time.frameCount - start >= 3 && op.allowSceneActivation && Activate(name),
                () => Time.frameCount - start >= 3 ? (op.allowSceneActivation ? 1f : 0.9f) : (Time.frameCount - start) * 0.3f);
            return op;
        }
        public static AsyncOperation LoadSceneAsync(int index) { return LoadSceneAsync(index.ToString()); }
        private static bool Activate(string name) { ActiveScene = new Scene { name = name }; return true; }
        /// <summary>
        /// Only records the name at once, loading no objects, unlike Unity.
        /// </summary>
        public static void LoadScene(string name) { Activate(name); }
    }
}
