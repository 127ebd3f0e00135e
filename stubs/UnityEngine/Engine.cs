// Stand-in for UnityEngine's player loop (MonoBehaviour messages, coroutines, Time, Input, Debug), written for this game's calls.
// Engine.Frame / Engine.Run / Engine.onFrame and Input.PressKey are stand-in-only API for the console player and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Component> ticked = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // fires at the end of every frame (DOTween and FairyGUI stand-ins hook it)
        public static event Action onFrame;

        // one frame: Start, Update, agents, FixedUpdate steps, coroutines, pending Destroys, onFrame
        public static void Frame(float dt = 1f / 60f)
        {
            Time.frameCount++;
            Time.now += dt;
            Time.deltaTime = dt;
            Input.NextFrame();
            foreach (var b in behaviours.ToArray())
                if (!b.started && b.awoken && Live(b)) { b.started = true; Send(b, "Start"); }
            foreach (var b in behaviours.ToArray()) if (b.started && Live(b)) Send(b, "Update");
            foreach (var c in ticked.ToArray()) if (!c.destroyed) c.EngineTick(dt, false);
            while (Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6)
            {
                Time.fixedNow += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var b in behaviours.ToArray()) if (b.started && Live(b)) Send(b, "FixedUpdate");
                foreach (var c in ticked.ToArray()) if (!c.destroyed) c.EngineTick(Time.fixedDeltaTime, true);
                Time.deltaTime = dt;
            }
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || (co.owner.go is GameObject g && !g.activeInHierarchy)) co.done = true;
                else if (co.Ready()) co.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var d in doomed.ToArray())
                if (d.at <= Time.now + 1e-6) { doomed.Remove(d); DestroyNow(d.obj); }
            onFrame?.Invoke();
        }

        // frames of 1/60 s until that much game time has passed
        public static void Run(float seconds)
        {
            double end = Time.now + seconds;
            while (Time.now < end - 1e-6) Frame();
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.isActiveAndEnabled;

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            else if (c.GetType().GetMethod("EngineTick", BindingFlags.Instance | BindingFlags.NonPublic).DeclaringType != typeof(Component)) ticked.Add(c);
        }

        internal static void TryAwake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Send(mb, "Awake");
        }

        // calls a message found by name on the most derived type that declares it, any visibility; exceptions are logged
        internal static void Send(MonoBehaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void ScheduleDestroy(Object obj, float t) => doomed.Add((obj, Time.now + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in g.comps.ToArray()) if (!(c is Transform)) DestroyNow(c);
                g.transform.parent?.children.Remove(g.transform);
                g.transform.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                c.go.comps.Remove(c);
                if (c is MonoBehaviour b) behaviours.Remove(b); else ticked.Remove(c);
            }
            obj.destroyed = true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, root = routine };
            co.stack.Push(routine);
            co.Step();
            if (!co.done) Engine.coroutines.Add(co);
            return co;
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.coroutines) if (c.owner == this && c.root == routine) c.done = true; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait;
        int steppedFrame = -1;

        // what the last yield waits for; never resumes in the frame it yielded
        internal bool Ready()
        {
            if (Time.frameCount <= steppedFrame) return false;
            switch (wait)
            {
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }

        // runs until the next yield
        internal void Step()
        {
            steppedFrame = Time.frameCount;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more) { stack.Pop(); done = stack.Count == 0; continue; }
                wait = top.Current;
                return;
            }
        }
    }

    public class AsyncOperation
    {
        readonly int doneFrame = Time.frameCount + 1;
        public bool isDone => Time.frameCount >= doneFrame;
        public float progress => isDone ? 1f : 0f;
        public event Action<AsyncOperation> completed;
        internal void Complete() => completed?.Invoke(this);
    }

    public static class Time
    {
        internal static double now, fixedNow;
        public static float deltaTime { get; internal set; }
        public static float fixedTime => (float)fixedNow;
        public static float fixedDeltaTime { get; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { Escape = 27, A = 97, D = 100, S = 115, W = 119, LeftControl = 306, Mouse0 = 323 }

    public static class Input
    {
        static HashSet<KeyCode> pending = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>();
        // stand-in only: the key is held during the next frame only
        public static void PressKey(KeyCode key) => pending.Add(key);
        internal static void NextFrame() { previous = held; held = pending; pending = new HashSet<KeyCode>(); }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
        public static bool GetKeyUp(KeyCode key) => previous.Contains(key) && !held.Contains(key);
        // "Fire1" is Unity's default left-mouse / left-ctrl button
        public static bool GetButtonDown(string buttonName) =>
            buttonName == "Fire1" && (GetKeyDown(KeyCode.Mouse0) || GetKeyDown(KeyCode.LeftControl));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }
}
