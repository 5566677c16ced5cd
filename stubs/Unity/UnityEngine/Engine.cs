// Stand-in for the Unity engine: the player loop. The host and the tests call Engine.Frame;
// it runs Start, FixedUpdate, Update, coroutines and end-of-frame work, as Unity's loop does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives behaviours and coroutines by hand: each Engine.Frame advances the clock by the step
    /// it is given, runs posted work, then Start, the fixed steps, Update, LateUpdate and the three
    /// coroutine phases, and last the deferred destroys. Behaviours, coroutines and pending
    /// destroys live in static lists that Reset empties.
    /// </summary>
    public static class Time
    {
        internal static readonly Stopwatch s_clock = Stopwatch.StartNew();
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 1f / 30f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Returns the live real-time clock, which moves within a frame, whereas Unity's
        /// unscaledTime is fixed at the start of each frame.
        /// </summary>
        public static float unscaledTime { get { return realtimeSinceStartup; } }
        /// <summary>
        /// Equals the scaled deltaTime, so it follows timeScale, unlike Unity, where it ignores
        /// timeScale.
        /// </summary>
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }
        public static int frameCount { get; internal set; }
    }

    public static class Engine
    {
        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<Object> s_toDestroy = new List<Object>();
        private static readonly Queue<Action> s_posted = new Queue<Action>();
        private static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        private static float s_fixedAccum;

        /// <summary>Runs after every Update; the tween and input stand-ins hook here.</summary>
        public static event Action OnAfterUpdate;
        /// <summary>Thread on which the frames run; Post from elsewhere queues work for it.</summary>
        public static int MainThreadId { get; private set; } = Environment.CurrentManagedThreadId;

        /// <summary>The assemblies of the program this engine runs (its own load context), the Java stand-in's included.</summary>
        internal static Assembly[] ProgramAssemblies()
        {
            var ctx = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Engine).Assembly);
            if (!ctx.Assemblies.Any(a => a.GetName().Name == "Android"))
            {
                try { ctx.LoadFromAssemblyName(new AssemblyName("Android")); } catch (System.IO.IOException) { }
            }
            return ctx.Assemblies.ToArray();
        }

        internal static void Register(GameObject g) { lock (s_objects) s_objects.Add(g); }
        internal static IEnumerable<GameObject> AllObjects() { lock (s_objects) return s_objects.Where(g => !g.m_destroyed && !g.IsAsset).ToList(); }
        internal static IEnumerable<MonoBehaviour> LiveBehaviours() { return s_behaviours.Where(b => !b.m_destroyed).ToList(); }

        internal static IEnumerable<GameObject> Walk(GameObject root)
        {
            yield return root;
            foreach (Transform c in root.transform.m_children.ToList())
                foreach (GameObject g in Walk(c.gameObject)) yield return g;
        }

        /// <summary>Queues an action for the main thread's next frame (UnitySendMessage from Java, say).</summary>
        public static void Post(Action a) { lock (s_posted) s_posted.Enqueue(a); }

        internal static MethodInfo FindMethod(Type t, string name, int argc)
        {
            string key = t.FullName + ":" + name + ":" + argc;
            lock (s_methods)
            {
                if (s_methods.TryGetValue(key, out MethodInfo cached)) return cached;
                MethodInfo found = null;
                for (Type cur = t; cur != null && found == null && cur != typeof(Object); cur = cur.BaseType)
                    found = cur.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition);
                s_methods[key] = found;
                return found;
            }
        }

        internal static void Call(MonoBehaviour b, string msg, params object[] args)
        {
            MethodInfo mi = FindMethod(b.GetType(), msg, args.Length);
            if (mi == null) return;
            try { mi.Invoke(b, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        internal static void OnAdded(MonoBehaviour b)
        {
            s_behaviours.Add(b);
            if (b.gameObject.activeInHierarchy) Activate(b);
        }

        private static void Activate(MonoBehaviour b)
        {
            if (!b.m_awoken) { b.m_awoken = true; Call(b, "Awake"); }
            if (b.m_enabled && !b.m_onEnabled && !b.m_destroyed && b.gameObject.activeInHierarchy) { b.m_onEnabled = true; Call(b, "OnEnable"); }
        }

        private static void Deactivate(MonoBehaviour b)
        {
            if (b.m_onEnabled) { b.m_onEnabled = false; Call(b, "OnDisable"); }
        }

        internal static void SetEnabled(MonoBehaviour b, bool on) { if (on) Activate(b); else Deactivate(b); }

        internal static void PropagateActive(GameObject g, bool active)
        {
            foreach (GameObject o in Walk(g).ToList())
            {
                if (!ReferenceEquals(o, g) && !o.m_activeSelf) continue;
                foreach (MonoBehaviour b in o.m_components.OfType<MonoBehaviour>().ToList())
                {
                    if (active && o.activeInHierarchy) Activate(b);
                    else if (!active) { Deactivate(b); StopAllCoroutines(b); }
                }
            }
        }

        /// <summary>A built asset put under a scene object joins the scene (its behaviours wake).</summary>
        internal static void AdoptAsset(GameObject g)
        {
            foreach (GameObject o in Walk(g).ToList())
            {
                o.m_isAsset = false;
                Register(o);
                foreach (MonoBehaviour b in o.m_components.OfType<MonoBehaviour>()) s_behaviours.Add(b);
            }
            if (g.activeInHierarchy) PropagateActive(g, true);
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            if (ReferenceEquals(obj, null) || obj.m_destroyed) return;
            if (immediate) DestroyNow(obj);
            else lock (s_toDestroy) s_toDestroy.Add(obj);
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform c in g.transform.m_children.ToList()) DestroyNow(c.gameObject);
                foreach (Component c in g.m_components.ToList()) if (!(c is Transform)) DestroyNow(c);
                g.transform.m_destroyed = true;
                if (g.transform.m_parent != null) g.transform.m_parent.m_children.Remove(g.transform);
                g.transform.m_parent = null;
                g.m_destroyed = true;
                lock (s_objects) s_objects.Remove(g);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform destroys its whole object here, whereas Unity refuses
                // with an error and leaves the object in place.
                if (c is Transform && !c.gameObject.m_destroyed) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour b)
                {
                    Deactivate(b);
                    StopAllCoroutines(b);
                    if (b.m_awoken) Call(b, "OnDestroy");
                    s_behaviours.Remove(b);
                }
                c.m_destroyed = true;
                c.gameObject.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }

        // ---------------- coroutines ----------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            Coroutine co = new Coroutine(owner, routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                co.m_done = true;
                return co;
            }
            s_coroutines.Add(co);
            co.Step(Phase.Update);
            return co;
        }

        internal static void StopCoroutine(Coroutine co) { if (co != null) { co.m_done = true; s_coroutines.Remove(co); } }
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in s_coroutines.Where(c => c.m_owner == owner && c.Root == routine).ToList()) StopCoroutine(co);
        }
        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_coroutines.Where(c => c.m_owner == owner).ToList()) StopCoroutine(co);
        }

        internal enum Phase { Fixed, Update, EndOfFrame }

        private static void RunCoroutines(Phase phase)
        {
            foreach (Coroutine co in s_coroutines.ToList())
            {
                if (co.m_done || co.m_owner.m_destroyed) { s_coroutines.Remove(co); continue; }
                co.Step(phase);
                if (co.m_done) s_coroutines.Remove(co);
            }
        }

        // ---------------- the frame ----------------

        /// <summary>One frame of the player loop, with the given time step in seconds.</summary>
        public static void Frame(float dt = 1f / 30f)
        {
            MainThreadId = Environment.CurrentManagedThreadId;
            // Frame time comes from the argument rather than the clock, so time and deltaTime
            // advance by dt times timeScale however much real time has passed, unlike Unity, which
            // measures each frame.
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            while (true)
            {
                Action a;
                lock (s_posted) { if (s_posted.Count == 0) break; a = s_posted.Dequeue(); }
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
            foreach (MonoBehaviour b in Active())
                if (!b.m_started) { b.m_started = true; Call(b, "Start"); }
            s_fixedAccum += Time.deltaTime;
            int steps = 0;
            // Runs at most five fixed steps a frame and, at that cap, discards the leftover time,
            // whereas Unity bounds catching up through Time.maximumDeltaTime.
            while (s_fixedAccum >= Time.fixedDeltaTime && steps < 5)
            {
                s_fixedAccum -= Time.fixedDeltaTime;
                steps++;
                foreach (MonoBehaviour b in Active()) if (b.m_started) Call(b, "FixedUpdate");
                RunCoroutines(Phase.Fixed);
            }
            if (steps == 5) s_fixedAccum = 0;
            foreach (MonoBehaviour b in Active()) if (b.m_started) Call(b, "Update");
            RunCoroutines(Phase.Update);
            OnAfterUpdate?.Invoke();
            foreach (MonoBehaviour b in Active()) if (b.m_started) Call(b, "LateUpdate");
            RunCoroutines(Phase.EndOfFrame);
            List<Object> dead;
            lock (s_toDestroy) { dead = s_toDestroy.ToList(); s_toDestroy.Clear(); }
            foreach (Object o in dead) DestroyNow(o);
            Input.EndFrame();
        }

        /// <summary>Runs frames until the condition holds or the frame bound is reached; true if it held.</summary>
        public static bool RunUntil(Func<bool> cond, int maxFrames = 600, float dt = 1f / 30f)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (cond()) return true;
                Frame(dt);
            }
            return cond();
        }

        /// <summary>Runs frames for a span of real time, pacing them with the clock.</summary>
        public static void RunFor(float seconds, float dt = 1f / 30f, Func<bool> stop = null)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.Elapsed.TotalSeconds < seconds && (stop == null || !stop()))
            {
                Frame(dt);
                System.Threading.Thread.Sleep((int)(dt * 1000));
            }
        }

        /// <summary>Raises an application message (OnApplicationPause, OnApplicationQuit) on all behaviours.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Active()) Call(b, message, args);
        }

        private static List<MonoBehaviour> Active()
        {
            return s_behaviours.Where(b => !b.m_destroyed && b.m_enabled && b.m_awoken && b.gameObject.activeInHierarchy).ToList();
        }

        /// <summary>Destroys every scene object, coroutine and queued work (a test's fresh start).</summary>
        public static void Reset()
        {
            foreach (GameObject g in AllObjects().Where(o => o.transform.parent == null)) DestroyNow(g);
            s_coroutines.Clear();
            s_behaviours.Clear();
            lock (s_objects) s_objects.Clear();
            lock (s_posted) s_posted.Clear();
            lock (s_toDestroy) s_toDestroy.Clear();
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        private object m_wait;
        private float m_waitUntil;
        private int m_frame;
        internal bool m_done;
        internal IEnumerator Root { get; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            Root = routine;
            m_stack.Push(routine);
        }

        private bool Ready(Engine.Phase phase)
        {
            switch (m_wait)
            {
                case null: return phase == Engine.Phase.Update && Time.frameCount > m_frame;
                case WaitForEndOfFrame _: return phase == Engine.Phase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == Engine.Phase.Fixed;
                case WaitForSeconds _: return phase == Engine.Phase.Update && Time.time >= m_waitUntil;
                case WaitForSecondsRealtime _: return phase == Engine.Phase.Update && Time.realtimeSinceStartup >= m_waitUntil;
                case CustomYieldInstruction c: return phase == Engine.Phase.Update && !c.keepWaiting;
                case AsyncOperation op: return phase == Engine.Phase.Update && op.isDone;
                case Coroutine co: return phase == Engine.Phase.Update && co.m_done;
                default: return phase == Engine.Phase.Update && Time.frameCount > m_frame;
            }
        }

        internal void Step(Engine.Phase phase)
        {
            if (m_done) return;
            if (m_stack.Count > 0 && m_frame != 0 && !Ready(phase)) return;
            while (m_stack.Count > 0 && !m_done)
            {
                IEnumerator top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); m_done = true; return; }
                if (m_done) return;
                if (!more) { m_stack.Pop(); continue; }
                object cur = top.Current;
                if (cur is IEnumerator nested && !(cur is CustomYieldInstruction)) { m_stack.Push(nested); continue; }
                m_wait = cur;
                m_frame = Time.frameCount;
                if (cur is WaitForSeconds ws) m_waitUntil = Time.time + ws.m_seconds;
                if (cur is WaitForSecondsRealtime wr) m_waitUntil = Time.realtimeSinceStartup + wr.m_seconds;
                if (cur is AsyncOperation op && op.isDone) continue;
                if (cur is Coroutine co && co.m_done) continue;
                if (cur is CustomYieldInstruction cy && !cy.keepWaiting) continue;
                return;
            }
            m_done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction { internal readonly float m_seconds; public WaitForSeconds(float s) { m_seconds = s; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal readonly float m_seconds;
        private readonly float m_until;
        public WaitForSecondsRealtime(float s) { m_seconds = s; m_until = Time.realtimeSinceStartup + s; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> m_pred;
        public WaitUntil(Func<bool> pred) { m_pred = pred; }
        public override bool keepWaiting { get { return !m_pred(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> m_pred;
        public WaitWhile(Func<bool> pred) { m_pred = pred; }
        public override bool keepWaiting { get { return m_pred(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        private Func<bool> m_isDone;
        private Func<float> m_progress;
        public AsyncOperation() : this(() => true, null) { }
        internal AsyncOperation(Func<bool> isDone, Func<float> progress) { m_isDone = isDone; m_progress = progress; }
        internal void SetSource(Func<bool> isDone, Func<float> progress) { m_isDone = isDone; m_progress = progress; }
        public bool isDone { get { return m_isDone(); } }
        public float progress { get { return m_progress != null ? m_progress() : (isDone ? 1f : 0f); } }
        /// <summary>
        /// Setting this to false holds nothing back here, unlike Unity, where a scene load then
        /// stops at 0.9 progress until it is set true again.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }
}
