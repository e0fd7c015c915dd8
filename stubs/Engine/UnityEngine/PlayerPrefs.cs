// Stand-in for Unity's PlayerPrefs: string values kept in a text file (playerprefs.txt in
// Application.persistentDataPath), one "key=value" a line with \\, \n and \= escaped. The file is read on
// first use and written on every change and on Save().
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly object sync = new object();
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, string>();
            if (!File.Exists(Settings.PlayerPrefsFile)) return values;
            foreach (var line in File.ReadAllLines(Settings.PlayerPrefsFile, Encoding.UTF8))
            {
                int eq = FindSeparator(line);
                if (eq > 0) values[Unescape(line.Substring(0, eq))] = Unescape(line.Substring(eq + 1));
            }
            return values;
        }

        public static string GetString(string key)
        {
            lock (sync)
            {
                string v;
                return Values().TryGetValue(key, out v) ? v : "";
            }
        }

        public static void SetString(string key, string value)
        {
            lock (sync)
            {
                // Each change rewrites the whole file at once, whereas Unity keeps changes in
                // memory until Save is called or the application quits.
                Values()[key] = value ?? "";
                Write();
            }
        }

        public static bool HasKey(string key)
        {
            lock (sync) return Values().ContainsKey(key);
        }

        public static void Save()
        {
            lock (sync) Write();
        }

        static void Write()
        {
            var sb = new StringBuilder();
            foreach (var kv in Values()) sb.Append(Escape(kv.Key)).Append('=').Append(Escape(kv.Value)).Append('\n');
            Directory.CreateDirectory(Path.GetDirectoryName(Settings.PlayerPrefsFile));
            File.WriteAllText(Settings.PlayerPrefsFile, sb.ToString(), new UTF8Encoding(false));
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\="); }

        static int FindSeparator(string line)
        {
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '\\') i++;
                else if (line[i] == '=') return i;
            }
            return -1;
        }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
