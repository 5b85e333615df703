// Stand-in for the engine's player loop: Engine.RunFrame() runs one frame (Start of new components, Update,
// coroutines, Invoke timers, LateUpdate, end-of-frame coroutines and destroys); Time advances a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of game time that one frame advances.</summary>
        public const float FrameStep = 1f / 30f;

        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Timer> s_Timers = new List<Timer>();
        static readonly List<Object> s_ToDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        static bool s_EndOfFrame;

        class Timer { public MonoBehaviour owner; public string method; public float time; }

        /// <summary>Runs one frame of the player loop.</summary>
        public static void RunFrame()
        {
            Application.s_MainThread = Environment.CurrentManagedThreadId;
            Time.frameCount++;
            // No FixedUpdate is sent anywhere in this loop, unlike the engine's player loop.
            foreach (Behaviour b in Live())
                if (!b.m_Started && b.m_OnEnabled) { b.m_Started = true; Send(b, "Start"); }
            foreach (Behaviour b in Live())
                if (b.m_Started && b.isActiveAndEnabled) Send(b, "Update");
            Step(false);
            foreach (Timer t in s_Timers.ToArray())
            {
                if (t.time > Time.time) continue;
                s_Timers.Remove(t);
                if (t.owner && t.owner.gameObject.activeInHierarchy) Send(t.owner, t.method);
            }
            foreach (Behaviour b in Live())
                if (b.m_Started && b.isActiveAndEnabled) Send(b, "LateUpdate");
            Step(true);
            foreach (Object o in s_ToDestroy.ToArray()) Object.DestroyImmediate(o);
            s_ToDestroy.Clear();
            // Time moves by exactly FrameStep each frame whatever real time passed, so a frame is
            // always 1/30 s, unlike the engine, which measures the time that has elapsed.
            Time.deltaTime = FrameStep;
            Time.time += FrameStep;
        }

        /// <summary>Runs frames until the condition holds or the count runs out; tells whether it held.</summary>
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                RunFrame();
            }
            return done();
        }

        /// <summary>Quits the player: every object is destroyed and no coroutine, timer or loaded bundle is left.</summary>
        public static void Quit()
        {
            foreach (GameObject go in GameObject.s_All.ToArray())
                if (go.transform.parent == null) Object.DestroyImmediate(go);
            s_Coroutines.Clear();
            s_Timers.Clear();
            s_ToDestroy.Clear();
            AssetBundle.s_Files.Clear();
        }

        static List<Behaviour> Live()
        {
            var list = new List<Behaviour>();
            foreach (GameObject go in GameObject.s_All.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components)
                        if (c is Behaviour b && !b.m_Destroyed) list.Add(b);
            return list;
        }

        internal static MethodInfo Find(Type t, string name)
        {
            if (s_Methods.TryGetValue((t, name), out MethodInfo m)) return m;
            for (Type cur = t; cur != null && m == null; cur = cur.BaseType)
                foreach (MethodInfo mi in cur.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            s_Methods[(t, name)] = m;
            return m;
        }

        internal static void Send(Component c, string name, object arg = null)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) return;
            try
            {
                object ret = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (ret is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
            }
        }

        internal static void DestroyLater(Object o)
        {
            if (!s_ToDestroy.Contains(o)) s_ToDestroy.Add(o);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // An inactive or destroyed owner gets null back with nothing logged, where the engine
            // logs an error that the coroutine could not be started.
            if (!owner || !owner.gameObject.activeInHierarchy) return null;
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co) { if (co != null) co.done = true; s_Coroutines.Remove(co); }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            s_Timers.Add(new Timer { owner = owner, method = method, time = Time.time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.method == method);
        }

        static void Step(bool endOfFrame)
        {
            s_EndOfFrame = endOfFrame;
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { StopCoroutine(co); continue; }
                if (Ready(co)) Advance(co);
            }
            s_EndOfFrame = false;
        }

        static bool Ready(Coroutine co)
        {
            object w = co.wait;
            if (w is WaitForEndOfFrame) return s_EndOfFrame;
            if (s_EndOfFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co.resumeTime;
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (w is AsyncOperation ao) return ao.isDone;
            if (w is Coroutine other) return other.done;
            return Time.frameCount > co.startFrame;
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    StopCoroutine(co);
                    return;
                }
                if (!more) { co.stack.Pop(); continue; }
                object w = top.Current;
                if (w is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = w;
                co.startFrame = Time.frameCount;
                if (w is WaitForSeconds ws) co.resumeTime = Time.time + ws.seconds;
                if (co.done) s_Coroutines.Remove(co);
                return;
            }
            co.done = true;
            s_Coroutines.Remove(co);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int startFrame;
        internal float resumeTime;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Every operation counts as finished the moment it is made, and progress is only ever 0 or
        /// 1, unlike the engine's, which completes over later frames.
        /// </summary>
        public bool isDone { get; internal set; } = true;
        public float progress { get { return isDone ? 1f : 0f; } }
    }

    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch s_Clock = System.Diagnostics.Stopwatch.StartNew();
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Engine.FrameStep;
        public static int frameCount { get; internal set; }
        /// <summary>
        /// The stopwatch starts when Time is first used, not when the process starts as in the
        /// engine.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
    }
}
