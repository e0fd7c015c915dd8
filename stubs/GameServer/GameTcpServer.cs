// Stand-in for the game's server (not a rebuild of it). Speaks the client's framing on
// 127.0.0.1 only and answers every request once, with its message id:
//   event 50 (logic)     → pushes the beans data.txt lists for that logic (msgId -1), then
//                          replies "key=<f_page>&result=success" plus the logic's reply fields;
//   event 1 (bean read)  → replies with the matching beans of data.txt, or count 0.
// The only state kept is the set of "newuser" uids that have registered since the start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServerStandIn
{
    public class GameTcpServer
    {
        private const int EventBean = 1;
        private const int EventLogic = 50;
        private const short PushId = -1;

        private readonly int port;
        private readonly DataStore store;
        private readonly HashSet<string> registered = new HashSet<string>();
        private int connCount;

        public GameTcpServer(int port, DataStore store)
        {
            this.port = port;
            this.store = store;
        }

        public void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log.Line("game server listening on 127.0.0.1:" + port);
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    int id = Interlocked.Increment(ref connCount);
                    Thread ct = new Thread(() => Serve(client, "c" + id)) { IsBackground = true };
                    ct.Start();
                }
            }) { IsBackground = true };
            t.Start();
        }

        private void Serve(TcpClient client, string conn)
        {
            Log.Line(conn + " connected from " + client.Client.RemoteEndPoint);
            try
            {
                client.NoDelay = true;
                using (NetworkStream s = client.GetStream())
                {
                    byte[] body;
                    while ((body = Framing.ReadPacket(s)) != null)
                        Handle(s, conn, body);
                }
                Log.Line(conn + " closed by the client");
            }
            catch (Exception e)
            {
                Log.Line(conn + " ended: " + e.GetType().Name + ": " + e.Message);
            }
            finally
            {
                client.Close();
            }
        }

        private void Handle(Stream s, string conn, byte[] body)
        {
            BodyReader r = new BodyReader(body);
            short id = 0;
            bool haveId = false;
            try
            {
                id = r.ReadInt16();
                haveId = true;
                int ev = r.ReadByte();
                if (ev == EventLogic)
                {
                    r.ReadInt32(); // reserved
                    HandleLogic(s, conn, id, r.ReadString());
                }
                else if (ev == EventBean)
                {
                    r.ReadInt32(); // reserved
                    int n = r.ReadByte();
                    List<string> keys = new List<string>();
                    for (int i = 0; i < n; i++)
                        keys.AddRange(r.ReadString().Split(new[] { "&amp;" }, StringSplitOptions.RemoveEmptyEntries));
                    HandleRead(s, conn, id, keys);
                }
                else
                {
                    Log.Line(conn + " in  " + id + " event " + ev + " (unknown), " + body.Length + " bytes");
                    Send(s, conn, id, BeanBody(id, new List<Bean>()), "beans (none)");
                }
            }
            catch (InvalidDataException e)
            {
                Log.Line(conn + " in  malformed body (" + body.Length + " bytes): " + e.Message);
                if (haveId) Send(s, conn, id, BeanBody(id, new List<Bean>()), "beans (none)");
            }
        }

        // ---------------------------------------------------------------- logic requests (event 50)

        private void HandleLogic(Stream s, string conn, short id, string link)
        {
            Log.Line(conn + " in  " + id + " logic " + link);
            Dictionary<string, string> para = new Dictionary<string, string>();
            foreach (string seg in link.Split('&'))
            {
                if (seg.Length == 0) continue;
                int eq = seg.IndexOf('=');
                string k = eq < 0 ? seg : seg.Substring(0, eq);
                para[k] = eq < 0 ? string.Empty : seg.Substring(eq + 1);
            }
            string logicName = Get(para, "f_page");
            string user = Get(para, "uid");
            if (user.Length == 0) user = Get(para, "sUID");

            GameData data = store.Get();
            LogicDef def;
            data.Logics.TryGetValue(logicName, out def);
            bool isNew;
            lock (registered)
            {
                if (def != null && def.Registers && user.Length > 0 && registered.Add(user))
                    Log.Line(conn + " user " + user + " is registered now");
                isNew = user.Length > 0 && data.NewUsers.Contains(user) && !registered.Contains(user);
            }
            Func<string, string> lookup = name =>
            {
                if (name == "sUID") return user;
                if (name == "port") return port.ToString();
                if (name == "resport") return Environment.GetEnvironmentVariable("RES_SERVER_PORT") ?? "9001";
                string v;
                return para.TryGetValue(name, out v) ? v : null;
            };

            bool found = false;
            if (def != null)
            {
                List<Bean> beans = new List<Bean>();
                foreach (BeanDef b in def.Beans)
                    if (!(b.IfRegistered && isNew) && (b.IfName == null || lookup(b.IfName) == b.IfValue)) beans.Add(Bean.From(b, lookup));
                found = def.Beans.Exists(b => b.IfName != null && lookup(b.IfName) == b.IfValue);
                SendBeans(s, conn, PushId, beans, false);
            }

            // key first, then result, then the logic's fields in file order
            List<KeyValuePair<string, string>> reply = new List<KeyValuePair<string, string>>();
            reply.Add(new KeyValuePair<string, string>("key", logicName));
            reply.Add(new KeyValuePair<string, string>("result", "success"));
            if (def != null)
            {
                foreach (KeyValuePair<string, string> kv in def.Reply) SetField(reply, kv, lookup);
                if (isNew)
                    foreach (KeyValuePair<string, string> kv in def.NewUserReply) SetField(reply, kv, lookup);
                if (!found)
                    foreach (KeyValuePair<string, string> kv in def.NotFoundReply) SetField(reply, kv, lookup);
            }
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in reply)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(kv.Key).Append('=').Append(kv.Value);
            }
            string text = sb.ToString();
            byte[] body = new BodyWriter().Int16(id).Byte(EventLogic).String(text).ToArray();
            Send(s, conn, id, body, text);
        }

        /// <summary>Adds or replaces a reply field; '&' and '=' are dropped from values (the client splits on them).</summary>
        private static void SetField(List<KeyValuePair<string, string>> reply, KeyValuePair<string, string> kv, Func<string, string> lookup)
        {
            if (kv.Key == "key") return;
            string v = GameData.Subst(kv.Value, lookup).Replace("&", "").Replace("=", "");
            for (int i = 0; i < reply.Count; i++)
            {
                if (reply[i].Key == kv.Key)
                {
                    reply[i] = new KeyValuePair<string, string>(kv.Key, v);
                    return;
                }
            }
            reply.Add(new KeyValuePair<string, string>(kv.Key, v));
        }

        // ---------------------------------------------------------------- bean reads (event 1)

        private void HandleRead(Stream s, string conn, short id, List<string> keys)
        {
            Log.Line(conn + " in  " + id + " read " + string.Join(" ", keys.ToArray()));
            GameData data = store.Get();
            List<Bean> found = new List<Bean>();
            foreach (string full in keys)
            {
                int comma = full.IndexOf(',');
                if (comma < 0) continue;
                string cls = full.Substring(0, comma);
                string key = full.Substring(comma + 1);
                bool isNew;
                lock (registered) isNew = data.NewUsers.Contains(key) && !registered.Contains(key);
                Func<string, string> lookup = name => name == "sUID" ? key : name == "port" ? port.ToString() : null;
                foreach (BeanDef b in data.AllBeans())
                {
                    if (b.Class != cls || b.Del || (b.IfRegistered && isNew)) continue;
                    if (GameData.Subst(b.Key, lookup) != key) continue;
                    found.Add(Bean.From(b, lookup));
                    break;
                }
            }
            SendBeans(s, conn, id, found, true);
        }

        // ---------------------------------------------------------------- bean packets

        /// <summary>
        /// Sends beans in as few packets as the client allows: a class map may appear once per
        /// packet, so beans of one class with other fields go into the next packet. With
        /// lastHasId the last packet carries id (and is sent even when empty); the others are pushes.
        /// </summary>
        private void SendBeans(Stream s, string conn, short id, List<Bean> beans, bool lastHasId)
        {
            List<List<Bean>> groups = new List<List<Bean>>();
            List<Bean> cur = new List<Bean>();
            Dictionary<string, string> sig = new Dictionary<string, string>();
            foreach (Bean b in beans)
            {
                string have;
                if (sig.TryGetValue(b.Class, out have) && have != b.Signature)
                {
                    groups.Add(cur);
                    cur = new List<Bean>();
                    sig.Clear();
                }
                sig[b.Class] = b.Signature;
                cur.Add(b);
            }
            if (cur.Count > 0 || (lastHasId && groups.Count == 0)) groups.Add(cur);
            for (int i = 0; i < groups.Count; i++)
            {
                short pid = lastHasId && i == groups.Count - 1 ? id : PushId;
                List<string> names = new List<string>();
                foreach (Bean b in groups[i]) names.Add((b.Del ? "del " : "") + b.Class + " " + b.Key);
                Send(s, conn, pid, BeanBody(pid, groups[i]), "beans " + (names.Count == 0 ? "(none)" : string.Join(", ", names.ToArray())));
            }
        }

        /// <summary>[msgId][1][int32 seq][int16 count] then ClassMap/Data entries; count counts both.</summary>
        private static byte[] BeanBody(short id, List<Bean> beans)
        {
            BodyWriter entries = new BodyWriter();
            HashSet<string> mapped = new HashSet<string>();
            int count = 0;
            foreach (Bean b in beans)
            {
                if (mapped.Add(b.Class))
                {
                    entries.String("ClassMap").String(b.Class).Int16((short)b.Fields.Count);
                    foreach (BeanField f in b.Fields)
                        entries.String(f.IsInt ? "int_type" : "string_type").String(f.Name);
                    count++;
                }
                entries.String("Data").String(b.Del ? "del" : "add").String(b.Class).String(b.Key);
                foreach (BeanField f in b.Fields)
                {
                    if (f.IsInt) entries.Int32(b.IntValue(f));
                    else entries.String(f.Value);
                }
                count++;
            }
            byte[] e = entries.ToArray();
            BodyWriter w = new BodyWriter().Int16(id).Byte(EventBean).Int32(0).Int16((short)count);
            byte[] head = w.ToArray();
            byte[] all = new byte[head.Length + e.Length];
            Array.Copy(head, all, head.Length);
            Array.Copy(e, 0, all, head.Length, e.Length);
            return all;
        }

        private static void Send(Stream s, string conn, short id, byte[] body, string what)
        {
            Framing.WritePacket(s, body);
            Log.Line(conn + " out " + id + " " + what);
        }

        private static string Get(Dictionary<string, string> d, string k)
        {
            string v;
            return d.TryGetValue(k, out v) ? v : string.Empty;
        }

        /// <summary>A bean of data.txt with its placeholders filled in for one request.</summary>
        private class Bean
        {
            public string Class, Key, Signature;
            public bool Del;
            public List<BeanField> Fields = new List<BeanField>();

            public static Bean From(BeanDef d, Func<string, string> lookup)
            {
                Bean b = new Bean { Class = d.Class, Key = GameData.Subst(d.Key, lookup), Del = d.Del };
                StringBuilder sig = new StringBuilder();
                foreach (BeanField f in d.Fields)
                {
                    b.Fields.Add(new BeanField { IsInt = f.IsInt, Name = f.Name, Value = GameData.Subst(f.Value, lookup) });
                    sig.Append(f.IsInt ? "i:" : "s:").Append(f.Name).Append(';');
                }
                b.Signature = sig.ToString();
                return b;
            }

            public int IntValue(BeanField f)
            {
                int v;
                if (int.TryParse(f.Value.Trim(), out v)) return v;
                Log.Line("warning: " + Class + " " + Key + " int field " + f.Name + " is '" + f.Value + "', sent as 0");
                return 0;
            }
        }
    }

    /// <summary>Holds the data read at start-up.</summary>
    public class DataStore
    {
        private readonly GameData data;

        public DataStore(string path)
        {
            data = GameData.Load(path);
        }

        public GameData Get()
        {
            return data;
        }
    }

    public static class Log
    {
        private static readonly object Gate = new object();

        public static void Line(string s)
        {
            lock (Gate) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s);
        }
    }
}
