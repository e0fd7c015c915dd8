using System.IO;

static class TestPaths
{
	/// <summary>The repository's root, found upwards from the test assembly.</summary>
	public static readonly string Repo = FindRepo();

	private static string FindRepo()
	{
		DirectoryInfo d = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
		while (!File.Exists(Path.Combine(d.FullName, "All.sln")))
		{
			d = d.Parent;
		}
		return d.FullName;
	}
}
