// Stand-in for the game engine's scene and frame loop (objects, components, messages,
// coroutines). Only what the game's scripts call and what example/ needs to load a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            Scene.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Unlike Unity, whose Find returns only active objects, this also finds inactive ones.
        /// </summary>
        public static GameObject Find(string name) => Scene.objects.FirstOrDefault(o => o.name == name);

        /// <summary>
        /// Only the flag changes. Unlike Unity, no OnEnable or OnDisable is sent, and the object's
        /// coroutines keep running when it is turned off.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Scene.Added(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        /// <summary>
        /// Unlike Unity, where SendMessage by default logs an error when no component has the
        /// method, a message nobody receives is dropped silently.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                Scene.Call(c, methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Unity skips Start, Update and FixedUpdate on a disabled behaviour. This scene never
        /// reads the flag, so they still run.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = this };
            Scene.coroutines.Add(co);
            Scene.Step(co);
            return co;
        }

        /// <summary>Stops only the coroutine that runs this same enumerator object.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in Scene.coroutines.Where(c => c.routine == routine)) co.done = true;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal object wait;
        internal int startedFrame;
    }

    public class WaitForSeconds
    {
        internal float until;
        /// <summary>
        /// The end is fixed when the object is made, whereas Unity counts from when it is yielded,
        /// so a kept instance yielded again after its time does not wait.
        /// </summary>
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 up
        {
            get
            {
                float z = rotation.eulerAngles.z * Mathf.Deg2Rad;
                return new Vector3(-(float)Math.Sin(z), (float)Math.Cos(z), 0);
            }
        }
    }

    /// <summary>
    /// The loaded scene: Awake in the order components were made, Start before the first Update in
    /// the order they were awoken, then frames on the real clock with FixedUpdate every 0.02 s.
    /// </summary>
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Component> made = new List<Component>();
        static readonly List<Component> awoken = new List<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly Stopwatch clock = new Stopwatch();
        static bool loaded;
        static float fixedTime;
        internal static int frame;

        public static IEnumerable<GameObject> Objects => objects;

        internal static void Added(Component c)
        {
            made.Add(c);
            if (loaded) Awake(c);
        }

        static void Awake(Component c)
        {
            awoken.Add(c);
            Call(c, "Awake");
        }

        public static void Load()
        {
            clock.Start();
            loaded = true;
            // Components of inactive objects are awoken too, unlike Unity, which waits until the
            // object is first active.
            for (int i = 0; i < made.Count; i++)
                if (!awoken.Contains(made[i])) Awake(made[i]);
        }

        public static void Frame()
        {
            frame++;
            foreach (Component c in awoken.ToArray())
                if (c.gameObject.activeSelf && started.Add(c)) Call(c, "Start");

            float now = (float)clock.Elapsed.TotalSeconds;
            for (int steps = 0; fixedTime + Time.fixedDeltaTime <= now && steps < 5; steps++)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.time = fixedTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                foreach (HingeJoint2D joint in All<HingeJoint2D>())
                    if (joint.useMotor) joint.jointAngle += joint.motor.motorSpeed * Time.fixedDeltaTime;
            }
            if (now - fixedTime > Time.fixedDeltaTime) fixedTime = now;
            Time.deltaTime = now - Time.time;
            Time.time = now;
            Broadcast("Update");

            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.startedFrame < frame && Ready(co)) Step(co);
            coroutines.RemoveAll(c => c.done);
            Input.NextFrame();
        }

        /// <summary>Runs frames at about 60 a second for this many seconds of the real clock.</summary>
        public static void Run(float seconds)
        {
            var until = clock.Elapsed + TimeSpan.FromSeconds(seconds);
            while (clock.Elapsed < until)
            {
                var begin = clock.Elapsed;
                Frame();
                var rest = TimeSpan.FromMilliseconds(1000.0 / 60) - (clock.Elapsed - begin);
                if (rest > TimeSpan.Zero) System.Threading.Thread.Sleep(rest);
            }
        }

        public static IEnumerable<T> All<T>() where T : class =>
            objects.SelectMany(o => o.components).OfType<T>();

        static void Broadcast(string message)
        {
            foreach (Component c in awoken.ToArray())
                if (c.gameObject.activeSelf && started.Contains(c)) Call(c, message);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case WaitForSeconds w: return Time.time >= w.until;
                case WWW www: return www.isDone;
                // A yielded Coroutine resumes on the next frame here. Unity waits for it to
                // finish.
                default: return true;
            }
        }

        internal static void Step(Coroutine co)
        {
            co.startedFrame = frame;
            try
            {
                if (co.routine.MoveNext()) co.wait = co.routine.Current;
                else co.done = true;
            }
            catch (Exception e)
            {
                co.done = true;
                Console.WriteLine("exception in coroutine of " + co.owner.GetType().Name + ": " + (e.InnerException ?? e).Message);
            }
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Calls the message by name, private ones too; an exception is printed and ends only this call.</summary>
        internal static void Call(Component c, string method, params object[] args)
        {
            Type[] types = args.Select(a => a.GetType()).ToArray();
            string key = c.GetType().FullName + "." + method + "(" + string.Join(",", types.Select(t => t.Name)) + ")";
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                methods[key] = m;
            }
            try { m?.Invoke(c, args); }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("exception in " + c.GetType().Name + "." + method + ": " + e.InnerException.Message);
            }
        }
    }
}
