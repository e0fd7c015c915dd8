// Stand-in for Unity's WWW: fetches a URL on a background thread. http(s):// goes through
// System.Net.WebClient; "file://" URLs and plain paths are read from disk. A coroutine that
// yields a WWW goes on in the next frame, once it is done. Reading bytes/text/texture/assetBundle
// before it is done waits for it. error is null on success.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public sealed class WWW
    {
        readonly string address;
        readonly ManualResetEvent finished = new ManualResetEvent(false);
        byte[] data;
        string failure;
        AssetBundle bundle;

        public WWW(string url)
        {
            address = url;
            var thread = new Thread(Fetch) { IsBackground = true, Name = "WWW " + url };
            thread.Start();
        }

        // There is no cache: this is a plain download.
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        // For a coroutine that yields it: waits (at most 30 s) for the fetch.
        internal bool WaitDone() { return finished.WaitOne(30000); }

        public string error { get { finished.WaitOne(); return failure; } }

        public byte[] bytes { get { finished.WaitOne(); return data ?? new byte[0]; } }

        public string text
        {
            get
            {
                var b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (error != null) return null;
                lock (finished) return bundle ?? (bundle = new AssetBundle(address));
            }
        }

        void Fetch()
        {
            try
            {
                if (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                    address.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    using (var client = new WebClient()) data = client.DownloadData(address);
                }
                else
                {
                    string path = LocalPath(address);
                    if (!File.Exists(path)) failure = "Couldn't open file " + path;
                    else data = File.ReadAllBytes(path);
                }
            }
            catch (WebException e)
            {
                var response = e.Response as HttpWebResponse;
                failure = response != null ? (int)response.StatusCode + " " + response.StatusDescription : e.Message;
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            finished.Set();
        }

        // "file:///a/b", "file:////a/b" (the scripts add "file:///" before an absolute path) and "/a/b".
        static string LocalPath(string url)
        {
            string path = url;
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = Uri.UnescapeDataString(path.Substring(7));
            while (path.StartsWith("//")) path = path.Substring(1);
            if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);   // "/C:/..."
            return path;
        }
    }
}
