// Stand-in for UnityEngine's PlayerPrefs: a key -> int/float/string store kept in a text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static readonly object gate = new object();

        // PLAYERPREFS_PATH when set, else playerprefs.txt in the current directory.
        static string FilePath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
                return string.IsNullOrEmpty(p) ? "playerprefs.txt" : p;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        /// <summary>
        /// Nothing reaches the file except through this method, whereas Unity also writes the
        /// values out when the application quits.
        /// </summary>
        public static void Save()
        {
            lock (gate)
            {
                var keys = new List<string>(Values.Keys);
                keys.Sort(StringComparer.Ordinal);
                var sb = new StringBuilder();
                foreach (string key in keys)
                {
                    object v = values[key];
                    string type, text;
                    if (v is int i) { type = "i"; text = i.ToString(CultureInfo.InvariantCulture); }
                    else if (v is float f) { type = "f"; text = f.ToString("R", CultureInfo.InvariantCulture); }
                    else { type = "s"; text = Escape((string)v); }
                    sb.Append(type).Append('\t').Append(Escape(key)).Append('\t').Append(text).Append('\n');
                }
                File.WriteAllText(FilePath, sb.ToString());
            }
        }

        // Drops what is in memory: the file is read again at next access.
        public static void Reload()
        {
            lock (gate) values = null;
        }

        // A stored value of another type counts as missing, as in Unity.
        static T Get<T>(string key, T defaultValue)
        {
            lock (gate) return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }

        static void Set(string key, object value)
        {
            lock (gate) Values[key] = value;
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) values = Load(FilePath);
                return values;
            }
        }

        static Dictionary<string, object> Load(string path)
        {
            var d = new Dictionary<string, object>();
            if (!File.Exists(path)) return d;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]);
                switch (parts[0])
                {
                    case "i":
                        if (int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) d[key] = i;
                        break;
                    case "f":
                        if (float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) d[key] = f;
                        break;
                    case "s":
                        d[key] = Unescape(parts[2]);
                        break;
                }
            }
            return d;
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            var sb = new StringBuilder(s.Length);
            for (int k = 0; k < s.Length; k++)
            {
                char c = s[k];
                if (c != '\\' || k + 1 == s.Length) { sb.Append(c); continue; }
                char n = s[++k];
                sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
            }
            return sb.ToString();
        }
    }
}
