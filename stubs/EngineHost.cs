// A plain stand-in for the Unity engine, not the engine: the few members by which a host registers
// scenes, runs frames and sets the touch and pointer, and the frame loop that drives the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(Component owner, float due, int frame, Action run)> timers = new List<(Component, float, int, Action)>();
        internal static int pending = -1;
        internal static Scene active;
        static float time;
        static int frame;
        static bool building, held;

        /// <summary>
        /// Set by the host: a finger is on the screen, and it is over a UI element.
        /// </summary>
        public static bool touch, pointerOverUI;

        /// <summary>
        /// A fresh engine with no scenes, whose saved values live in prefsFile.
        /// </summary>
        public static void Reset(string prefsFile)
        {
            roots.Clear();
            scenes.Clear();
            timers.Clear();
            AndroidJavaObject.calls.Clear();
            pending = -1;
            active = new Scene();
            time = 0;
            Time.timeScale = 1;
            AudioListener.pause = touch = pointerOverUI = held = false;
            PlayerPrefs.Load(prefsFile);
        }

        /// <summary>
        /// Registers the next scene in build order; build creates its objects.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        /// <summary>
        /// An object kept out of the scene until it is instantiated.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name) { prefab = true };
            roots.Remove(prefab);
            return prefab;
        }

        public static IEnumerable<KeyValuePair<string, int>> saved => PlayerPrefs.values;

        /// <summary>
        /// Every object of the scene, each followed by its children.
        /// </summary>
        public static List<GameObject> Objects()
        {
            return roots.ToList().SelectMany(Tree).ToList();
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            return g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)).Prepend(g);
        }

        /// <summary>
        /// One frame: Start, Update, due invokes and coroutines, LateUpdate, then a pending load.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            frame++;
            Input.down = touch && !held;
            Input.up = held && !touch;
            held = touch;
            List<Component> scripts = Scripts();
            foreach (Component script in scripts.Where(s => !s.started && Runs(s)))
            {
                script.started = true;
                Call(script, "Start", null);
            }
            Send(scripts, "Update");
            var due = timers.Where(t => t.frame < frame && time >= t.due).ToList();
            timers.RemoveAll(due.Contains);
            foreach (var timer in due.Where(t => t.owner == null || t.owner.gameObject.live))
            {
                timer.run();
            }
            Send(Scripts(), "LateUpdate");
            if (pending >= 0)
            {
                Load();
            }
        }

        static List<Component> Scripts()
        {
            return Objects().SelectMany(g => g.components).Where(c => c is MonoBehaviour).ToList();
        }

        static bool Runs(Component script)
        {
            return script.gameObject.live && script.gameObject.activeInHierarchy && ((Behaviour)script).enabled;
        }

        static void Send(List<Component> scripts, string method)
        {
            foreach (Component script in scripts.Where(Runs))
            {
                Call(script, method, null);
            }
        }

        static void Load()
        {
            int index = pending;
            pending = -1;
            foreach (GameObject g in roots.Where(r => !r.kept).ToList())
            {
                g.Remove();
            }
            timers.RemoveAll(t => t.owner != null && !t.owner.gameObject.live);
            active = new Scene { name = scenes[index].name, buildIndex = index };
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject g in roots.ToList())
            {
                Wake(g);
            }
        }

        /// <summary>
        /// Awake, once, for each script of an object that is live and active in the hierarchy.
        /// </summary>
        internal static void Wake(GameObject g)
        {
            if (building || !g.live || !g.activeInHierarchy)
            {
                return;
            }
            foreach (Component script in g.components.Where(c => c is MonoBehaviour && !c.awoken).ToList())
            {
                script.awoken = true;
                Call(script, "Awake", null);
            }
            foreach (Transform child in g.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// Calls a method by name, private ones too, as Unity finds its messages.
        /// </summary>
        internal static void Call(Component target, string method, object value)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal static void After(Component owner, float seconds, Action run)
        {
            timers.Add((owner, time + seconds, frame, run));
        }

        /// <summary>
        /// Runs a coroutine to its next yield; WaitForSeconds waits in scaled time, null a frame.
        /// </summary>
        internal static void Step(Component owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                After(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Step(owner, routine));
            }
        }
    }
}
