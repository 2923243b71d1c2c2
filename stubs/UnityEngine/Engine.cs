// Stand-in for the Unity player's main loop: scene building and loading, the script lifecycle
// (Awake, Start, FixedUpdate, Update, LateUpdate), scaled time, Invoke, coroutines, deferred
// Destroy and LoadLevel, and the contacts that the physics engine would report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Length of one frame, and of one physics step, in seconds.</summary>
        public const float FrameLength = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly List<(MonoBehaviour target, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> endOfFrame = new List<Action>();
        static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
        static readonly List<(Action action, double at)> timers = new List<(Action, double)>();
        static string pendingLevel;
        internal static double time, realTime, fixedAccumulator;
        internal static bool inFixedStep;

        /// <summary>Name of the scene last loaded.</summary>
        public static string LoadedLevel { get; private set; }
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Where Debug.Log and the stand-ins' notices go.</summary>
        public static System.IO.TextWriter Log = Console.Error;

        /// <summary>Exceptions the scripts threw: Unity logs each and goes on with the frame.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Errors.Add(e);
                Log.WriteLine("[exception] " + e);
            }
        }

        /// <summary>Every live object of the scene, in creation order.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToArray(); } }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Clears the scene, time and queues (a fresh player).</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear(); endOfFrame.Clear(); contacts.Clear(); timers.Clear(); Errors.Clear();
            pendingLevel = null; LoadedLevel = null; QuitRequested = false;
            time = realTime = fixedAccumulator = 0;
            Time.timeScale = 1;
            Input.HorizontalAxis = 0;
            Resources.Clear();
        }

        /// <summary>Destroys every scene object and builds the named scene from its registered builder.</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("Scene '" + name + "' is not in the scene list.");
            // Objects of the old scene are only flagged destroyed. Unity would call OnDestroy on
            // their scripts when the level is replaced.
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear(); contacts.Clear();
            timers.Clear(); // CameraShake's shake runs on the scene's camera and ends with the scene
            LoadedLevel = name;
            building = true;
            try { build(); }
            finally { building = false; }
            Spawned(objects.ToArray());
        }

        internal static void RequestLoad(string name) { pendingLevel = name; }

        /// <summary>A script was added: Awake at once on an active object (deferred while a scene is built).</summary>
        internal static void Added(Component c)
        {
            if (building || c.owner.asset) return;
            if (c is MonoBehaviour mb && c.owner.activeInHierarchy) Awake(mb);
        }

        /// <summary>New objects (a built scene or a clone): Awake for every active script.</summary>
        internal static void Spawned(params GameObject[] roots)
        {
            foreach (GameObject root in roots)
                foreach (MonoBehaviour mb in Behaviours(root).ToArray())
                    if (!mb.awoken && mb.gameObject.activeInHierarchy && !mb.destroyed) Awake(mb);
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Guard(() => Messages.Call(mb, "Awake", null));
            if (mb.enabled && mb.gameObject.activeInHierarchy) Guard(() => Messages.Call(mb, "OnEnable", null));
        }

        /// <summary>
        /// Reactivation runs Awake only for scripts not yet awoken. Unity also calls OnEnable on
        /// enabled scripts that were already awake, which this stub does not do.
        /// </summary>
        internal static void Activated(GameObject go) { Spawned(go); }

        /// <summary>
        /// Deactivation here only drops the coroutines of the objects inside. Unlike Unity,
        /// OnDisable is never called on their scripts.
        /// </summary>
        internal static void Deactivated(GameObject go)
        {
            var inside = new HashSet<GameObject>(Hierarchy(go));
            coroutines.RemoveAll(c => inside.Contains(c.owner.gameObject));
        }

        static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToArray())
                foreach (GameObject g in Hierarchy(c.gameObject)) yield return g;
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject root)
        {
            foreach (GameObject g in Hierarchy(root))
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb) yield return mb;
        }

        static MonoBehaviour[] Running()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
            {
                if (o.destroyed || !o.activeInHierarchy) continue;
                foreach (Component c in o.components)
                    if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed && mb.awoken) list.Add(mb);
            }
            return list.ToArray();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Running())
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Guard(() => Messages.Call(mb, message, null));
        }

        /// <summary>Runs one frame of FrameLength seconds.</summary>
        public static void Frame()
        {
            float scaled = FrameLength * Time.timeScale;
            realTime += FrameLength;
            time += scaled;
            Time.deltaTimeValue = scaled;

            for (int pass = 0; pass < 10; pass++)
            {
                MonoBehaviour[] toStart = Running().Where(mb => !mb.started).ToArray();
                if (toStart.Length == 0) break;
                foreach (MonoBehaviour mb in toStart)
                {
                    if (mb.started || mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                    mb.started = true;
                    Guard(() => Messages.Call(mb, "Start", null));
                }
            }

            fixedAccumulator += scaled;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                inFixedStep = true;
                try
                {
                    Each("FixedUpdate");
                    Physics.Step(Time.fixedDeltaTime);
                    foreach (var (a, b) in contacts.ToArray()) Physics.Deliver(a, b, "Stay");
                }
                finally { inFixedStep = false; }
            }

            Each("Update");
            RunDue();
            Each("LateUpdate");

            foreach (Action a in endOfFrame.ToArray()) { endOfFrame.Remove(a); Guard(a); }
            foreach (var d in destroys.Where(d => d.at <= time + 1e-9).ToArray())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            contacts.RemoveAll(c => c.a.destroyed || c.b.destroyed || !c.a.activeInHierarchy || !c.b.activeInHierarchy);
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadScene(level);
            }
        }

        /// <summary>Runs frames for the given number of seconds of frame time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameLength);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        static void RunDue()
        {
            foreach (var inv in invokes.Where(i => i.at <= time + 1e-9).ToArray())
            {
                invokes.Remove(inv);
                if (!inv.target.destroyed) Guard(() => Messages.Call(inv.target, inv.method, null));
            }
            foreach (var t in timers.Where(t => t.at <= time + 1e-9).ToArray())
            {
                timers.Remove(t);
                Guard(t.action);
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.resumeAt <= time + 1e-9 && coroutines.Contains(c)) Step(c);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner) { coroutines.RemoveAll(c => c.owner == owner); }

        static void Step(Coroutine c)
        {
            bool more = false;
            if (!c.owner.destroyed) Guard(() => more = c.routine.MoveNext());
            if (!more)
            {
                c.done = true;
                coroutines.Remove(c);
                return;
            }
            // A yielded Coroutine, like any value other than WaitForSeconds, is treated as a bare
            // wait. Unity instead resumes the routine only after that yielded Coroutine has
            // finished.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : time + 1e-9;
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay) { invokes.Add((target, method, time + delay)); }

        /// <summary>Runs an action after the given seconds of scaled time (stand-ins' own delays).</summary>
        internal static void After(float seconds, Action action) { timers.Add((action, time + seconds)); }

        /// <summary>Runs an action at the end of the current frame (answers from the phone).</summary>
        internal static void AtEndOfFrame(Action action) { endOfFrame.Add(action); }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            destroys.Add((obj, time + delay));
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent here, though Unity calls both on destroyed
        /// scripts. A Transform falls to the last branch and is only flagged destroyed while it
        /// stays on its object; Unity refuses to destroy a Transform and logs an error.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in Hierarchy(go).ToArray())
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
                if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
                objects.RemoveAll(o => o.destroyed);
                coroutines.RemoveAll(c => c.owner.destroyed);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.owner.components.Remove(c);
                coroutines.RemoveAll(r => r.owner == c);
            }
            else obj.destroyed = true;
        }

        /// <summary>Contact between two objects starts: Enter now, Stay every physics step until Contact ends.</summary>
        public static void BeginContact(GameObject a, GameObject b)
        {
            contacts.Add((a, b));
            Physics.Deliver(a, b, "Enter");
        }

        /// <summary>Contact between two objects ends: Exit.</summary>
        public static void EndContact(GameObject a, GameObject b)
        {
            contacts.RemoveAll(c => c.a == a && c.b == b || c.a == b && c.b == a);
            Physics.Deliver(a, b, "Exit");
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
