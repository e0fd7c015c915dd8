using System.IO;
using System.Text.RegularExpressions;
using AssemblyCSharp;
using Xunit;

public class LoginTests
{
	[Fact]
	public void LoginHookLoadsTheTablesOfEveryLoginManagerFromThePackagedDatabase()
	{
		string dir = Path.Combine(Path.GetTempPath(), "logintest-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		// Only the script is copied, so the build happens in this test's own folder and not in the
		// repository's db folder, which PlayerRun builds into.
		File.Copy(Path.Combine(TestPaths.Repo, "StreamingAssets", "db", "xiake.sql"), Path.Combine(dir, "xiake.sql"));
		Player.Program.BuildPackagedDb(dir);
		// Set before the hook runs; the sizes checked below are expected to come from this freshly
		// built database.
		DBconfig.ConnSqlLiteDbPath = Path.Combine(dir, DBconfig.DBName);

		T.excuteAllIMPMethod(typeof(LoginIMP), "DosthBeforeLogin", null, null, null);

		// CardScoreManager is reached only because it declares LoginIMP.
		foreach (string manager in new string[] { "CardScoreManager", "CardSysManager", "CardAttributeManager", "SkillSysManager", "BigSessionManager", "SmallSessionManager", "MonsterBeanManager", "GoodsManager" })
		{
			Assert.True(BeanManager.getManagerInstance(manager).size() > 0, manager);
		}
	}

	[Fact]
	public void AQQLoginReplyThatAsksToRegisterOrRefusesBringsTheRegisterPanelOnScreen()
	{
		const string Reply = "QQLogin\n  reply sUID={sUID}\n  reply isNeedRegedit=false";
		const string Commands = "wait login/regist; wait unlocked; print login/regist; print login/regist/btn-qd; print login/enter-Panel/registTips";
		string output = PlayerRun.Run(Commands, PlayerRun.Data(null, Reply, "QQLogin\n  reply sUID={sUID}\n  reply isNeedRegedit=true"));
		Assert.Contains(" position=0,0,0", PlayerRun.Printed(output, "login/regist"));
		Assert.Contains("ParaValue=[10001,", PlayerRun.Printed(output, "login/regist/btn-qd"));

		output = PlayerRun.Run(Commands + "; frames 10; click login/enter-Panel/btn-login; frames 60; wait unlocked", PlayerRun.Data(null, Reply, "QQLogin\n  reply result=fail\n  reply returnInfo=此账号已停用"));
		Assert.Contains("UILabel text=此账号已停用", PlayerRun.Printed(output, "login/enter-Panel/registTips"));
		Assert.Contains(" position=0,0,0", PlayerRun.Printed(output, "login/regist"));
		Assert.DoesNotContain("NullReferenceException", output);
		// a refused login can be tried again
		Assert.Equal(2, Regex.Matches(output, "logic f_page=QQLoginLogic\\|QQLogin&").Count);
		Assert.DoesNotContain("f_page=QQRegeditLogic", output);
	}
}
