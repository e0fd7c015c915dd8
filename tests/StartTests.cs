/*
 * Integration tests that run the player with a semicolon-separated script of commands (wait,
 * click, frames, print, set, key, scene) through PlayerRun.Run, sometimes with extra environment
 * settings, then check the captured output and files left in the data folder. The shared script
 * prefixes build on one another: Start, then ToArea, then Enter, so each test begins from the
 * furthest point it needs. Regex patterns escape the pipe in page names as \\| because it would
 * otherwise mean alternation.
 */
using System.IO;
using Xunit;

/// <summary>The start: start-up, login, disconnect (the other start jobs are in the classes below,
/// so that xunit runs them side by side).</summary>
public class StartTests
{
	/// <summary>
	/// Every start script begins here: it waits for the notice panel and for "unlocked", then lets
	/// 10 frames pass before any further command.
	/// </summary>
	public const string Start = "wait ScenceMainCamera/Anchor/gonggao; wait unlocked; frames 10";

	/// <summary>
	/// The notice must be dismissed with btn-ok before the last-area button is clicked; the 3
	/// frames between the two clicks separate them.
	/// </summary>
	public const string ToArea = Start + "; click ScenceMainCamera/Anchor/gonggao/btn-ok; frames 3; click ScenceMainCamera/Anchor/lastloginarea/Button_enter";

	/// <summary>
	/// Commands appended to Enter run only after the player reports scene ui_a.
	/// </summary>
	public const string Enter = ToArea + "; wait scene ui_a";

	/// <summary>The line the "scene" command prints in the main scene (not the echoed "wait scene ui_a").</summary>
	public const string InUiA = "(?m)^scene ui_a$";

	[Fact]
	public void StartUpReleasesTheDatabaseFetchesTheListsAndShakesHands()
	{
		string data = PlayerRun.NewDataFolder();
		string output = PlayerRun.Run(Start + "; print login/Loading/LodingRes", "UNITY_PERSISTENT_DATA_PATH=" + data);

		// The database file must be present in the fresh data folder even though the output has no
		// /download/xiake.db request.
		Assert.True(File.Exists(Path.Combine(data, "xiake.db")));
		Assert.True(File.Exists(Path.Combine(data, "newmyjsontest.txt")));
		Assert.Matches("in  0 logic f_page=FirstConnectLogic\\|FirstConnect.*model=", output);
		Assert.Matches("LoadingResSlider OpiNowProcess=[0-9.]+ OpiProcess=1", output);
		Assert.DoesNotContain("/download/xiake.db", output);
	}

	[Fact]
	public void ANewDatabaseVersionDownloadsTheDatabaseAndANewClientVersionBlocksLogin()
	{
		// Data receives the OpsDBVersion line with 1.0.0 and with 1.0.1; the expected GET -> 200
		// ties the newer version to a database download.
		string output = PlayerRun.Run("wait login/enter-Panel", PlayerRun.Data(null, "OpsDBVersion 1.0.0", "OpsDBVersion 1.0.1"));
		Assert.Contains("GET /download/xiake.db -> 200", output);

		// The 50 frames keep the run going after the panel appears, and the absent QQLogin request
		// shows login did not proceed.
		output = PlayerRun.Run("wait login/downloadnewclient; frames 50; print login/downloadnewclient; print login/downloadnewclient/Label", PlayerRun.Data(null, "OpsClientVersion 1.6.6", "OpsClientVersion 2.0.0"));
		Assert.Contains("downloadnewclient active=True", output);
		Assert.Contains("UILabel text=有新版本，请下载最新客户端", output);
		Assert.DoesNotContain("QQLoginLogic|QQLogin", output);
	}

	[Fact]
	public void QQLoginSavesTheSignInAndTheNextStartReusesIt()
	{
		string data = PlayerRun.NewDataFolder();
		// Both runs share one data folder, so what the first run writes to playerprefs.txt is
		// there for the second.
		string output = PlayerRun.Run(Start + "; print ScenceMainCamera/Anchor/gonggao", "UNITY_PERSISTENT_DATA_PATH=" + data, "UNITY_QQ_UID=31001");
		Assert.Matches("logic f_page=QQLoginLogic\\|QQLogin.*uid=31001", output);
		Assert.Contains("uid", File.ReadAllText(Path.Combine(data, "playerprefs.txt")));
		Assert.Contains("gonggao active=True", output);

		output = PlayerRun.Run(Start, "UNITY_PERSISTENT_DATA_PATH=" + data, "UNITY_QQ_UID=31002");
		// The second run passes uid 31002 but still expects 31001, which proves the stored sign-in
		// is used.
		Assert.Matches("logic f_page=QQLoginLogic\\|QQLogin.*uid=31001", output);
	}

	[Fact]
	public void WithoutTheServerTheDisconnectDialogShowsAndResetHidesIt()
	{
		string output = PlayerRun.Run("wait ScenceMainCamera/Anchor/netdisconnect 300; print ScenceMainCamera/Anchor/netdisconnect; click ScenceMainCamera/Anchor/netdisconnect/btn-qd; frames 2; print ScenceMainCamera/Anchor/netdisconnect", "PLAYER_SERVERS=off");
		// Both substrings are searched in the whole output: True from the first print, False from
		// the print after btn-qd and two frames.
		Assert.Contains("netdisconnect active=True", output);
		Assert.Contains("netdisconnect active=False", output);
	}
}

/// <summary>The start: notices, areas, the role.</summary>
public class AreaTests
{
	private const string Start = StartTests.Start;

	private const string Enter = StartTests.Enter;

	private const string ToArea = StartTests.ToArea;

	private const string InUiA = StartTests.InUiA;

	[Fact]
	public void NoticesShowFirstThenTheLastArea()
	{
		string output = PlayerRun.Run(Start + "; print ScenceMainCamera/Anchor/gonggao/table/item000001/Label-Detail; click ScenceMainCamera/Anchor/gonggao/btn-ok; frames 3; print ScenceMainCamera/Anchor/gonggao; print ScenceMainCamera/Anchor/lastloginarea/Button_enter/Label_name");
		Assert.Contains("UILabel text=\"   欢迎来到新赛季！\\n   祝比赛愉快。\"", output);
		Assert.Contains("gonggao active=False", output);
		Assert.Contains("UILabel text=一区", output);
	}

	[Fact]
	public void NoticesOnTopComeFirstThenByTheirOrder()
	{
		// The string starts with the same opiNoticeOrder line Data receives first, then adds beans
		// 2 and 3; bean 3 has opIsTop 1, so it should come before bean 2 despite its larger order.
		string notices = "    int opiNoticeOrder 1\n  bean AssemblyCSharp.NoticeBean 2\n    string opsTitle 二\n    string opsIntro 二\n    int opIsTop 0\n    int opiNoticeOrder 1\n"
			+ "  bean AssemblyCSharp.NoticeBean 3\n    string opsTitle 三\n    string opsIntro 三\n    int opIsTop 1\n    int opiNoticeOrder 2\n";
		string output = PlayerRun.Run(Start + "; print ScenceMainCamera/Anchor/gonggao/table/item000002/Label-Title; print ScenceMainCamera/Anchor/gonggao/table/item000003/Label-Title",
			PlayerRun.Data(null, "    int opiNoticeOrder 1\n", notices));
		// Printed narrows the output to one path's print, so each title is checked against its own
		// row.
		Assert.Contains("UILabel text=\\n三", PlayerRun.Printed(output, "ScenceMainCamera/Anchor/gonggao/table/item000002/Label-Title"));
		Assert.Contains("UILabel text=\\n二", PlayerRun.Printed(output, "ScenceMainCamera/Anchor/gonggao/table/item000003/Label-Title"));
	}

	[Fact]
	public void EnteringTheLastAreaOrOneFromTheListReachesTheMainPage()
	{
		string output = PlayerRun.Run(Enter + "; scene");
		Assert.Contains("logic f_page=enter|LoginButton", output);
		Assert.Matches(InUiA, output);

		// This route goes through Button_other and the area list, and checks the second area's
		// status label before entering the first.
		output = PlayerRun.Run(Start + "; click ScenceMainCamera/Anchor/gonggao/btn-ok; frames 3; click ScenceMainCamera/Anchor/lastloginarea/Button_other; wait ScenceMainCamera/Anchor/arealist/table/item000002; print ScenceMainCamera/Anchor/arealist/table/item000002/Button/Label_status; click ScenceMainCamera/Anchor/arealist/table/item000001/Button; wait scene ui_a; scene");
		Assert.Contains("UILabel text=维护", output);
		Assert.Matches(InUiA, output);

		// The servers on a port above 32767.
		output = PlayerRun.Run(Enter + "; scene", "GAME_SERVER_PORT=" + (40000 + System.Diagnostics.Process.GetCurrentProcess().Id % 20000));
		// The port formula yields 40000 to 59999; for example process id 12345 gives 52345.
		Assert.Matches(InUiA, output);
	}

	[Fact]
	public void ANewPlayerRegistersARoleAndEntersAgainFromTheLoadingScene()
	{
		string output = PlayerRun.Run(ToArea + "; wait ScenceMainCamera/Anchor/Rolesel; print ScenceMainCamera/Anchor/Rolesel; click ScenceMainCamera/Anchor/Rolesel/btn-club2; wait scene ui_a; scene", "UNITY_QQ_UID=new0001");
		Assert.Contains("Rolesel active=True", output);
		var regedit = PlayerRun.Requests(output, "RegeditLogic|Regedit");
		Assert.Equal(1, regedit.Count);
		Assert.Contains("&uid=new0001", regedit[0].Value);
		// The (&|$) ending makes iClub=2 match only as a whole value, so iClub=20 would fail.
		Assert.Matches("&iClub=2(&|$)", regedit[0].Value);
		// After registration the enter request must carry a sid.
		Assert.Matches("logic f_page=enter\\|LoginButton.*sid=", output);
		Assert.Matches(InUiA, output);
	}

}

/// <summary>The start: the device test login, logging out, quitting.</summary>
public class SessionTests
{
	private const string Start = StartTests.Start;

	private const string Enter = StartTests.Enter;

	[Fact]
	public void TheDeviceTestLoginSendsTheTypedNameAndEnters()
	{
		// The typed name is set straight on the input label before btn-test, and the home page
		// must show that same name.
		string output = PlayerRun.Run(Start + "; click login/enter-Panel/btn-testlogin; wait login/testlogin; set login/testlogin/registInput/Label UILabel.text=tester2; click login/testlogin/btn-test; wait scene ui_a; scene; print ui/home/Label-name");
		Assert.Matches("logic f_page=LoginLogic\\|TestLogin.*sUserName=tester2", output);
		Assert.Matches(StartTests.InUiA, output);
		Assert.Contains("UILabel text=tester2", PlayerRun.Printed(output, "ui/home/Label-name"));
	}

	[Fact]
	public void LoggingOutReturnsToTheLoginSceneAndSignsInAgain()
	{
		string output = PlayerRun.Run(Enter + "; click ui/home/btn-setting; wait ui/setting; click ui/setting/btn-relogin; wait scene qqenternew; wait ScenceMainCamera/Anchor/gonggao; scene");
		// Only the text after the last "> scene" echo is checked, so the scene named earlier in
		// the wait command does not count.
		Assert.Contains("scene qqenternew", output.Substring(output.LastIndexOf("> scene")));
		// Splitting on the QQLogin marker gives one more piece than its occurrences, so two means
		// one sign-in before logging out and one after.
		Assert.Equal(2, output.Split(new string[] { "logic f_page=QQLoginLogic|QQLogin" }, System.StringSplitOptions.None).Length - 1);
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		// Escape opens the quit dialog; after btn-qd the final scene command must never echo,
		// showing the script stopped with the program.
		string output = PlayerRun.Run(Start + "; key Escape; frames 1; print ScenceMainCamera/Anchor/quitGame; click ScenceMainCamera/Anchor/quitGame/btn-qd; frames 1; scene");
		Assert.Contains("quitGame active=True", PlayerRun.Printed(output, "ScenceMainCamera/Anchor/quitGame"));
		Assert.Contains("Application.Quit", output);
		Assert.DoesNotContain("> scene", output);
	}
}
