// Stands in for the Unity engine: the player loop, coroutines, time, input and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    /// <summary>
    /// The stand-in's own player loop, for the host and the tests: Frame plays one frame, Clear
    /// destroys the whole scene.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            MonoBehaviour[] fresh;
            // Awake and OnEnable are never called in this stub, although Unity sends them before
            // Start.
            while ((fresh = Active<MonoBehaviour>().Where(s => !s.started).ToArray()).Length > 0)
            {
                foreach (MonoBehaviour script in fresh)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            // Update is the only per-frame message here; LateUpdate and FixedUpdate, which Unity
            // also sends, are never called.
            foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(s => s.started))
            {
                Call(script, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.owner && routine.owner.gameObject.activeInHierarchy
                    && frameCount > routine.frame && Time.time >= routine.until - 0.0001f)
                {
                    Resume(routine);
                }
            }
            foreach (NavMeshAgent agent in Active<NavMeshAgent>())
            {
                agent.Move();
            }
            Triggers();
            Input.EndFrame();
        }

        public static void Clear()
        {
            foreach (MonoBehaviour script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
            {
                Call(script, "OnDestroy");
            }
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            touching.Clear();
            Time.time = 0;
            Input.EndFrame();
            Input.held.Clear();
        }

        internal static T[] Active<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) =>
            Resume(new Routine { owner = owner, body = body });

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static void Resume(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            routine.frame = frameCount;
            routine.until = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }

        // Calls OnTriggerEnter and OnTriggerExit on both objects' scripts as a trigger's overlaps change.
        static void Triggers()
        {
            Collider[] colliders = Active<Collider>();
            Vector3[] centres = colliders.Select(c => c.transform.position).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Unity raises trigger messages only when one of the two has a Rigidbody; this
                    // stub only needs one trigger collider in the pair.
                    if ((a.isTrigger || b.isTrigger) && Collider.Overlap(centres[i], a.size, centres[j], b.size)) now.Add((a, b));
                }
            }
            (Collider, Collider)[] entered = now.Except(touching).ToArray(), left = touching.Except(now).ToArray();
            touching = now;
            foreach ((Collider a, Collider b) in entered) Notify(a, b, "OnTriggerEnter");
            foreach ((Collider a, Collider b) in left) Notify(a, b, "OnTriggerExit");
        }

        static void Notify(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour script in Scripts(a)) Call(script, message, b);
            foreach (MonoBehaviour script in Scripts(b)) Call(script, message, a);
        }

        static MonoBehaviour[] Scripts(Collider c) => c.gameObject.components.OfType<MonoBehaviour>().ToArray();

        // Finds the message by reflection, private or public, and reports what it throws.
        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            (Type, string) key = (script.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        /// <summary>
        /// Only the exception's type and message are logged, without the stack trace that Unity
        /// logs for an uncaught exception.
        /// </summary>
        static void Report(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a thirtieth of a second, where Unity measures each frame.
        /// </summary>
        public static float deltaTime => 1f / 30f;

        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { A, D, E, Q, S, W, Z, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6 }

    public enum TouchPhase { Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>
    /// The host sets the input before a frame; key-down, mouse-down, axes and touches last that
    /// one frame, held keys until the host lets them go.
    /// </summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool mouseDown;
        public static float mouseX, mouseY;

        public static Vector3 mousePosition { get; set; }

        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        /// <summary>
        /// Buttons other than 0 always give false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        /// <summary>
        /// Any other axis name gives 0, including Unity's default Horizontal and Vertical.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0f;

        internal static void EndFrame()
        {
            pressed.Clear();
            mouseDown = false;
            mouseX = mouseY = 0f;
            touches = new Touch[0];
        }
    }
}
