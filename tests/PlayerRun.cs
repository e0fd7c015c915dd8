using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

/// <summary>
/// Runs the Player (stubs/Player) as its users do, with its own stand-in servers on ports of its
/// own and a fresh data folder, types the commands and returns everything it printed.
/// </summary>
static class PlayerRun
{
	private static int runs = (Process.GetCurrentProcess().Id % 300) * 20;

	static PlayerRun()
	{
		Player.Program.BuildPackagedDb(Path.Combine(TestPaths.Repo, "StreamingAssets", "db"));
	}

	public static string NewDataFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "player-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>A copy of the stand-in server's data (data.txt and data/) with one text replaced.</summary>
	public static string DataWith(string text, string replacement)
	{
		string dir = NewDataFolder();
		string server = Path.Combine(TestPaths.Repo, "stubs", "GameServer");
		File.WriteAllText(Path.Combine(dir, "data.txt"), File.ReadAllText(Path.Combine(server, "data.txt")).Replace(text, replacement));
		if (Directory.Exists(Path.Combine(server, "data")))
		{
			Directory.CreateDirectory(Path.Combine(dir, "data"));
			foreach (string part in Directory.GetFiles(Path.Combine(server, "data"), "*.txt"))
			{
				File.WriteAllText(Path.Combine(dir, "data", Path.GetFileName(part)), File.ReadAllText(part).Replace(text, replacement));
			}
		}
		return Path.Combine(dir, "data.txt");
	}

	/// <summary>Runs the commands from the login scene; settings are "NAME=value" pairs.</summary>
	public static string Run(string commands, params string[] settings)
	{
		return RunScene("qqenternew", commands, settings);
	}

	/// <summary>Runs the commands from the scene given.</summary>
	public static string RunScene(string scene, string commands, params string[] settings)
	{
		int n = Interlocked.Increment(ref runs);
		ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(TestPaths.Repo, "stubs", "Player", "bin", "Debug", "net48", "Player.exe") + " " + scene);
		start.WorkingDirectory = TestPaths.Repo;
		start.UseShellExecute = false;
		start.RedirectStandardInput = start.RedirectStandardOutput = start.RedirectStandardError = true;
		start.StandardOutputEncoding = start.StandardErrorEncoding = Encoding.UTF8;
		start.EnvironmentVariables["GAME_SERVER_PORT"] = (17000 + 2 * n).ToString();
		start.EnvironmentVariables["RES_SERVER_PORT"] = (17001 + 2 * n).ToString();
		start.EnvironmentVariables["RES_SERVER_DIR"] = Path.Combine(TestPaths.Repo, "stubs", "GameServer", "res");
		start.EnvironmentVariables["UNITY_PERSISTENT_DATA_PATH"] = NewDataFolder();
		foreach (string setting in settings)
		{
			int eq = setting.IndexOf('=');
			start.EnvironmentVariables[setting.Substring(0, eq)] = setting.Substring(eq + 1);
		}
		StringBuilder output = new StringBuilder();
		using (Process player = new Process())
		{
			player.StartInfo = start;
			player.OutputDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (output) output.AppendLine(e.Data); };
			player.ErrorDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (output) output.AppendLine(e.Data); };
			player.Start();
			player.BeginOutputReadLine();
			player.BeginErrorReadLine();
			player.StandardInput.Write(commands.Replace("; ", "\n") + "\nquit\n");
			player.StandardInput.Close();
			if (!player.WaitForExit(120000))
			{
				player.Kill();
			}
			player.WaitForExit();
		}
		lock (output)
		{
			return output.ToString();
		}
	}
}
