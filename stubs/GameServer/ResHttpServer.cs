// Stand-in for the game's resource server (not a rebuild of it). Serves GET /download/<file>
// on 127.0.0.1 only: files of the res folder (myjsontest.txt, newmyjsontest.txt, bundles), and
// xiake.db from the built database. Anything else is 404.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServerStandIn
{
    public class ResHttpServer
    {
        private const string Prefix = "/download/";
        private readonly int port;
        private readonly string resDir;
        private readonly string dbPath;

        public ResHttpServer(int port, string resDir, string dbPath)
        {
            this.port = port;
            this.resDir = Path.GetFullPath(resDir);
            this.dbPath = dbPath;
        }

        public void Start()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Log.Line("resource server listening on http://127.0.0.1:" + port + Prefix + " (files from " + resDir + ", xiake.db from " + dbPath + ")");
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
                }
            }) { IsBackground = true };
            t.Start();
        }

        private void Serve(HttpListenerContext ctx)
        {
            HttpListenerResponse res = ctx.Response;
            string path = ctx.Request.Url.AbsolutePath;
            try
            {
                string file = Resolve(Uri.UnescapeDataString(path));
                if (ctx.Request.HttpMethod != "GET" || file == null || !File.Exists(file))
                {
                    res.StatusCode = 404;
                    res.Close();
                    Log.Line("http " + ctx.Request.HttpMethod + " " + path + " -> 404");
                    return;
                }
                byte[] bytes = File.ReadAllBytes(file);
                res.StatusCode = 200;
                res.ContentType = file.EndsWith(".txt") ? "text/plain; charset=utf-8" : "application/octet-stream";
                res.ContentLength64 = bytes.Length;
                res.OutputStream.Write(bytes, 0, bytes.Length);
                res.Close();
                Log.Line("http " + ctx.Request.HttpMethod + " " + path + " -> 200, " + bytes.Length + " bytes from " + file);
            }
            catch (Exception e)
            {
                Log.Line("http " + path + " failed: " + e.Message);
                try { res.Abort(); } catch (Exception) { }
            }
        }

        /// <summary>The file for a /download/ path, or null; never a file outside the res folder.</summary>
        private string Resolve(string path)
        {
            if (!path.StartsWith(Prefix)) return null;
            string rel = path.Substring(Prefix.Length).TrimStart('/');
            if (rel.Length == 0) return null;
            if (rel == "xiake.db" && File.Exists(dbPath)) return dbPath;
            string full = Path.GetFullPath(Path.Combine(resDir, rel));
            return full.StartsWith(resDir + Path.DirectorySeparatorChar) ? full : null;
        }
    }
}
