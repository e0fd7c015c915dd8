using System.IO;
using AssemblyCSharp;
using Xunit;

public class LoginTests
{
	[Fact]
	public void LoginHookLoadsTheTablesOfEveryLoginManagerFromThePackagedDatabase()
	{
		string dir = Path.Combine(Path.GetTempPath(), "logintest-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.Copy(Path.Combine(TestPaths.Repo, "StreamingAssets", "db", "xiake.sql"), Path.Combine(dir, "xiake.sql"));
		Player.Program.BuildPackagedDb(dir);
		DBconfig.ConnSqlLiteDbPath = Path.Combine(dir, DBconfig.DBName);

		T.excuteAllIMPMethod(typeof(LoginIMP), "DosthBeforeLogin", null, null, null);

		// CardScoreManager is reached only because it declares LoginIMP.
		foreach (string manager in new string[] { "CardScoreManager", "CardSysManager", "CardAttributeManager", "SkillSysManager", "BigSessionManager", "SmallSessionManager", "MonsterBeanManager", "GoodsManager" })
		{
			Assert.True(BeanManager.getManagerInstance(manager).size() > 0, manager);
		}
	}
}
