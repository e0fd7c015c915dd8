/*
 * Runs scenes outside the game's main flow with PlayerRun.RunScene, then checks printed
 * transforms, scene listings and the resource server's request log. DemoTestsUnloadDll starts the
 * built console program under mono and compares its whole standard output.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The scripts left from demos and trials, driven by the Player from their own scenes.</summary>
public class DemoTests
{
	[Fact]
	public void TheDemoSphereSpinsLeftThenRightAndStops()
	{
		string output = PlayerRun.RunScene("tk2ddemo", "frames 2; print demo/sphere/edge; send demo/sphere SpinLeft; frames 20; print demo/sphere/edge; send demo/sphere SpinRight; frames 40; print demo/sphere/edge; send demo/sphere StopSpinning; frames 20; print demo/sphere/edge");
		// Captures x and z of each printed position and skips y.
		MatchCollection edges = Regex.Matches(output, " position=([-0-9.]+),[-0-9.]+,([-0-9.]+)");
		float[] turned = new float[edges.Count];
		for (int i = 0; i < edges.Count; i++)
		{
			double x = double.Parse(edges[i].Groups[1].Value, CultureInfo.InvariantCulture);
			double z = double.Parse(edges[i].Groups[2].Value, CultureInfo.InvariantCulture);
			// The edge's heading in the x-z plane, rounded to whole degrees. An edge at x = 1, z =
			// 0 gives 0.
			turned[i] = (float)Math.Round(Math.Atan2(-z, x) * 180 / Math.PI);
		}
		// The heading is 0 at first, then 4 after spinning left, then -4 after spinning right. It
		// stays -4 after the stop, which shows the sphere stopped.
		Assert.Equal(new float[] { 0, 4, -4, -4 }, turned);
	}

	[Fact]
	public void ReloadBuildsTheLevelAfresh()
	{
		string output = PlayerRun.RunScene("tk2ddemo", "frames 2; add extra; scene; send demo/reload Reload; frames 2; scene");
		// The added object must be listed before the reload and be gone after it.
		int reload = output.IndexOf("> send demo/reload Reload");
		Assert.Contains("  extra", output.Substring(0, reload));
		Assert.DoesNotContain("  extra", output.Substring(reload));
		Assert.Contains("scene tk2ddemo", output.Substring(reload));
	}

	[Fact]
	public void TheStreamingTrialDownloadsFromTheResourceServerAndLoadsUiA()
	{
		string output = PlayerRun.RunScene("firstobj", "frames 20; scene");
		Assert.Contains("GET /download/Streamed-ui_a.unity3d -> 200", output);
		Assert.Contains("Warning: download over", output);
		Assert.Matches(StartTests.InUiA, output);
		Assert.DoesNotContain("203.0.113", output);
	}
}

/// <summary>The console program src/UnloadDll.</summary>
public class DemoTestsUnloadDll
{
	[Fact]
	public void ItShowsItsDomainAndTheLibrarysTextFromTheSeparateDomain()
	{
		ProcessStartInfo start = new ProcessStartInfo("mono", "UnloadDll.exe");
		start.WorkingDirectory = Path.Combine(TestPaths.Repo, "src", "UnloadDll", "bin", "Debug", "net48");
		start.UseShellExecute = false;
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		using (Process process = Process.Start(start))
		{
			// One newline is written and input is closed, so any read of input returns at once.
			process.StandardInput.Write("\n");
			process.StandardInput.Close();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			// Removing \r lets the comparison hold with either line ending.
			Assert.Equal("UnloadDll.exe\nIt's a test\n", output.Replace("\r", ""));
		}
	}
}
