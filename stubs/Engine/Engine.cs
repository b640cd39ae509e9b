// Stand-in for the Unity engine's player loop, as the host (player/) drives it: scenes built by registered builders,
// Awake / OnEnable / Start / FixedUpdate / Update / LateUpdate, Invoke and coroutines, fixed frame steps,
// trigger contacts reported by the host, and keys pressed by the host.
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
        public const float FrameTime = 0.02f;

        internal sealed class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal float due;
            internal float repeat;
        }

        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<int> loaded = new List<int>();
        internal static bool building;
        internal static int loadingScene = -1;
        internal static int activeScene;

        /// <summary>Registers the builder of a scene by its build index, as the build settings list the scenes.</summary>
        public static void RegisterScene(int buildIndex, Action build)
        {
            builders[buildIndex] = build;
        }

        /// <summary>Forgets every scene, object, invoke, coroutine and key, and sets the clock to zero.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
            }
            objects.Clear();
            components.Clear();
            invokes.Clear();
            coroutines.Clear();
            operations.Clear();
            keys.Clear();
            loaded.Clear();
            Physics.ignored.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
            Time.deltaTime = FrameTime;
        }

        /// <summary>Loads scene 0, as the player does when it starts.</summary>
        public static void Start()
        {
            Load(0, LoadSceneMode.Single);
        }

        /// <summary>Every live GameObject of the loaded scenes, active or not, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(g => !g.destroyed).ToList(); }
        }

        /// <summary>The key is down in the next frame, and only in it.</summary>
        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
        }

        /// <summary>A contact that physics would report: OnTriggerEnter / OnTriggerExit on obj's scripts with other's collider.</summary>
        public static void Trigger(GameObject obj, GameObject other, bool enter)
        {
            if (!obj.activeInHierarchy)
            {
                return;
            }
            var collider = other.GetComponent<Collider>();
            foreach (MonoBehaviour mb in obj.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Find(mb.GetType(), enter ? "OnTriggerEnter" : "OnTriggerExit", typeof(Collider));
                if (m != null)
                {
                    Run(() => m.Invoke(mb, new object[] { collider }));
                }
            }
        }

        /// <summary>Runs one frame of FrameTime seconds.</summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Component> live = components.Where(c => c is MonoBehaviour).ToList();
            foreach (Component c in live)
            {
                if (Ready(c) && !c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame whenever time is not paused. Unity runs it
            // as many times as fixed steps fit into the scaled time, so at timeScale 0.5 it would
            // run only every other frame.
            if (Time.timeScale > 0f)
            {
                ForEachReady(live, "FixedUpdate");
            }
            ForEachReady(live, "Update");
            foreach (Invocation i in invokes.ToList())
            {
                if (invokes.Contains(i) && !i.target.destroyed && Time.time >= i.due - 0.0001f)
                {
                    if (i.repeat >= 0f)
                    {
                        i.due += i.repeat;
                    }
                    else
                    {
                        invokes.Remove(i);
                    }
                    Call(i.target, i.method);
                }
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (coroutines.Contains(co) && Due(co))
                {
                    Step(co);
                }
            }
            ForEachReady(live, "LateUpdate");
            keys.Clear();
            foreach (AsyncOperation op in operations.ToList())
            {
                Progress(op);
            }
        }

        static bool Ready(Component c)
        {
            return !c.destroyed && c.awoken && ((Behaviour)c).isActiveAndEnabled;
        }

        static void ForEachReady(List<Component> live, string method)
        {
            foreach (Component c in live)
            {
                if (Ready(c) && c.started)
                {
                    Call(c, method);
                }
            }
        }

        static bool Due(Coroutine co)
        {
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
            {
                coroutines.Remove(co);
                return false;
            }
            switch (co.wait)
            {
                case WaitForSeconds _:
                    return Time.time >= co.resumeAt - 0.0001f;
                case AsyncOperation op:
                    return op.isDone;
                default:
                    return true;
            }
        }

        internal static void Step(Coroutine co)
        {
            bool more = false;
            Run(() => more = co.routine.MoveNext());
            if (!more)
            {
                coroutines.Remove(co);
                return;
            }
            co.wait = co.routine.Current;
            if (co.wait is WaitForSeconds w)
            {
                co.resumeAt = Time.time + w.seconds;
            }
        }

        internal static AsyncOperation Load(int buildIndex, LoadSceneMode mode)
        {
            var op = new AsyncOperation { buildIndex = buildIndex, mode = mode };
            // The first scene is built within this call and is done before LoadSceneAsync returns,
            // whereas Unity's asynchronous load never completes within the same call.
            if (loaded.Count == 0)
            {
                Activate(op);
            }
            else
            {
                operations.Add(op);
            }
            return op;
        }

        internal static AsyncOperation Unload(int buildIndex)
        {
            var op = new AsyncOperation { buildIndex = buildIndex, unload = true };
            operations.Add(op);
            return op;
        }

        static void Progress(AsyncOperation op)
        {
            if (op.unload)
            {
                Destroy(op.buildIndex);
                operations.Remove(op);
                op.Done();
            }
            else if (op.step < 9)
            {
                op.step++;
            }
            else if (op.allowSceneActivation)
            {
                operations.Remove(op);
                Activate(op);
            }
        }

        static void Activate(AsyncOperation op)
        {
            if (op.mode == LoadSceneMode.Single)
            {
                foreach (int s in loaded.ToList())
                {
                    Destroy(s);
                }
                activeScene = op.buildIndex;
            }
            loaded.Add(op.buildIndex);
            int first = components.Count;
            building = true;
            loadingScene = op.buildIndex;
            try
            {
                builders[op.buildIndex]();
            }
            finally
            {
                building = false;
                loadingScene = -1;
            }
            Awaken(components.Skip(first).ToList());
            op.Done();
        }

        static void Destroy(int buildIndex)
        {
            loaded.Remove(buildIndex);
            foreach (GameObject g in objects.Where(g => g.scene == buildIndex).ToList())
            {
                // Objects of an unloaded scene are only marked destroyed and dropped; unlike
                // Unity, no OnDisable or OnDestroy is sent to their scripts.
                g.destroyed = true;
                objects.Remove(g);
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                    components.Remove(c);
                }
            }
            invokes.RemoveAll(i => i.target.destroyed);
            coroutines.RemoveAll(co => co.owner.destroyed);
        }

        internal static void Created(GameObject g)
        {
            g.scene = loadingScene >= 0 ? loadingScene : activeScene;
            objects.Add(g);
        }

        internal static void Added(Component c)
        {
            components.Add(c);
            if (!building && c.gameObject.activeInHierarchy)
            {
                Awaken(new List<Component> { c });
            }
        }

        internal static void Activated(GameObject g)
        {
            if (!building)
            {
                Awaken(g.Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList());
            }
        }

        internal static void Awaken(List<Component> list)
        {
            foreach (Component c in list)
            {
                if (c is Behaviour b && !c.destroyed && c.gameObject.activeInHierarchy)
                {
                    if (!c.awoken)
                    {
                        c.awoken = true;
                        Call(c, "Awake");
                    }
                    if (b.enabled)
                    {
                        Call(c, "OnEnable");
                    }
                }
            }
        }

        /// <summary>Calls a script's method by name, as Unity sends its messages; an exception is logged and the game goes on.</summary>
        internal static void Call(Component target, string method)
        {
            MethodInfo m = Find(target.GetType(), method);
            if (m != null)
            {
                Run(() => m.Invoke(target, null));
            }
        }

        internal static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                Debug.LogException(e);
            }
        }

        static MethodInfo Find(Type type, string name, params Type[] parameters)
        {
            string key = name + parameters.Length;
            if (!methods.TryGetValue((type, key), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                }
                methods[(type, key)] = m;
            }
            return m;
        }

        /// <summary>The fields Unity's serializer keeps: public or [SerializeField], not [NonSerialized], not static.</summary>
        public static IEnumerable<FieldInfo> Fields(Type type)
        {
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                // Unlike Unity, the field's type is not checked, so a public Dictionary or a class
                // without [Serializable] is kept here, while Unity's serializer skips it.
                list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly));
            }
            return list;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Engine.FrameTime;
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public enum LogType
    {
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log(message == null ? "Null" : message.ToString(), LogType.Log);
        }

        public static void LogException(Exception exception)
        {
            string where = exception.TargetSite == null ? "" : " (at " + exception.TargetSite.DeclaringType?.Name + "." + exception.TargetSite.Name + ")";
            Application.Log(exception.GetType().Name + ": " + exception.Message + where, LogType.Exception);
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        LinuxPlayer = 13
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Each Debug.Log line; without a listener the line is written to the console.</summary>
        public static event LogCallback logMessageReceived;

        public static event Action quitting;

        public static RuntimePlatform platform
        {
            get
            {
                // This never returns IPhonePlayer, which Unity reports on iOS; only the three
                // desktop values come from the host system.
                return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
                    : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            // Unlike Unity's Quit, nothing here ends the process, so frames go on unless a
            // quitting listener stops them.
            quitting?.Invoke();
        }

        internal static void Log(string message, LogType type)
        {
            if (logMessageReceived != null)
            {
                // The stack trace passed is always empty, where Unity passes one, and Unity also
                // writes every line to its player log whether or not a listener is attached.
                logMessageReceived(message, "", type);
            }
            else
            {
                Console.WriteLine(message);
            }
        }
    }

    public class AsyncOperation
    {
        internal int buildIndex;
        internal LoadSceneMode mode;
        internal bool unload;
        internal int step;
        bool done;

        public bool allowSceneActivation { get; set; } = true;

        public bool isDone
        {
            get { return done; }
        }

        /// <summary>Rises by a tenth a frame; held at exactly 0.9f while activation is held, 1 when done.</summary>
        public float progress
        {
            get { return done ? 1f : step / 10f; }
        }

        internal void Done()
        {
            done = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Engine.Load(sceneBuildIndex, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            return Engine.Load(sceneBuildIndex, mode);
        }

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            return Engine.Unload(sceneBuildIndex);
        }
    }
}
