// Stand-in for the Unity engine (a host that is not rebuilt here): the player loop that Unity runs. The start
// program and the tests drive the engine through UnityHost: scenes, frames and the simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class UnityHost
    {
        /// <summary>
        /// Each frame moves the simulated clock on by exactly this step, however long it really
        /// took, unlike Unity, where frames vary in length; RealTime only pads a short frame out by
        /// sleeping.
        /// </summary>
        internal const float FrameSeconds = 0.05f;
        public static bool RealTime;
        public static string PersistentDataPath;
        public static bool QuitRequested { get; internal set; }
        public static int LoadedScene { get; private set; } = -1;
        // The keys that the start or a test holds down (the device's keys).
        public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();

        internal static double clock;
        internal static int frameCount;
        internal static int requestedScene = -1;
        internal static AsyncOperation sceneOperation;
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<(Object, double)> delayed = new List<(Object, double)>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }

        // A prefab as the editor makes them: outside the scene (no Awake, not found), copied by Instantiate.
        // Objects parented under it belong to it.
        public static GameObject NewPrefab(string name) { return GameObject.NewAsset(name); }

        public static void LoadScene(int index)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.tr.parentT == null && !go.keep) DestroyNow(go);
            LoadedScene = index;
            scenes[index]();
        }

        public static void Frame()
        {
            var watch = Stopwatch.StartNew();
            frameCount++;
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.isOn && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start", false, null);
                }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.isOn && mb.started && !mb.destroyed) Call(mb, "Update", false, null);
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner.destroyed) invokes.Remove(i);
                if (clock < i.due - 1e-6 || !invokes.Contains(i)) continue;
                if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
                Call(i.owner, i.method, false, null);
            }
            foreach (Coroutine c in routines.ToArray())
            {
                if (!c.done && c.frame != frameCount && Ready(c)) Step(c);
            }
            routines.RemoveAll(c => c.done);
            foreach (var d in delayed.Where(d => clock >= d.Item2 - 1e-6).ToList())
            {
                delayed.Remove(d);
                Object.Destroy(d.Item1);
            }
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (o is GameObject) DestroyNow((GameObject)o);
                else if (o is Component) DestroyNow((Component)o);
                else o.destroyed = true;
            }
            if (requestedScene >= 0)
            {
                int index = requestedScene;
                requestedScene = -1;
                LoadScene(index);
                if (sceneOperation != null) sceneOperation.done = true;
                sceneOperation = null;
            }
            clock += FrameSeconds;
            if (RealTime && watch.Elapsed.TotalSeconds < FrameSeconds)
                Thread.Sleep(TimeSpan.FromSeconds(FrameSeconds) - watch.Elapsed);
        }

        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                Frame();
                if (!RealTime && WWW.pending > 0) Thread.Sleep(1);
            }
            return done();
        }

        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) if (go.tr.parentT == null) DestroyNow(go);
            GameObject.all.Clear();
            scenes.Clear();
            toDestroy.Clear();
            delayed.Clear();
            routines.Clear();
            invokes.Clear();
            clock = 0;
            frameCount = 0;
            requestedScene = -1;
            sceneOperation = null;
            PlayerPrefs.DeleteAll();
            KeysHeld.Clear();
            QuitRequested = false;
            LoadedScene = -1;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.all.SelectMany(g => g.comps).OfType<MonoBehaviour>().ToList();
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.tr.parentT != null) go.tr.parentT.children.Remove(go.tr);
            go.tr.parentT = null;
            foreach (GameObject g in go.Tree().ToList())
            {
                foreach (Component c in g.comps.ToArray())
                    if (c is Transform) c.destroyed = true; else DestroyNow(c);
                g.destroyed = true;
                GameObject.all.Remove(g);
            }
        }

        static void DestroyNow(Component c)
        {
            if (c.destroyed) return;
            if (c is Transform) { DestroyNow(c.go); return; }
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.isOn) { mb.isOn = false; Call(mb, "OnDisable", false, null); }
                if (mb.awoken) Call(mb, "OnDestroy", false, null);
                StopCoroutines(mb, null);
                invokes.RemoveAll(i => i.owner == mb);
            }
            c.destroyed = true;
            c.go.comps.Remove(c);
        }

        // Calls a message method (any visibility, declared on the type or a base) with no argument or with
        // the value; returns whether there was one. Exceptions are logged, as the engine does.
        internal static bool Call(MonoBehaviour mb, string method, bool withValue, object value)
        {
            MethodInfo[] found = Find(mb.GetType(), method);
            if (found.Length == 0) return false;
            MethodInfo m = value != null ? found[found.Length - 1] : found[0];
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type t = ps[0].ParameterType;
                object v = value;
                if (v == null || !t.IsInstanceOfType(v))
                {
                    if (v == null) v = t.IsValueType ? Activator.CreateInstance(t) : null;
                    else if (t.IsEnum) v = Enum.ToObject(t, v);
                    else if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(t)) v = Convert.ChangeType(v, t);
                }
                args = new[] { v };
            }
            try
            {
                object r = m.Invoke(mb, args);
                if (r is IEnumerator && !withValue && method == "Start") StartCoroutine(mb, (IEnumerator)r);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        // The methods of that name with no or one parameter, on the nearest type that has any, fewest parameters first.
        static MethodInfo[] Find(Type type, string name)
        {
            MethodInfo[] m;
            if (methods.TryGetValue((type, name), out m)) return m;
            m = new MethodInfo[0];
            for (Type t = type; t != null && m.Length == 0; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).ToArray();
            methods[(type, name)] = m;
            return m;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method)
        {
            // Coroutines are matched by the type name of their iterator object, so one started
            // from an IEnumerator is stopped by its method's name here, while Unity's
            // StopCoroutine(string) only stops coroutines started with StartCoroutine(string).
            foreach (Coroutine c in routines)
                if (c.owner == owner && (method == null || c.routine.GetType().Name.StartsWith("<" + method + ">"))) c.done = true;
        }

        // Runs a coroutine on to its next yield and notes what it waits for.
        static void Step(Coroutine c)
        {
            c.frame = frameCount;
            bool more = false;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); }
            if (!more) { c.done = true; return; }
            object y = c.routine.Current;
            if (y is WaitForSeconds) c.until = clock + ((WaitForSeconds)y).seconds;
            if (y is IEnumerator) y = StartCoroutine(c.owner, (IEnumerator)y);
            c.wait = y;
        }

        static bool Ready(Coroutine c)
        {
            if (c.owner.destroyed || !c.owner.go.Live) { c.done = true; return false; }
            if (c.wait is WaitForSeconds) return clock >= c.until - 1e-6;
            if (c.wait is WWW) return ((WWW)c.wait).isDone;
            if (c.wait is Coroutine) return ((Coroutine)c.wait).done;
            if (c.wait is AsyncOperation) return ((AsyncOperation)c.wait).done;
            // Anything else yielded, WaitForEndOfFrame and null included, resumes in the next
            // frame's coroutine pass, whereas Unity resumes a WaitForEndOfFrame after rendering in
            // the same frame.
            return true;
        }

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal double due;
            internal readonly float rate;

            internal Invocation(MonoBehaviour owner, string method, float delay, float rate)
            {
                this.owner = owner;
                this.method = method;
                due = clock + delay;
                this.rate = rate;
            }
        }
    }
}
