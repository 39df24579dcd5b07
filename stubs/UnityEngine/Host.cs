// Stand-in for Unity's engine: the player loop. The host registers a builder for each scene name,
// loads the first scene and calls Frame; each frame runs Start, the physics messages, the input,
// Update, the invokes and coroutines, LateUpdate, the animations, then the destroys and the scene
// load that are due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator steps;
            public double at;
            public bool done;
        }

        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName { get; private set; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static string nextScene;
        static bool building;
        internal static double now;

        public static IEnumerable<GameObject> Roots => objects.Where(o => o && o.transform.parent == null).ToList();

        public static void Frame(Action input = null)
        {
            // Every frame is a fixed 1/60 second times timeScale, whatever real time passes, while
            // Unity takes deltaTime from the real frame time.
            Time.deltaTime = Time.timeScale / 60;
            now += Time.deltaTime;
            foreach (var behaviour in Active<MonoBehaviour>().Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
            Collide();
            if (input != null) Guard(input);
            SendAll("Update");
            foreach (var routine in routines.ToList().Where(r => !r.done && r.at <= now)) Resume(routine);
            routines.RemoveAll(r => r.done);
            SendAll("LateUpdate");
            // Animations advance after LateUpdate here, while Unity evaluates them before
            // LateUpdate.
            foreach (var animation in Active<Animation>()) animation.Advance(Time.deltaTime);
            foreach (var (target, _) in destroys.Where(d => d.at <= now).ToList()) Remove(target);
            destroys.RemoveAll(d => d.at <= now);
            if (nextScene != null) Load();
        }

        internal static IEnumerable<T> Active<T>() =>
            GameObject.Active.SelectMany(o => o.components.OfType<T>()).ToList();

        static void SendAll(string method)
        {
            foreach (var behaviour in Active<MonoBehaviour>().Where(b => b.started && b.gameObject.activeInHierarchy))
                Send(behaviour, method, null);
        }

        /// <summary>Two colliders whose boxes begin to overlap touch: triggers if either is one.</summary>
        static void Collide()
        {
            // Pairs are tested without any Rigidbody, and nothing pushes solid boxes apart. Unity
            // sends these messages only when one of the pair has a Rigidbody, and it does separate
            // solid colliders. No exit or stay message is ever sent here.
            var colliders = Active<Collider>().ToList();
            var overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    overlapping.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision(b));
                        Send(b.gameObject, "OnCollisionEnter", new Collision(a));
                    }
                }
            touching = overlapping;
        }

        internal static void Send(GameObject target, string method, object argument)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                if (target.activeInHierarchy) Send(behaviour, method, argument);
        }

        static void Send(MonoBehaviour behaviour, string method, object argument)
        {
            var found = behaviour.GetType().GetMethod(method, Members);
            if (found == null || !behaviour) return;
            Guard(() => found.Invoke(behaviour, found.GetParameters().Length == 0 ? null : new[] { argument }));
        }

        /// <summary>A script's exception is logged and the frame goes on, as in Unity.</summary>
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.WriteLine(e is TargetInvocationException ? e.InnerException : e); }
        }

        /// <summary>Sends Awake to the components of an object active in play that have not had it.</summary>
        internal static void Awaken(GameObject target)
        {
            if (building || !target.activeInHierarchy) return;
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake", null);
            }
            for (int i = 0; i < target.transform.childCount; i++) Awaken(target.transform.GetChild(i).gameObject);
        }

        internal static void Schedule(MonoBehaviour owner, string method, IEnumerator steps, float delay)
        {
            var routine = new Routine { owner = owner, method = method, steps = steps, at = now + delay };
            routines.Add(routine);
            if (steps != null) Resume(routine);
        }

        /// <summary>An invoke calls its method; a coroutine runs on to its next yield. Both end with their
        /// object, and a coroutine also when its object leaves the hierarchy.</summary>
        static void Resume(Routine routine)
        {
            var owner = routine.owner;
            if (!owner || routine.steps != null && !owner.gameObject.activeInHierarchy) routine.done = true;
            else if (routine.steps == null)
            {
                routine.done = true;
                Send(owner, routine.method, null);
            }
            else
            {
                bool more = false;
                Guard(() => more = routine.steps.MoveNext());
                routine.done |= !more;
                routine.at = now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
        }

        internal static void Stop(MonoBehaviour owner, string method)
        {
            foreach (var routine in routines.Where(r => r.owner == owner && r.steps != null && r.method == method)) routine.done = true;
        }

        internal static void Destroy(Object target, float seconds)
        {
            if (target) destroys.Add((target, now + seconds));
        }

        /// <summary>A GameObject leaves play with its children; a component leaves its GameObject.</summary>
        static void Remove(Object target)
        {
            if (!target) return;
            target.destroyed = true;
            if (target is Component component) component.gameObject.components.Remove(component);
            if (!(target is GameObject gameObject)) return;
            while (gameObject.transform.childCount > 0) Remove(gameObject.transform.GetChild(0).gameObject);
            gameObject.transform.parent = null;
            objects.Remove(gameObject);
        }

        internal static void Keep(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        internal static void LoadScene(string name)
        {
            if (Scenes.ContainsKey(name)) nextScene = name;
            else Console.WriteLine($"Scene '{name}' couldn't be loaded: the host has no scene of that name");
        }

        /// <summary>Everything not kept leaves; the builder makes and wires the new scene, then it wakes.</summary>
        static void Load()
        {
            SceneName = nextScene;
            nextScene = null;
            foreach (var root in Roots.Where(o => !o.kept)) Remove(root);
            building = true;
            Scenes[SceneName]();
            building = false;
            foreach (var root in Roots) Awaken(root);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
    }
}
