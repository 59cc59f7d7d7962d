// Stand-in for UnityEngine's PlayerPrefs (engine host; not rebuilt): typed values per key, saved to persistentDataPath/playerprefs.txt on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_values;
        private static List<string> s_order;

        private static string FilePath
        {
            // Unity keeps PlayerPrefs in a platform store such as the Windows registry or a plist
            // file, while this stub uses one tab-separated text file under persistentDataPath.
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
        }

        private static void EnsureLoaded()
        {
            if (s_values != null)
            {
                return;
            }
            s_values = new Dictionary<string, object>();
            s_order = new List<string>();
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = Unescape(parts[1]);
                string raw = Unescape(parts[2]);
                object value;
                switch (parts[0])
                {
                    case "int":
                        value = int.Parse(raw, CultureInfo.InvariantCulture);
                        break;
                    case "float":
                        value = float.Parse(raw, CultureInfo.InvariantCulture);
                        break;
                    default:
                        value = raw;
                        break;
                }
                Put(key, value);
            }
        }

        private static void Put(string key, object value)
        {
            if (!s_values.ContainsKey(key))
            {
                s_order.Add(key);
            }
            s_values[key] = value;
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each set, delete and clear rewrites the whole file through a .tmp file moved over it,
        /// whereas Unity writes to disk only on Save or when the application quits.
        /// </summary>
        private static void Write()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in s_order)
            {
                object v = s_values[key];
                string kind = v is int ? "int" : v is float ? "float" : "string";
                string raw = v is int ? ((int)v).ToString(CultureInfo.InvariantCulture)
                    : v is float ? ((float)v).ToString("R", CultureInfo.InvariantCulture) : (string)v;
                sb.Append(kind).Append('\t').Append(Escape(key)).Append('\t').Append(Escape(raw)).Append('\n');
            }
            string tmp = FilePath + ".tmp";
            File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
            File.Move(tmp, FilePath, true);
        }

        private static void Set(string key, object value)
        {
            EnsureLoaded();
            Put(key, value);
            Write();
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            EnsureLoaded();
            object v;
            return s_values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            EnsureLoaded();
            object v;
            return s_values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            EnsureLoaded();
            object v;
            return s_values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            EnsureLoaded();
            return s_values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            EnsureLoaded();
            if (s_values.Remove(key))
            {
                s_order.Remove(key);
                Write();
            }
        }

        public static void DeleteAll()
        {
            EnsureLoaded();
            s_values.Clear();
            s_order.Clear();
            Write();
        }
    }
}
