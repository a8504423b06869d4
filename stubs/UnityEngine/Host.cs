// Stand-in for the Unity engine: the player loop, time, input, logging, random, resources, scenes,
// the application, the cursor, gizmos and GUI labels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // host side: what the example calls to run the game, 60 frames per game second
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // objects in the scene, inactive ones too
        public static IEnumerable<GameObject> SceneObjects => objects.Where(g => !g.transform.root.gameObject.asset).ToList();
        internal static IEnumerable<GameObject> Live() => SceneObjects.Where(g => g.activeInHierarchy);

        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
                DestroyNow(g);
            coroutines.Clear();
            pendingDestroy.Clear();
            Time.timeScale = 1;
            Time.now = 0;
            Input.Reset();
            SceneManager.Reset();
            Resources.Reset();
            Application.quitRequested = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            GUI.labels.Clear();
        }

        public static void RunFrame()
        {
            // Time advances by a fixed 1/60 second times timeScale each frame, unlike Unity, whose
            // deltaTime follows the real time between frames.
            Time.deltaTime = Time.timeScale / 60f;
            Time.now += Time.deltaTime;
            List<MonoBehaviour> all = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            // Awake runs at the start of the first frame in which the object is active, unlike
            // Unity, which calls Awake as soon as a script is added to or instantiated on an
            // active object.
            foreach (MonoBehaviour b in all.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in all.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Physics.Step();
            Send(all, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.owner != null && c.owner.gameObject.activeInHierarchy && Ready(c))
                    Step(c);
            coroutines.RemoveAll(c => c.done || c.owner == null);
            Send(all, "LateUpdate");
            GUI.labels.Clear();
            Send(all, "OnGUI");
            Send(all, "OnDrawGizmos");
            foreach (Object o in pendingDestroy.ToList())
                DestroyNow(o);
            pendingDestroy.Clear();
            Input.EndFrame();
            SceneManager.LoadPending();
        }

        static void Send(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, message);
        }

        // calls the message on every script of the object, as SendMessage does
        internal static void Send(GameObject target, string message, params object[] args)
        {
            // A script without the method is skipped silently, unlike Unity's SendMessage, which
            // by default logs an error when no script receives the message.
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                Call(b, message, args);
        }

        static void Call(object target, string message, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), message, args.Length);
            try
            {
                m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static MethodInfo Method(Type type, string name, int argCount)
        {
            if (!methods.TryGetValue((type, name, argCount), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
                methods[(type, name, argCount)] = m;
            }
            return m;
        }

        // runs the routine to its first yield now, the rest from the frames
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    // a routine waiting on this one goes on in the same frame
                    foreach (Coroutine waiting in coroutines.Where(w => !w.done && w.routine.Current == c).ToList())
                        Step(waiting);
                }
                else if (c.routine.Current is WaitForSeconds wait)
                    c.resumeAt = Time.now + wait.seconds;
            }
            catch (Exception e)
            {
                c.done = true;
                Debug.LogException(e);
            }
        }

        static bool Ready(Coroutine c) => c.routine.Current switch
        {
            Coroutine nested => nested.done,
            WaitForSeconds _ => Time.now >= c.resumeAt - 1e-6,
            _ => true
        };

        internal static void DestroyNow(Object o)
        {
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList())
                    DestroyNow(child.gameObject);
                g.transform.SetParent(null, false);
                foreach (Component c in g.components)
                    c.destroyed = true;
                objects.Remove(g);
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        // the scene's objects go, but for those kept by DontDestroyOnLoad
        internal static void Unload()
        {
            foreach (GameObject g in SceneObjects.Where(g => g.transform.parent == null && !g.persistent))
                DestroyNow(g);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static double now;
    }

    /// <summary>
    /// Only these keys exist, numbered in order, unlike Unity's KeyCode, whose values follow key
    /// codes (Space is 32 there).
    /// </summary>
    public enum KeyCode { None, Space, Escape, LeftShift, Mouse0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, E, F, I, T }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true));
        public static bool GetKey(KeyCode key) => held.Contains(key) || down.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        /// <summary>
        /// Only "Jump" is a button in this stub, fixed to Space, unlike Unity, which reads buttons
        /// from the input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);

        // host side: a key down in the next frame, a key held, an axis held at a value
        public static void Press(KeyCode key) => down.Add(key);
        public static void Hold(KeyCode key, bool isHeld)
        {
            if (isHeld)
                held.Add(key);
            else
                held.Remove(key);
        }
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void EndFrame() => down.Clear();
        internal static void Reset()
        {
            down.Clear();
            held.Clear();
            axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture));
        public static void LogError(object message) => Log("Error: " + message);

        // as Unity logs an exception: its type, message and where it was thrown
        public static void LogException(Exception exception) =>
            Log(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace?.Split('\n')[0]);

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the ray in the Scene view;
        /// Gizmos.DrawLine below likewise does nothing.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Resources
    {
        static readonly List<(string path, Object asset)> assets = new List<(string, Object)>();

        // host side: an asset served under a path
        public static void Add(string path, Object asset) => assets.Add((path, asset));

        public static T[] LoadAll<T>(string path) where T : Object => assets.Where(a => a.path == path).Select(a => a.asset).OfType<T>().ToArray();

        internal static void Reset() => assets.Clear();
    }

    public static class Application
    {
        // host side: set by Quit, read by the example
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class GUI
    {
        // host side: the labels drawn in the last frame
        public static readonly List<string> labels = new List<string>();
        public static void Label(Rect position, string text) => labels.Add(text);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        static int pending = -1;
        static Scene active;

        // host side: the next scene of the build list, built by its action
        public static void AddToBuild(string name, Action build) => buildList.Add((name, build));

        public static Scene GetActiveScene() => active;

        // loaded at the end of the frame
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildList.Count)
                Debug.LogError("Scene with build index: " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
            else
                pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            int index = buildList.FindIndex(s => s.name == sceneName);
            if (index < 0)
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else
                pending = index;
        }

        internal static void LoadPending()
        {
            if (pending < 0)
                return;
            var (name, build) = buildList[pending];
            pending = -1;
            Host.Unload();
            active = new Scene { name = name };
            build();
        }

        internal static void Reset()
        {
            buildList.Clear();
            pending = -1;
            active = default;
        }
    }
}
