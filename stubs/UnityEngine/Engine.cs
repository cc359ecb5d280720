// Stand-in for the Unity engine: the player loop, and the calls through which a host (the example
// program, the tests) registers scenes, runs frames and says which colliders touch. There is no
// physics engine: colliders touch when the host says so.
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
        public const float FrameTime = 0.02f;
        const double Epsilon = 1e-4;

        /// <summary>Where the lines of what a player would see or hear go.</summary>
        public static TextWriter Out = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static double clock, realClock;
        internal static string pendingScene, sceneName = "";
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Collider a, Collider b)> contacts = new List<(Collider, Collider)>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int frameCount;
        static bool loading;

        class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public Func<bool> ready; }

        /// <summary>Every object of the loaded scene, active or not, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>SceneManager.LoadScene(name) builds the scene with this.</summary>
        public static void AddScene(string name, Action build) { scenes[name] = build; }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
        }

        /// <summary>One frame of 0.02 s: Start, a physics step while time runs, Update, invokes,
        /// coroutines, LateUpdate, then destroys and a pending scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            realClock += FrameTime;
            clock += FrameTime * Time.timeScale;
            StartPending();
            if (Time.timeScale > 0)
            {
                // One FixedUpdate runs per frame whenever timeScale is above zero. Unity runs
                // fixed steps by scaled time, so at timeScale 0.5 it would run one about every
                // other frame.
                Send("FixedUpdate");
                foreach (var pair in contacts.ToArray())
                {
                    if (!contacts.Contains(pair)) continue;
                    if (!pair.a.gameObject.activeInHierarchy || !pair.b.gameObject.activeInHierarchy)
                    {
                        contacts.Remove(pair);
                        continue;
                    }
                    Message(pair.a.gameObject, "OnTriggerStay", pair.b);
                    Message(pair.b.gameObject, "OnTriggerStay", pair.a);
                }
                StartPending();
            }
            Send("Update");
            if (Time.timeScale > 0) RunInvokes();
            RunRoutines();
            Send("LateUpdate");
            foreach (Object o in doomed.ToArray()) Remove(o);
            doomed.Clear();
            if (pendingScene != null) Build();
        }

        /// <summary>Touching begins: OnTriggerEnter on both objects, then OnTriggerStay each physics step.</summary>
        public static void Touch(Collider a, Collider b)
        {
            // Trigger messages go out here whether or not either collider is a trigger or has a
            // Rigidbody. Unity sends them only when one collider is a trigger and one of the pair
            // has a Rigidbody.
            if (!contacts.Contains((a, b))) contacts.Add((a, b));
            Message(a.gameObject, "OnTriggerEnter", b);
            Message(b.gameObject, "OnTriggerEnter", a);
        }

        /// <summary>Touching ends: OnTriggerExit on both. False when they were not touching.</summary>
        public static bool Untouch(Collider a, Collider b)
        {
            if (!contacts.Remove((a, b))) return false;
            Message(a.gameObject, "OnTriggerExit", b);
            Message(b.gameObject, "OnTriggerExit", a);
            return true;
        }

        public static void Collide(Collider a, Collider b)
        {
            Message(a.gameObject, "OnCollisionEnter", new Collision(b));
            Message(b.gameObject, "OnCollisionEnter", new Collision(a));
        }

        internal static void Print(string line) { Out.WriteLine(line); }

        internal static void LoadScene(string name)
        {
            if (scenes.ContainsKey(name)) pendingScene = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded: no such scene");
        }

        static void Build()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) Mark(go);
            invokes.Clear();
            routines.Clear();
            contacts.Clear();
            sceneName = name;
            Print("scene: " + name);
            // Awake waits until the whole scene is built, as in a scene file.
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && go.activeSelf) Activate(go);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b) behaviours.Add(b);
        }

        /// <summary>Awake and OnEnable, once, on each script of an object that is now active.</summary>
        internal static void Activate(GameObject go)
        {
            if (loading) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.awake && go.activeInHierarchy)
                {
                    b.awake = true;
                    Call(b, "Awake");
                    if (b.enabled) Call(b, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        static void StartPending()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.awake && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
        }

        /// <summary>
        /// Disabled scripts get nothing here. Unity sends trigger and collision messages to
        /// disabled MonoBehaviours too.
        /// </summary>
        static void Message(GameObject go, string message, object argument)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && b.enabled && go.activeInHierarchy) Call(b, message, argument);
        }

        /// <summary>Calls a script's own method by name, public or private, as Unity finds its messages.
        /// An exception in it is printed, and the frame goes on.</summary>
        static void Call(MonoBehaviour target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { Print("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, due = clock + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == target && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (Invocation call in invokes.Where(i => i.due <= clock + Epsilon).ToArray())
            {
                if (!invokes.Contains(call)) continue;
                if (call.repeat < 0 || call.target.destroyed) invokes.Remove(call);
                else call.due += call.repeat;
                if (!call.target.destroyed) Call(call.target, call.method);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void RunRoutines()
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (routines.Contains(routine) && routine.ready()) Step(routine);
            }
        }

        /// <summary>Runs a coroutine to its next yield, and sets when it goes on.</summary>
        static void Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    routines.Remove(routine);
                    return;
                }
            }
            catch (Exception e)
            {
                Print("exception: " + e.GetType().Name + ": " + e.Message);
                routines.Remove(routine);
                return;
            }
            int frame = frameCount;
            double due;
            if (routine.body.Current is WaitForSeconds scaled)
            {
                due = clock + scaled.seconds;
                routine.ready = () => clock + Epsilon >= due;
            }
            else if (routine.body.Current is WaitForSecondsRealtime real)
            {
                due = realClock + real.seconds;
                routine.ready = () => realClock + Epsilon >= due;
            }
            else routine.ready = () => frameCount > frame;
        }

        internal static void Destroy(Object obj) { doomed.Add(obj); }

        static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                Mark(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                if (c is MonoBehaviour b) behaviours.Remove(b);
            }
        }

        /// <summary>Destroys an object with its children.</summary>
        static void Mark(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b) behaviours.Remove(b);
            }
            foreach (Transform child in go.transform.children) Mark(child.gameObject);
        }
    }
}
