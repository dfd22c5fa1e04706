// Stand-in for the Unity player: the frame loop, coroutines, scene loading, time, input, logging
// and the screen. The host program (the example) registers a builder per scene, begins at one
// scene and runs frames; everything else is called by the game's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.1f;
        public static bool quit;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(string scene, bool additive)> loads = new List<(string scene, bool additive)>();
        static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resume;
            public int frame;
        }

        public static IReadOnlyList<GameObject> Roots
        {
            get { return roots; }
        }

        internal static double time
        {
            get { return frame * (double)step; }
        }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Clears every object, routine and pending load, then loads the first scene.
        public static void Begin(string scene)
        {
            foreach (GameObject g in roots.ToArray())
                Object.Destroy(g);
            routines.Clear();
            loads.Clear();
            operations.Clear();
            pressed.Clear();
            down.Clear();
            up.Clear();
            frame = 0;
            quit = false;
            Load(scene);
        }

        // Down in the next frame, up in the one after.
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        internal static bool Known(string scene)
        {
            if (!scenes.ContainsKey(scene))
                Debug.LogError("Scene '" + scene + "' couldn't be loaded: it is not in the build");
            return scenes.ContainsKey(scene);
        }

        internal static void Queue(string scene, bool additive)
        {
            if (Known(scene))
                loads.Add((scene, additive));
        }

        internal static AsyncOperation QueueAsync(string scene)
        {
            if (!Known(scene))
                return null;
            AsyncOperation operation = new AsyncOperation { scene = scene };
            operations.Add(operation);
            return operation;
        }

        internal static void Load(string scene, bool additive = false)
        {
            if (!Known(scene))
                return;
            if (!additive)
                foreach (GameObject g in roots.Where(g => !g.kept).ToArray())
                    Object.Destroy(g);
            scenes[scene]();
            Debug.Log("Scene loaded: " + scene);
        }

        public static void Frame()
        {
            frame++;
            up = down;
            down = pressed;
            pressed = new HashSet<KeyCode>();

            List<MonoBehaviour> behaviours = Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine)
                    b.StartCoroutine(routine);
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b && b.enabled && b.started && b.gameObject.activeInHierarchy))
                Send(b, "Update");

            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.frame < frame && time + 1e-6 >= r.resume && !Step(r))
                    routines.Remove(r);
            }

            foreach (Camera camera in Active().SelectMany(g => g.components).OfType<Camera>().Where(c => c.enabled))
            {
                RenderTexture source = new RenderTexture(), destination = new RenderTexture();
                foreach (MonoBehaviour b in camera.GetComponents<MonoBehaviour>().Where(b => b.enabled))
                    Send(b, "OnRenderImage", source, destination);
                // Each frame the camera's targetTexture is replaced by a fresh texture its effects
                // were handed, which Unity's OnRenderImage does not do.
                camera.targetTexture = destination;
            }

            // The scene of an operation loads once its progress has stood at 0.9 for a frame.
            foreach (AsyncOperation operation in operations.ToArray())
            {
                if (operation.progress >= 0.9f)
                {
                    operations.Remove(operation);
                    Load(operation.scene);
                    operation.progress = 1;
                    operation.isDone = true;
                }
                else
                {
                    // Progress grows by 0.25 a frame up to 0.9, unlike Unity, where it follows the
                    // actual loading.
                    operation.progress = Math.Min(0.9f, operation.progress + 0.25f);
                }
            }
            foreach ((string scene, bool additive) in loads.ToArray())
                Load(scene, additive);
            loads.Clear();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r))
                routines.Add(r);
            return new Coroutine();
        }

        // Runs the routine to its next yield; false once it has ended.
        static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " (in a coroutine of " + r.owner.GetType().Name + ")");
                return false;
            }
            r.frame = frame;
            r.resume = r.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            return true;
        }

        // Calls a message method of a behaviour, as the engine does, and logs what it throws.
        internal static object Send(MonoBehaviour b, string message, params object[] args)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                if (m == null)
                    continue;
                try
                {
                    return m.Invoke(b, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (in " + t.Name + "." + message + ")");
                    return null;
                }
            }
            return null;
        }

        // The active objects of all loaded scenes, each before its children.
        public static List<GameObject> Active()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject g in roots.ToArray())
                Walk(g, found, false);
            return found;
        }

        internal static void Walk(GameObject g, List<GameObject> found, bool includeInactive)
        {
            if (!includeInactive && !g.activeSelf)
                return;
            found.Add(g);
            foreach (Transform child in g.transform.children)
                Walk(child.gameObject, found, includeInactive);
        }

        internal static bool KeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        internal static bool KeyUp(KeyCode key)
        {
            return up.Contains(key);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.Queue(name, false);
        }

        public static void LoadLevelAdditive(string name)
        {
            Engine.Queue(name, true);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Engine.QueueAsync(name);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Only sets the flag the host loop reads; Unity closes the player instead.
            Engine.quit = true;
        }
    }

    public class AsyncOperation
    {
        internal string scene;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine
    {
    }

    public static class Time
    {
        public static float deltaTime
        {
            // Always the fixed 0.1 s step, unlike Unity, where deltaTime is the measured time of
            // the last frame.
            get { return Engine.step; }
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only the keys this game uses, unlike Unity's full enum.
        /// </summary>
        Escape, C, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.KeyDown(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Engine.KeyUp(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A plain field with no effect, unlike Unity, where it controls screen dimming.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}
