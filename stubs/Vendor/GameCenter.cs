// Stand-in for the GameCenter cross-promotion plug-in's Unity glue (GameCenter.Util, GameCenter.Video) used by the splash.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace GameCenter.Util
{
    public static class GameCenterAndroidUtil
    {
        private const string InstallMarker = "first_install.marker";

        /// <summary>No other app is installed off-device.</summary>
        public static bool IsInstalled(string packageName)
        {
            return false;
        }

        /// <summary>The time a marker file under persistentDataPath was written; written on the first call.</summary>
        public static DateTime GetFirstInstallTime()
        {
            string path = Path.Combine(Application.persistentDataPath, InstallMarker);
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(path, DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
            return File.GetLastWriteTime(path);
        }

        public static void OpenUrl(string url)
        {
            Debug.Log("OpenUrl: " + url);
        }
    }

    public class DownloadTask
    {
        public readonly string savePath;
        public readonly string url;
        public readonly string check;
        public readonly Action<bool> callback;

        public DownloadTask(string savePath, string url, string check, Action<bool> callback = null)
        {
            this.savePath = savePath;
            this.url = url;
            this.check = check;
            this.callback = callback;
        }
    }

    /// <summary>Fetches a file to its save path as WWW does (a local path or file:// url, a loopback http url).</summary>
    public class DownLoadManager
    {
        private static DownLoadManager instance;

        public static DownLoadManager GetInstance()
        {
            return instance ?? (instance = new DownLoadManager());
        }

        public static bool FileExists(string fullPath, string check)
        {
            return File.Exists(fullPath);
        }

        public void DownLoadFile(DownloadTask task)
        {
            string url = task.url ?? "";
            LocalFetch.Reply reply = LocalFetch.Start(url).GetAwaiter().GetResult();
            bool ok = false;
            if (reply.error == null)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(task.savePath)));
                    File.WriteAllBytes(task.savePath, reply.bytes);
                    ok = true;
                }
                catch (Exception e)
                {
                    Debug.Log("DownLoadManager: " + e.Message);
                }
            }
            Debug.Log("DownLoadManager: " + (ok ? "saved " : "cannot fetch ") + url + " -> " + task.savePath);
            if (task.callback != null)
            {
                task.callback(ok);
            }
        }
    }

    public static class ClickHelper
    {
        public enum ParamType
        {
            Splash,
        }

        public static void LogEvent(string logId, object a, string ext, object b)
        {
            Debug.Log("ClickHelper.LogEvent " + logId + " " + ext);
        }

        /// <summary>Keeps the click time per package and placement in PlayerPrefs.</summary>
        public static void RecordClickTime(string packageName, ParamType type)
        {
            PlayerPrefs.SetString("gc_click_time_" + type + "_" + packageName, DateTime.Now.ToString(CultureInfo.InvariantCulture));
        }
    }
}

namespace GameCenter.Video
{
    public static class VideoManager
    {
        /// <summary>No promotional video exists off-device.</summary>
        public static object GetVideo()
        {
            return null;
        }
    }
}
