// Stand-in for the Unity engine's player loop: the scenes, frames, coroutines, Invoke and Destroy
// timers, and the calls that the host program (example/) makes to build scenes, feed input and run
// frames. A plain replacement, not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal double due;
            internal readonly float rate;

            internal Invocation(MonoBehaviour owner, string method, double due, float rate)
            {
                this.owner = owner;
                this.method = method;
                this.due = due;
                this.rate = rate;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();

        internal static bool building;
        internal static bool prefabMode;
        internal static double time;
        internal static double levelTime;
        internal static float deltaTime;
        internal static int frame;
        static int pendingScene = -1;
        internal static AsyncOperation loading;

        /// <summary>
        /// How far a scene load's progress climbs each frame; a test sets it lower for a slow load.
        /// </summary>
        public static float LoadingStep = 0.1f;

        public static bool QuitRequested { get; internal set; }

        public static int SceneIndex { get; private set; }

        public static int SceneLoads { get; private set; }

        /// <summary>
        /// Every object of the open scene, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> SceneObjects
        {
            get { return objects.ToArray(); }
        }

        /// <summary>
        /// Clears scenes, prefabs, clock, input and saved settings in memory, as a fresh start of
        /// the program would.
        /// </summary>
        public static void Reset()
        {
            ClearScene();
            scenes.Clear();
            resources.Clear();
            time = 0;
            frame = 0;
            pendingScene = -1;
            LoadingStep = 0.1f;
            Time.timeScale = 1f;
            QuitRequested = false;
            AudioListener.pause = false;
            Input.Clear();
            PlayerPrefs.Reload();
            Social.Active = null;
            GooglePlayGames.PlayGamesPlatform.instance = null;
        }

        public static void RegisterScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>
        /// Objects made inside build are prefabs: outside any scene, kept across scene loads.
        /// </summary>
        public static void BuildPrefabs(Action build)
        {
            prefabMode = true;
            try
            {
                build();
            }
            finally
            {
                prefabMode = false;
            }
        }

        public static void RegisterResource(string path, GameObject prefab)
        {
            resources[path] = prefab;
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void PressMouse(Vector3 position)
        {
            Input.mouseDown = true;
            Input.mousePosition = position;
        }

        public static void ReleaseMouse(Vector3 position)
        {
            Input.mouseUp = true;
            Input.mousePosition = position;
        }

        /// <summary>
        /// Replaces the open scene with the one registered under buildIndex; Awake runs once the
        /// whole scene is built.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            ClearScene();
            SceneIndex = buildIndex;
            SceneLoads++;
            int first = objects.Count;
            building = true;
            try
            {
                // An unregistered index throws KeyNotFoundException here, where Unity logs an
                // error instead.
                scenes[buildIndex]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject obj in objects.GetRange(first, objects.Count - first))
            {
                if (obj.transform.parent is null)
                {
                    Awaken(obj);
                }
            }
        }

        /// <summary>
        /// Destroys every object of the open scene, with its coroutines, timers and contacts.
        /// </summary>
        static void ClearScene()
        {
            foreach (GameObject obj in objects.ToArray())
            {
                DestroyNow(obj);
            }
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Physics.touching.Clear();
            levelTime = 0;
            loading = null;
        }

        internal static void RequestScene(int buildIndex)
        {
            pendingScene = buildIndex;
        }

        /// <summary>
        /// Runs one frame of 1/60 s of scaled time: Start, Rigidbody steps, Update, Invoke,
        /// coroutines, due destroys, then a requested scene load.
        /// </summary>
        public static void Frame()
        {
            frame++;
            // A fixed 1/60 s per frame, scaled by Time.timeScale. Unity's deltaTime follows the
            // real frame time.
            deltaTime = Time.timeScale / 60f;
            time += deltaTime;
            levelTime += deltaTime;

            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Runs(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (GameObject obj in objects.ToArray())
            {
                Rigidbody body = obj.GetComponent<Rigidbody>();
                if (body != null && obj.activeInHierarchy)
                {
                    // Only velocity moves a body here. Unity's Rigidbody also applies gravity,
                    // drag and collisions.
                    obj.transform.position += body.velocity * deltaTime;
                    Physics.AfterMove(obj, Physics.Colliders());
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Runs(behaviour) && behaviour.started)
                {
                    behaviour.Call("Update");
                }
            }
            foreach (Invocation invocation in invokes.ToArray())
            {
                if (invocation.owner.destroyed)
                {
                    invokes.Remove(invocation);
                }
                else if (time >= invocation.due)
                {
                    if (invocation.rate > 0f)
                    {
                        invocation.due += invocation.rate;
                    }
                    else
                    {
                        invokes.Remove(invocation);
                    }
                    invocation.owner.Call(invocation.method);
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.Finished)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.Ready)
                {
                    coroutine.Advance();
                }
            }
            foreach ((Object obj, double due) entry in destroys.ToArray())
            {
                if (time >= entry.due)
                {
                    destroys.Remove(entry);
                    DestroyNow(entry.obj);
                }
            }
            if (loading != null)
            {
                loading.Step();
            }
            Input.Clear();
            if (pendingScene >= 0)
            {
                int scene = pendingScene;
                pendingScene = -1;
                LoadScene(scene);
            }
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.awakened && behaviour.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in objects)
            {
                foreach (Component component in obj.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }

        /// <summary>
        /// Runs Awake for the scripts of an active object and its active children that have not had
        /// it yet.
        /// </summary>
        internal static void Awaken(GameObject obj)
        {
            if (!obj.activeInHierarchy || obj.destroyed)
            {
                return;
            }
            foreach (Component component in obj.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Awake(behaviour);
                }
            }
            foreach (Transform child in obj.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            if (!behaviour.awakened && !behaviour.destroyed)
            {
                behaviour.awakened = true;
                behaviour.Call("Awake");
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add((obj, time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component part in gameObject.components)
            {
                part.destroyed = true;
            }
            gameObject.transform.parent = null;
            objects.Remove(gameObject);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A running coroutine: a stack of nested IEnumerators, resumed by the frame loop.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        double wakeTime;
        Coroutine waitingFor;
        int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Finished
        {
            get { return stack.Count == 0 || owner.destroyed; }
        }

        internal bool Ready
        {
            get { return lastFrame != EngineHost.frame && EngineHost.time >= wakeTime && (waitingFor == null || waitingFor.Finished); }
        }

        internal void Advance()
        {
            lastFrame = EngineHost.frame;
            waitingFor = null;
            while (stack.Count > 0 && !owner.destroyed)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds wait)
                {
                    wakeTime = EngineHost.time + wait.seconds;
                }
                waitingFor = current as Coroutine;
                return;
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            get { return EngineHost.deltaTime; }
        }

        public static float timeSinceLevelLoad
        {
            get { return (float)EngineHost.levelTime; }
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown;
        internal static bool mouseUp;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is ever down in this stub, while Unity reports the other buttons too.
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        internal static void Clear()
        {
            keysDown.Clear();
            mouseDown = false;
            mouseUp = false;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by the host before the first scene loads.
        /// </summary>
        public static string persistentDataPath { get; set; } = ".";

        public static void Quit()
        {
            // Unity closes the player here and ignores the call in the editor. This stub only
            // prints and sets QuitRequested.
            Console.WriteLine("The game quits.");
            EngineHost.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Prints the address instead of opening it as Unity does.
            Console.WriteLine("Opened " + url);
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            GameObject prefab;
            return EngineHost.resources.TryGetValue(path, out prefab) ? prefab : null;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The int overload excludes max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return min < max ? generator.Next(min, max) : min;
        }

        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            EngineHost.RequestScene(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            EngineHost.loading = new AsyncOperation(sceneBuildIndex);
            return EngineHost.loading;
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// progress climbs by EngineHost.LoadingStep a frame and stops at 0.9 while allowSceneActivation
    /// is false; once it is true the scene replaces the old one at the end of that frame.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        readonly int scene;
        public bool allowSceneActivation = true;

        internal AsyncOperation(int scene)
        {
            this.scene = scene;
        }

        public float progress { get; private set; }

        public bool isDone { get; private set; }

        internal void Step()
        {
            // Climbs by a fixed step per frame, where in Unity it follows the actual load.
            progress = Math.Min(progress + EngineHost.LoadingStep, 0.9f);
            if (progress >= 0.9f)
            {
                if (allowSceneActivation)
                {
                    progress = 1f;
                    isDone = true;
                    EngineHost.RequestScene(scene);
                }
            }
        }
    }
}
