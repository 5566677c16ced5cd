// Stand-in for the DOTween plug-in: tweens run over time on the engine's frames and call
// their callbacks when done; a sequence runs its tweens one after another.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens wait in one static list that the engine's after-update hook steps each frame by the
    /// frame's delta time. A tweener reads its start value when it begins and lerps toward its end,
    /// and a sequence runs its items one after another, carrying leftover time into the next.
    /// </summary>
    public delegate void TweenCallback();
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }
    public enum LinkBehaviour { PauseOnDisable, PauseOnDisablePlayOnEnable, PauseOnDisableRestartOnEnable, PlayOnEnable, RestartOnEnable, KillOnDisable, KillOnDestroy, CompleteOnDisable, CompleteAndKillOnDisable, RewindOnDisable, RewindAndKillOnDisable }
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad, OutBack }

    public abstract class Tween
    {
        internal float m_duration, m_elapsed;
        internal bool m_started, m_done, m_killed, m_playing = true;
        internal TweenCallback m_onComplete;
        internal bool m_inSequence;
        public bool IsActive() { return !m_killed; }
        public bool IsPlaying() { return m_playing && !m_done; }
        public void Kill(bool complete = false) { if (complete) Finish(); m_killed = true; }
        public void Play() { m_playing = true; }
        public void Pause() { m_playing = false; }
        public void Restart() { m_elapsed = 0; m_started = false; m_done = false; m_killed = false; m_playing = true; DOTween.Add(this); }
        public void Complete() { Finish(); }
        internal virtual void Begin() { }
        internal abstract void Apply(float t);
        internal void Finish()
        {
            if (m_done) return;
            if (!m_started) { m_started = true; Begin(); }
            Apply(1);
            m_done = true;
            m_onComplete?.Invoke();
        }
        /// <summary>Advances by dt; returns the time left over once finished (or -1 while running).</summary>
        internal float Advance(float dt)
        {
            if (m_done || m_killed) return dt;
            if (!m_started) { m_started = true; Begin(); }
            m_elapsed += dt;
            if (m_elapsed < m_duration) { Apply(m_elapsed / m_duration); return -1; }
            float left = m_elapsed - m_duration;
            Finish();
            return left;
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<Vector3> m_get;
        private readonly Action<Vector3> m_set;
        private readonly Vector3 m_to;
        private Vector3 m_from;
        internal Tweener(Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration) { m_get = get; m_set = set; m_to = to; m_duration = duration; }
        internal override void Begin() { m_from = m_get(); }
        internal override void Apply(float t) { try { m_set(Vector3.Lerp(m_from, m_to, t)); } catch (NullReferenceException) { m_killed = true; } }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<Tween> m_items = new List<Tween>();
        private int m_index;
        private float m_carry;
        internal override void Apply(float t) { }
        internal void Run(float dt)
        {
            if (m_done || m_killed || !m_playing) return;
            m_carry += dt;
            while (m_index < m_items.Count)
            {
                float left = m_items[m_index].Advance(m_carry);
                if (left < 0) { m_carry = 0; return; }
                m_carry = left;
                m_index++;
            }
            m_done = true;
            m_onComplete?.Invoke();
        }
        public Sequence Append(Tween t) { t.m_inSequence = true; m_items.Add(t); return this; }
        public Sequence AppendInterval(float s) { return Append(new Tweener(() => Vector3.zero, v => { }, Vector3.zero, s)); }
        public Sequence AppendCallback(TweenCallback cb) { Tweener t = new Tweener(() => Vector3.zero, v => { }, Vector3.zero, 0); t.m_onComplete = cb; return Append(t); }
        /// <summary>
        /// Join here queues the tween after the previous one, unlike DOTween, where it runs
        /// alongside it.
        /// </summary>
        public Sequence Join(Tween t) { return Append(t); }
    }

    public static class DOTween
    {
        private static readonly List<Tween> s_running = new List<Tween>();
        private static bool s_hooked;

        internal static void Add(Tween t)
        {
            if (!s_hooked) { s_hooked = true; Engine.OnAfterUpdate += Update; }
            if (!s_running.Contains(t)) s_running.Add(t);
        }

        private static void Update()
        {
            foreach (Tween t in s_running.ToArray())
            {
                if (t.m_inSequence) { s_running.Remove(t); continue; }
                if (t is Sequence s) s.Run(Time.deltaTime);
                else if (t.m_playing) t.Advance(Time.deltaTime);
                if (t.m_done || t.m_killed) s_running.Remove(t);
            }
        }

        public static Sequence Sequence() { Sequence s = new Sequence(); Add(s); return s; }
        public static int KillAll(bool complete = false) { int n = s_running.Count; foreach (Tween t in s_running.ToArray()) t.Kill(complete); s_running.Clear(); return n; }
        public static void Init() { }
        internal static Tweener Make(Func<Vector3> get, Action<Vector3> set, Vector3 to, float d) { Tweener t = new Tweener(get, set, to, d); Add(t); return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform t, Vector3 to, float d) { return DOTween.Make(() => t.localScale, v => t.localScale = v, to, d); }
        public static Tweener DOScale(this Transform t, float to, float d) { return t.DOScale(new Vector3(to, to, to), d); }
        public static Tweener DOMove(this Transform t, Vector3 to, float d, bool snapping = false) { return DOTween.Make(() => t.position, v => t.position = v, to, d); }
        public static Tweener DOLocalMove(this Transform t, Vector3 to, float d, bool snapping = false) { return DOTween.Make(() => t.localPosition, v => t.localPosition = v, to, d); }
        public static Tweener DOLocalMoveX(this Transform t, float to, float d, bool snapping = false)
        {
            return DOTween.Make(() => t.localPosition, v => t.localPosition = v, new Vector3(to, t.localPosition.y, t.localPosition.z), d);
        }
        public static Tweener DOLocalMoveY(this Transform t, float to, float d, bool snapping = false)
        {
            return DOTween.Make(() => t.localPosition, v => t.localPosition = v, new Vector3(t.localPosition.x, to, t.localPosition.z), d);
        }
        /// <summary>
        /// DOKill kills nothing and returns 0 in this stub, while DOTween kills the tweens
        /// targeting the component and returns how many.
        /// </summary>
        public static int DOKill(this Component c, bool complete = false) { return 0; }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback cb) where T : Tween { t.m_onComplete = cb; return t; }
        /// <summary>
        /// Ease and delay are ignored here, so motion is linear and starts at once, whereas DOTween
        /// applies both.
        /// </summary>
        public static T SetEase<T>(this T t, Ease e) where T : Tween { return t; }
        public static T SetDelay<T>(this T t, float d) where T : Tween { return t; }
        public static T SetLink<T>(this T t, GameObject g) where T : Tween { return t; }
        public static T SetLink<T>(this T t, GameObject g, LinkBehaviour b) where T : Tween { return t; }
        public static T SetAutoKill<T>(this T t, bool b) where T : Tween { return t; }
        public static T SetUpdate<T>(this T t, bool b) where T : Tween { return t; }
    }
}
