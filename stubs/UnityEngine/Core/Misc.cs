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

    public static class Application
    {
        public static bool quitRequested;
        private static string s_persistent;

        /// <summary>
        /// version and productName are fixed strings here, while Unity reads both from the
        /// project's player settings.
        /// </summary>
        public static string version
        {
            get { return "1.0"; }
        }

        public static string productName
        {
            get { return "Dragon Merge"; }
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

        public static NetworkReachability internetReachability
        {
            get
            {
                return Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1"
                    ? NetworkReachability.NotReachable
                    : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        /// <summary>
        /// Quit only raises quitRequested for the host to act on, while Unity shuts the player
        /// down.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// width and height are fixed at 720 by 1280 here, while Unity reports the real screen or
        /// window size.
        /// </summary>
        public static int width
        {
            get { return 720; }
        }

        public static int height
        {
            get { return 1280; }
        }

        public static int sleepTimeout { get; set; }
    }

    public static class Debug
    {
        /// <summary>
        /// Always false here, while Unity returns true in the editor and in development builds.
        /// </summary>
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

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: ", exception);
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

        internal void SetProgress(float p)
        {
            m_progress = p;
        }

        internal void Complete()
        {
            m_progress = 1f;
            m_isDone = true;
        }
    }

    public static class Input
    {
        private static HashSet<KeyCode> s_pending = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        private static bool s_touching;

        // Host hook: GetKeyDown(k) is true during the next frame only.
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
            s_down = s_pending;
            s_pending = new HashSet<KeyCode>();
        }

        public static int touchCount
        {
            get { return s_touching ? 1 : 0; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_down.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_touching;
        }
    }

    public enum KeyCode
    {
        Escape = 27,
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<int, Action> s_builders = new Dictionary<int, Action>();
        private static readonly List<KeyValuePair<int, AsyncOperation>> s_pending = new List<KeyValuePair<int, AsyncOperation>>();
        private static bool s_building;

        // Host hook: the builder that creates a build-index scene's root objects.
        public static void RegisterBuilder(int buildIndex, Action build)
        {
            s_builders[buildIndex] = build;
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
