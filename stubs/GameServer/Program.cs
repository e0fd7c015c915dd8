// Stand-in for the game's server and its resource server: a plain stand-in that lets the
// client's code run, not a rebuild. A library: the Player starts both in its own process. Both
// listen on 127.0.0.1 only and never contact any other address.
//
// Settings (environment variables):
//   GAME_SERVER_PORT  TCP port of the game server (default 7001; the client casts it to short,
//                     so at most 32767)
//   RES_SERVER_PORT   HTTP port of the resource server (default 9001), paths /download/...
//   GAME_SERVER_DATA  the data file (default data.txt in this project's folder)
//   RES_SERVER_DIR    folder served under /download/ (default res/ beside the data file)
//   RES_SERVER_DB     file served as /download/xiake.db (default StreamingAssets/db/xiake.db
//                     of the repository; if absent, res/xiake.db)
using System;
using System.IO;

namespace GameServerStandIn
{
    public static class Program
    {
        /// <summary>Starts both servers in the background, as settings say; false when the data file can't be read.</summary>
        public static bool StartAll()
        {
            string projectDir = FindProjectDir();
            int gamePort = IntSetting("GAME_SERVER_PORT", 7001);
            int resPort = IntSetting("RES_SERVER_PORT", 9001);
            string dataPath = Setting("GAME_SERVER_DATA", Path.Combine(projectDir, "data.txt"));
            string resDir = Setting("RES_SERVER_DIR", Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataPath)), "res"));
            string dbPath = Setting("RES_SERVER_DB", Path.GetFullPath(Path.Combine(projectDir, "..", "..", "StreamingAssets", "db", "xiake.db")));

            if (gamePort > short.MaxValue)
                Log.Line("warning: GAME_SERVER_PORT " + gamePort + " is above 32767; the client casts the port to short");

            DataStore store;
            try
            {
                store = new DataStore(dataPath);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot read " + dataPath + ": " + e.Message);
                return false;
            }
            Log.Line("stand-in game server; data from " + dataPath);
            new GameTcpServer(gamePort, store).Start();
            new ResHttpServer(resPort, resDir, dbPath).Start();
            return true;
        }

        /// <summary>The folder holding GameServer.csproj, found upwards from the Player's exe as a
        /// sibling folder GameServer; else the exe's folder.</summary>
        private static string FindProjectDir()
        {
            string start = AppDomain.CurrentDomain.BaseDirectory;
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "GameServer", "GameServer.csproj"))) return Path.Combine(d.FullName, "GameServer");
            }
            return start;
        }

        private static string Setting(string name, string dflt)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? dflt : v;
        }

        private static int IntSetting(string name, int dflt)
        {
            int v;
            return int.TryParse(Setting(name, string.Empty), out v) ? v : dflt;
        }
    }
}
