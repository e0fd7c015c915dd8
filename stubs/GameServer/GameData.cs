// Stand-in for the game's server (not a rebuild of it): reads the small data file (data.txt)
// that says what the stand-in answers. The format is described at the top of data.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace GameServerStandIn
{
    public class BeanField
    {
        public bool IsInt;
        public string Name;
        public string Value;
    }

    public class BeanDef
    {
        public string Class;
        public string Key;
        public bool Del;
        public bool IfRegistered;
        public string IfName, IfValue;
        public List<BeanField> Fields = new List<BeanField>();
    }

    public class LogicDef
    {
        public string Name;
        public List<KeyValuePair<string, string>> Reply = new List<KeyValuePair<string, string>>();
        public List<KeyValuePair<string, string>> NewUserReply = new List<KeyValuePair<string, string>>();
        public List<KeyValuePair<string, string>> NotFoundReply = new List<KeyValuePair<string, string>>();
        public bool Registers;
        public List<BeanDef> Beans = new List<BeanDef>();
    }

    public class GameData
    {
        public Dictionary<string, LogicDef> Logics = new Dictionary<string, LogicDef>();
        public HashSet<string> NewUsers = new HashSet<string>();

        /// <summary>Every bean of the file, in file order.</summary>
        public IEnumerable<BeanDef> AllBeans()
        {
            foreach (LogicDef l in Logics.Values)
                foreach (BeanDef b in l.Beans) yield return b;
        }

        public static GameData Load(string path)
        {
            GameData d = new GameData();
            LogicDef logic = null;
            BeanDef bean = null;
            // data.txt, then the files of the folder data/ beside it, by name (a part of the data each).
            List<string> files = new List<string> { path };
            string more = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), "data");
            if (Directory.Exists(more))
            {
                string[] parts = Directory.GetFiles(more, "*.txt");
                Array.Sort(parts, StringComparer.Ordinal);
                files.AddRange(parts);
            }
            foreach (string file in files)
            {
                logic = null;
                bean = null;
                string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                for (int n = 0; n < lines.Length; n++)
                {
                    string line = lines[n].Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    int sp = line.IndexOf(' ');
                    string word = sp < 0 ? line : line.Substring(0, sp);
                    string rest = sp < 0 ? string.Empty : line.Substring(sp + 1).Trim();
                    string where = Path.GetFileName(file) + " line " + (n + 1) + ": ";
                    switch (word)
                    {
                        case "newuser":
                            d.NewUsers.Add(rest);
                            break;
                        case "logic":
                            if (rest.Length == 0) throw new FormatException(where + "logic needs a name");
                            if (!d.Logics.TryGetValue(rest, out logic))
                            {
                                logic = new LogicDef { Name = rest };
                                d.Logics.Add(rest, logic);
                            }
                            bean = null;
                            break;
                        case "reply":
                        case "newuser-reply":
                        case "notfound-reply":
                            if (logic == null) throw new FormatException(where + word + " outside a logic block");
                            (word == "reply" ? logic.Reply : word == "newuser-reply" ? logic.NewUserReply : logic.NotFoundReply).Add(Pair(rest, where));
                            break;
                        case "registers":
                            if (logic == null) throw new FormatException(where + "registers outside a logic block");
                            logic.Registers = true;
                            break;
                        case "bean":
                            if (logic == null) throw new FormatException(where + "bean outside a logic block");
                            string[] p = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (p.Length < 2) throw new FormatException(where + "bean needs a class and a key");
                            bean = new BeanDef { Class = p[0], Key = p[1] };
                            for (int i = 2; i < p.Length; i++)
                            {
                                if (p[i] == "del") bean.Del = true;
                                else if (p[i] == "ifregistered") bean.IfRegistered = true;
                                else if (p[i].IndexOf('=') > 0)
                                {
                                    string[] kv = p[i].Split(new[] { '=' }, 2);
                                    bean.IfName = kv[0];
                                    bean.IfValue = kv[1];
                                }
                                else throw new FormatException(where + "unknown bean option " + p[i]);
                            }
                            logic.Beans.Add(bean);
                            break;
                        case "int":
                        case "string":
                            if (bean == null) throw new FormatException(where + word + " outside a bean");
                            int sp2 = rest.IndexOf(' ');
                            string name = sp2 < 0 ? rest : rest.Substring(0, sp2);
                            string value = sp2 < 0 ? string.Empty : rest.Substring(sp2 + 1);
                            if (name.Length == 0) throw new FormatException(where + word + " needs a field name");
                            bean.Fields.Add(new BeanField { IsInt = word == "int", Name = name, Value = value });
                            break;
                        default:
                            throw new FormatException(where + "unknown line '" + word + "'");
                    }
                }
            }
            return d;
        }

        /// <summary>"k=v" → (k, v). The client splits replies on '&' and '=', so neither may be in them.</summary>
        private static KeyValuePair<string, string> Pair(string s, string where)
        {
            int eq = s.IndexOf('=');
            string k = eq < 0 ? s : s.Substring(0, eq);
            string v = eq < 0 ? string.Empty : s.Substring(eq + 1);
            if (k.Length == 0 || k.Contains("&") || v.Contains("&") || v.Contains("="))
                throw new FormatException(where + "reply field must be k=v without '&' or a second '=': " + s);
            return new KeyValuePair<string, string>(k, v);
        }

        private static readonly Regex Placeholder = new Regex(@"\{([A-Za-z_][A-Za-z0-9_]*)\}");

        /// <summary>Replaces {name} by lookup(name); names lookup doesn't know stay as they are.</summary>
        public static string Subst(string s, Func<string, string> lookup)
        {
            return Placeholder.Replace(s, m => lookup(m.Groups[1].Value) ?? m.Value);
        }
    }
}
