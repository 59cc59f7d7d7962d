// Stand-in for UnityEngine's Application, Screen, Debug, Input, AsyncOperation and SceneManager (engine host; not rebuilt).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
    }

    public enum SystemLanguage
    {
        English = 10,
        Unknown = 43,
    }

    public static class Application
    {
        public static bool quitRequested;
        private static string s_persistent;

        public static string version
        {
            get { return "1.0"; }
        }

        public static string productName
        {
            get { return "Dragon Merge"; }
        }

        public static string companyName
        {
            get { return "Stand-in"; }
        }

        public static string identifier
        {
            get { return "com.standin.dragonmerge"; }
        }

        public static string unityVersion
        {
            get { return "5.6.0f3"; }
        }

        public static string persistentDataPath
        {
            get
            {
                if (s_persistent == null)
                {
                    string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
                    if (string.IsNullOrEmpty(dir))
                    {
                        dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dragon-merge");
                    }
                    Directory.CreateDirectory(dir);
                    s_persistent = Path.GetFullPath(dir);
                }
                return s_persistent;
            }
        }

        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        public static string temporaryCachePath
        {
            get { return Path.GetTempPath(); }
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                return Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1"
                    ? NetworkReachability.NotReachable
                    : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isMobilePlatform
        {
            get { return true; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isFocused
        {
            get { return true; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        public static int targetFrameRate { get; set; }

        public static bool runInBackground { get; set; }

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void Quit(int exitCode)
        {
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
    }

    public static class Screen
    {
        public static int width
        {
            get { return 720; }
        }

        public static int height
        {
            get { return 1280; }
        }

        public static float dpi
        {
            get { return 320f; }
        }

        public static int sleepTimeout { get; set; }

        public static ScreenOrientation orientation { get; set; }

        public static bool fullScreen { get; set; }

        public static Rect safeArea
        {
            get { return new Rect(0f, 0f, width, height); }
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild
        {
            get { return false; }
        }

        private static void Write(string kind, object message)
        {
            Console.Error.WriteLine(kind + (message == null ? "Null" : message.ToString()));
        }

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void Log(object message, Object context)
        {
            Write("", message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write("", string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogWarning(object message, Object context)
        {
            Write("Warning: ", message);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Write("Warning: ", string.Format(format, args));
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogError(object message, Object context)
        {
            Write("Error: ", message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write("Error: ", string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: ", exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            Write("Exception: ", exception);
        }

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                Write("Assertion failed", "");
            }
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                Write("Assertion failed: ", message);
            }
        }

        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        public static void Break()
        {
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        private bool m_isDone;
        private float m_progress;

        public virtual bool isDone
        {
            get { return m_isDone; }
        }

        public virtual float progress
        {
            get { return m_progress; }
        }

        public bool allowSceneActivation { get; set; } = true;

        public int priority { get; set; }

        public event Action<AsyncOperation> completed;

        internal void SetProgress(float p)
        {
            m_progress = p;
        }

        internal void Complete()
        {
            m_progress = 1f;
            m_isDone = true;
            if (completed != null)
            {
                completed(this);
            }
        }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        private static HashSet<KeyCode> s_pending = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        private static bool s_touching;
        private static bool s_touchingLastFrame;
        private static bool s_touchDown;
        private static bool s_touchUp;

        // Host hook: GetKeyDown(k) (and GetKey(k)) is true during the next frame only; GetKeyUp(k) the frame after.
        public static void PressKey(KeyCode k)
        {
            s_pending.Add(k);
        }

        // Host hook: a finger on the screen (touchCount 1, GetMouseButton(0)).
        public static void SetTouching(bool touching)
        {
            s_touching = touching;
        }

        internal static void BeginFrame()
        {
            s_up = s_down;
            s_down = s_pending;
            s_pending = new HashSet<KeyCode>();
            s_touchDown = s_touching && !s_touchingLastFrame;
            s_touchUp = !s_touching && s_touchingLastFrame;
            s_touchingLastFrame = s_touching;
        }

        internal static void EndFrame()
        {
        }

        public static bool multiTouchEnabled { get; set; }

        public static bool simulateMouseWithTouches { get; set; }

        public static Vector3 mousePosition { get; set; }

        public static Vector2 mouseScrollDelta
        {
            get { return Vector2.zero; }
        }

        public static int touchCount
        {
            get { return s_touching ? 1 : 0; }
        }

        public static Touch[] touches
        {
            get { return s_touching ? new Touch[] { GetTouch(0) } : new Touch[0]; }
        }

        public static bool anyKey
        {
            get { return s_down.Count > 0 || s_touching; }
        }

        public static bool anyKeyDown
        {
            get { return s_down.Count > 0 || s_touchDown; }
        }

        public static Touch GetTouch(int index)
        {
            Touch t = new Touch();
            t.position = mousePosition;
            t.phase = s_touchDown ? TouchPhase.Began : s_touchUp ? TouchPhase.Ended : TouchPhase.Stationary;
            t.tapCount = 1;
            return t;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_down.Contains(key) || (IsMouse0(key) && s_touchDown);
        }

        public static bool GetKey(KeyCode key)
        {
            return s_down.Contains(key) || (IsMouse0(key) && s_touching);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_up.Contains(key) || (IsMouse0(key) && s_touchUp);
        }

        public static bool GetKeyDown(string name)
        {
            KeyCode k;
            return TryKey(name, out k) && GetKeyDown(k);
        }

        public static bool GetKey(string name)
        {
            KeyCode k;
            return TryKey(name, out k) && GetKey(k);
        }

        public static bool GetKeyUp(string name)
        {
            KeyCode k;
            return TryKey(name, out k) && GetKeyUp(k);
        }

        private static bool TryKey(string name, out KeyCode k)
        {
            if (name == "escape")
            {
                k = KeyCode.Escape;
                return true;
            }
            return Enum.TryParse(name, true, out k);
        }

        private static bool IsMouse0(KeyCode key)
        {
            return key == KeyCode.Mouse0;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_touching;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_touchDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_touchUp;
        }

        public static float GetAxis(string axisName)
        {
            return 0f;
        }

        public static float GetAxisRaw(string axisName)
        {
            return 0f;
        }

        public static bool GetButton(string buttonName)
        {
            return false;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return false;
        }

        public static bool GetButtonUp(string buttonName)
        {
            return false;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282,
        F2 = 283,
        F3 = 284,
        F4 = 285,
        F5 = 286,
        F6 = 287,
        F7 = 288,
        F8 = 289,
        F9 = 290,
        F10 = 291,
        F11 = 292,
        F12 = 293,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }

    public struct Scene
    {
        internal int m_index;

        public int buildIndex
        {
            get { return m_index; }
        }

        public string name
        {
            get { return "Scene" + m_index; }
        }

        public bool isLoaded
        {
            get { return true; }
        }

        public bool IsValid()
        {
            return m_index >= 0;
        }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<int, Action> s_builders = new Dictionary<int, Action>();
        private static readonly List<KeyValuePair<int, AsyncOperation>> s_pending = new List<KeyValuePair<int, AsyncOperation>>();
        private static int s_active = -1;
        private static bool s_building;

        public static int sceneCount
        {
            get { return 1; }
        }

        public static int sceneCountInBuildSettings
        {
            get { return s_builders.Count; }
        }

        // Host hook: the builder that creates a build-index scene's root objects.
        public static void RegisterBuilder(int buildIndex, Action build)
        {
            s_builders[buildIndex] = build;
        }

        public static Scene GetActiveScene()
        {
            Scene s = new Scene();
            s.m_index = s_active;
            return s;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (!s_builders.ContainsKey(sceneBuildIndex))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: no builder registered");
                return;
            }
            // Only the host's first load (outside any frame or build) is immediate; else it happens at a frame's end.
            if (!EngineLoop.s_inFrame && !s_building && s_pending.Count == 0)
            {
                Load(sceneBuildIndex);
                return;
            }
            s_pending.Add(new KeyValuePair<int, AsyncOperation>(sceneBuildIndex, null));
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            LoadScene(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(IndexOf(sceneName));
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            if (!s_builders.ContainsKey(sceneBuildIndex))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: no builder registered");
                return null;
            }
            s_pending.Add(new KeyValuePair<int, AsyncOperation>(sceneBuildIndex, op));
            return op;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            return LoadSceneAsync(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(IndexOf(sceneName));
        }

        private static int IndexOf(string sceneName)
        {
            int i;
            if (int.TryParse(sceneName.Replace("Scene", ""), out i))
            {
                return i;
            }
            return -1;
        }

        // End of frame: the first pending load runs; an async one first holds its progress at 0.9 until activation is allowed.
        internal static void RunPending()
        {
            if (s_pending.Count == 0)
            {
                return;
            }
            int index = s_pending[0].Key;
            AsyncOperation op = s_pending[0].Value;
            if (op != null && !op.allowSceneActivation)
            {
                op.SetProgress(Math.Min(0.9f, op.progress + 0.3f));
                return;
            }
            s_pending.RemoveAt(0);
            Load(index);
            if (op != null)
            {
                op.Complete();
            }
        }

        private static void Load(int index)
        {
            EngineLoop.DestroyScene();
            s_active = index;
            Time.LevelLoaded();
            s_building = true;
            try
            {
                s_builders[index]();
            }
            finally
            {
                s_building = false;
            }
        }
    }
}
