using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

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

	/// <summary>
	/// The setting for a copy of the stand-in server's data: data.txt and the named parts of data/
	/// (all of them for null), with text replaced in pairs.
	/// </summary>
	public static string Data(string[] parts, params string[] replace)
	{
		string dir = NewDataFolder();
		string server = Path.Combine(TestPaths.Repo, "stubs", "GameServer");
		Directory.CreateDirectory(Path.Combine(dir, "data"));
		List<string> files = new List<string> { "data.txt" };
		foreach (string part in parts ?? Directory.GetFiles(Path.Combine(server, "data"), "*.txt"))
		{
			files.Add(Path.Combine("data", Path.GetFileNameWithoutExtension(part) + ".txt"));
		}
		foreach (string file in files)
		{
			string text = File.ReadAllText(Path.Combine(server, file));
			for (int i = 0; i < replace.Length; i += 2)
			{
				text = text.Replace(replace[i], replace[i + 1]);
			}
			File.WriteAllText(Path.Combine(dir, file), text);
		}
		return "GAME_SERVER_DATA=" + Path.Combine(dir, "data.txt");
	}

	/// <summary>What the Player printed for "print PATH" (the last time it was printed).</summary>
	public static string Printed(string output, string path)
	{
		int start = output.LastIndexOf("> print " + path + "\n", System.StringComparison.Ordinal);
		Assert.True(start >= 0, "not printed: " + path);
		start = output.IndexOf('\n', start) + 1;
		int end = output.IndexOf("\n> ", start, System.StringComparison.Ordinal);
		return end < 0 ? output.Substring(start) : output.Substring(start, end - start);
	}

	/// <summary>The request lines the server logged for a logic.</summary>
	public static MatchCollection Requests(string output, string logic)
	{
		return Regex.Matches(output, "in  [0-9]+ logic f_page=" + Regex.Escape(logic) + "&.*");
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
