using System.Linq;
using Xunit;

/// <summary>The UI tutorial: the step the server pushed opens its page when ui_a opens.</summary>
public class TutorialTests
{
	public const string Enter = StartTests.Enter + "; frames 100";

	/// <summary>All the stand-in server's data (the tutorial guides the player's own cards), with the first step's page replaced, and texts replaced in pairs.</summary>
	public static string Step(string page, params string[] replace)
	{
		return PlayerRun.Data(null, new string[] { "OpsYDStartpage yd_xuanxing", "OpsYDStartpage " + page }.Concat(replace).ToArray());
	}

	[Fact]
	public void TheFirstStepsPageOpensAndChoosingThePlayerEndsTheStep()
	{
		string output = PlayerRun.Run(Enter + "; print ui/yd/yd_xuanxing; click ui/yd/yd_xuanxing/btn; frames 30; print ui/yd/yd_xuanxing");
		Assert.Contains("yd_xuanxing active=True", output);
		Assert.Matches("logic f_page=YDLogic\\|endYD&.*ydname=2", output);
		Assert.Matches("logic f_page=YDLogic\\|endYD&.*sCardFightSeq=1", output);
		// the best card: 5010, the only two-star card, at level 9
		Assert.Matches("logic f_page=YDLogic\\|endYD&.*sChooseCardID=5010\\b", output);
		Assert.Contains("yd_xuanxing active=False", output);
	}
}

/// <summary>The tutorial's upgrade: the card, the EXP card, the confirm, the merge that ends the step.</summary>
public class TutorialTestsUpgrade
{
	[Fact]
	public void TheUpgradeStepsCarryTheCardAndTheExpCardToTheMergeThatEndsTheStep()
	{
		string output = PlayerRun.Run(TutorialTests.Enter + "; click ui/yd/yd_shengji/btn; frames 5; print ui/cards/compose/Label-lvNow; click ui/yd/yd_kap/btn; frames 5; click ui/yd/yd_jingyanka/btn; frames 5; print ui/cards/material-choose/Label-money; print ui/cards/material-choose/Label-score; click ui/yd/yd_qd/btn; frames 5; print ui/cards/compose/Label-exp; print ui/cards/compose/Label-term-god; click ui/yd/yd_go/btn; frames 80; wait unlocked; frames 2; print ui/cards/compose/btn-kap1; print ui/yd/yd_go", TutorialTests.Step("yd_shengji"));
		Assert.Contains("UILabel text=当前等级：1", output);
		// the first EXP card: 100 EXP at 10 coins each
		Assert.Contains("UILabel text=所需金钱:1000", output);
		Assert.Contains("UILabel text=提供经验:100", output);
		Assert.Contains("UILabel text=[00ff00]100[-]", output);
		Assert.Contains("UILabel text=消耗：1000", output);
		Assert.Matches("logic f_page=YDLogic\\|endYD&.*ydname=4", output);
		Assert.Contains("btn-kap1 active=False", output);
		Assert.Contains("yd_go active=False", output);
	}
}

/// <summary>The tutorial's helper step and activity-match step.</summary>
public class TutorialTestsHelpers
{
	[Fact]
	public void TheHelperStepTakesStage102()
	{
		string output = PlayerRun.Run(TutorialTests.Enter + "; print ui/yd/yd_waiyuan/btn", TutorialTests.Step("yd_waiyuan"));
		Assert.Contains("sParaKey=[fightFriendID,sBigSessionID,sSmallSessionID,sSessionType,sFriendUID]", output);
		Assert.Matches("ParaValue=\\[[^,\\]]+,1,102,normal,[^,\\]]+\\]", output);
	}

	[Fact]
	public void TheActivityStepWaitsForTheActivityStageListToHandItsFirstOpenStage()
	{
		string output = PlayerRun.Run(TutorialTests.Enter + "; print ui/yd/yd_hdss; click ui/yd/yd_hdss/btn; frames 2; print ui/yd/yd_hdss2; click ui/home/btn-hdss; wait ui/active/biglist/1item1; click ui/active/biglist/1item1/Button; wait " + CampaignTestsEvents.Small + "/1item2"
			+ "; print ui/yd/yd_hdss/btn; click ui/yd/yd_hdss/btn; frames 2; print ui/yd/yd_hdss2", TutorialTests.Step("yd_hdss", CampaignTestsEvents.Past206));
		// the step's page, whose button does nothing before the list has handed it a stage
		Assert.Contains("yd_hdss active=True", PlayerRun.Printed(output, "ui/yd/yd_hdss"));
		Assert.Contains("yd_hdss2 active=False", output);
		// league 3's first open stage, 301
		Assert.Contains("sParaKey=[sSmallSessionID,sBigSessionID,sSessionType] ParaValue=[301,3,active]", PlayerRun.Printed(output, "ui/yd/yd_hdss/btn"));
		Assert.Contains("yd_hdss2 active=True", PlayerRun.Printed(output, "ui/yd/yd_hdss2"));
	}
}

/// <summary>The tutorial: after a won fight, the next step's page replaces the page after the add-helper page.</summary>
public class TutorialTestsPlacement
{
	[Fact]
	public void AfterAWonFightTheAddHelperPageOpensTheNextStepInsteadOfTheStagePage()
	{
		// the first step chosen (the stand-in names the upgrade next), then the league final won with
		// a helper who is not a friend
		string fight = FightTestsWin.Win("106", 3).Replace(StartTests.Enter, TutorialTests.Enter + "; click ui/yd/yd_xuanxing/btn; frames 30");
		string output = PlayerRun.Run(fight + "; " + FightTestsWin.Result + "; wait ui/fightwin/button_qd; click ui/fightwin/button_qd; wait ui/friendadd; print ui/yd/yd_shengji; click ui/friendadd/btn-no; frames 3; print ui/friendadd; print ui/fightresult/last; print ui/yd/yd_xuanxing; print ui/yd/yd_shengji",
			FightTests.Data(FightTests.Cards400[0], FightTests.Cards400[1]));
		Assert.Contains("yd_shengji active=False", output);
		Assert.Contains("friendadd active=False", PlayerRun.Printed(output, "ui/friendadd"));
		Assert.Contains("last active=False", PlayerRun.Printed(output, "ui/fightresult/last"));
		Assert.Contains("yd_xuanxing active=False", PlayerRun.Printed(output, "ui/yd/yd_xuanxing"));
		Assert.Contains("yd_shengji active=True", PlayerRun.Printed(output, "ui/yd/yd_shengji"));
	}
}
