// A plain stand-in for the engine, written from the game's calls: input, time, animation, scenes, application, log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        LeftShift = 304, Mouse0 = 323
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }

        internal static void Press(KeyCode key) { if (held.Add(key)) nextDown.Add(key); }
        internal static void Release(KeyCode key) { if (held.Remove(key)) nextUp.Add(key); }
        internal static void NewFrame() { down = nextDown; up = nextUp; nextDown = new HashSet<KeyCode>(); nextUp = new HashSet<KeyCode>(); }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); nextDown.Clear(); nextUp.Clear(); mousePosition = Vector3.zero; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        static KeyCode[] Keys(string buttonName) => buttonName switch
        {
            "Jump" => new[] { KeyCode.Space },
            "Horizontal" => new[] { KeyCode.A, KeyCode.D, KeyCode.LeftArrow, KeyCode.RightArrow },
            "Vertical" => new[] { KeyCode.S, KeyCode.W, KeyCode.DownArrow, KeyCode.UpArrow },
            _ => throw new ArgumentException("Input Button " + buttonName + " is not setup."),
        };
        public static bool GetButton(string buttonName) => Keys(buttonName).Any(GetKey);
        public static bool GetButtonDown(string buttonName) => Keys(buttonName).Any(GetKeyDown);
        public static bool GetButtonUp(string buttonName) => Keys(buttonName).Any(GetKeyUp);
        public static float GetAxisRaw(string axisName)
        {
            KeyCode[] k = Keys(axisName);
            return (GetKey(k[1]) || GetKey(k[3]) ? 1f : 0f) - (GetKey(k[0]) || GetKey(k[2]) ? 1f : 0f);
        }
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        /// <summary>
        /// Outside fixed steps a frame always lasts 0.02 s times timeScale, where Unity measures
        /// the real time between frames.
        /// </summary>
        public static float deltaTime => Engine.inFixed ? fixedDeltaTime : 0.02f * Engine.timeScale;
        /// <summary>
        /// Fixed at 0.02 and read-only here; Unity lets the game set it.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogWarning(object message) => Console.WriteLine(message ?? "Null");
        public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message
            + (exception.TargetSite != null ? " (in " + exception.TargetSite.DeclaringType?.Name + "." + exception.TargetSite.Name + ")" : ""));
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Drawing calls do nothing here; Unity draws them as gizmos in the editor.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (go.CompareTag("MainCamera") && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly HashSet<string> triggers = new HashSet<string>();
        [SerializeField] internal List<(string parameter, string message, float delay)> events = new List<(string, string, float)>();

        void Fire(string parameter)
        {
            foreach (var e in events)
                if (e.parameter == parameter) Engine.animationEvents.Add((this, parameter, e.message, Engine.time + e.delay));
        }
        /// <summary>
        /// Any parameter name is stored, whereas Unity warns when the controller has no such
        /// parameter.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            bools[name] = value;
            if (value && !was) Fire(name);
            if (!value && was) Engine.animationEvents.RemoveAll(e => e.animator == this && e.parameter == name); // the animation ended before its event
        }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) ? v : triggers.Contains(name);
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
        /// <summary>
        /// A trigger stays set until ResetTrigger, since nothing here consumes it the way Unity's
        /// transitions do.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); Fire(name); }
        public void ResetTrigger(string name) => triggers.Remove(name);
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting; Unity also closes the player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Screen
    {
        static readonly Resolution[] modes =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
        };
        /// <summary>
        /// A fixed list of three modes, unlike Unity, which reports the display's own modes.
        /// </summary>
        public static Resolution[] resolutions => (Resolution[])modes.Clone();
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        /// <summary>
        /// Takes effect at once here; Unity applies the switch when the current frame finishes.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
        internal static void Reset() => SetResolution(1920, 1080, true);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteKey(string key) => ints.Remove(key);
        /// <summary>
        /// Values live only in memory and Save does nothing, where Unity writes them to persistent
        /// storage.
        /// </summary>
        public static void Save() { }
        internal static void Clear() => ints.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
        public static void LoadScene(string sceneName)
        {
            int i = Engine.scenes.FindIndex(s => s.name == sceneName);
            if (i < 0) Debug.Log("Scene '" + sceneName + "' couldn't be loaded: not registered");
            else Engine.LoadScene(i);
        }
        public static Scene GetActiveScene() => new Scene
        {
            buildIndex = Engine.activeScene,
            name = Engine.activeScene >= 0 ? Engine.scenes[Engine.activeScene].name : "",
        };
        /// <summary>
        /// Ignores the scene argument and only clears the keep flag on the root; Unity moves the
        /// object into the given scene.
        /// </summary>
        public static void MoveGameObjectToScene(GameObject go, Scene scene) => go.transform.root.gameObject.keep = false;
    }
}
