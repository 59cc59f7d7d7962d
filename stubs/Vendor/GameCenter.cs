// Stand-in for the GameCenter cross-promotion plug-in's Unity glue (GameCenter.Util, GameCenter.Video) used by the splash.
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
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

    /// <summary>Fetches a file to its save path: a local path or file:// url is copied, a loopback http url fetched.</summary>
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
            bool ok = false;
            try
            {
                Uri uri;
                bool absolute = Uri.TryCreate(url, UriKind.Absolute, out uri);
                string folder = Path.GetDirectoryName(Path.GetFullPath(task.savePath));
                if (absolute && (uri.Scheme == "http" || uri.Scheme == "https") && uri.IsLoopback)
                {
                    using (HttpClient client = new HttpClient())
                    {
                        client.Timeout = TimeSpan.FromSeconds(10);
                        byte[] data = client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
                        Directory.CreateDirectory(folder);
                        File.WriteAllBytes(task.savePath, data);
                        ok = true;
                    }
                }
                else if (url.Length > 0 && (!absolute || uri.IsFile))
                {
                    string source = absolute ? uri.LocalPath : url;
                    if (File.Exists(source))
                    {
                        Directory.CreateDirectory(folder);
                        File.Copy(source, task.savePath, true);
                        ok = true;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log("DownLoadManager: " + e.Message);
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
