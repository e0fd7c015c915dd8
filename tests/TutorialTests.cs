using Xunit;

/// <summary>The UI tutorial: the step the server pushed opens its page when ui_a opens.</summary>
public class TutorialTests
{
	public const string Enter = StartTests.Enter + "; frames 100";

	/// <summary>All the stand-in server's data (the tutorial guides the player's own cards), with the first step's page replaced.</summary>
	public static string Step(string page)
	{
		return PlayerRun.Data(null, "OpsYDStartpage yd_xuanxing", "OpsYDStartpage " + page);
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

/// <summary>The tutorial's helper step and activity-match steps.</summary>
public class TutorialTestsHelpers
{
	[Fact]
	public void TheHelperStepTakesStage102AndTheActivityStepWaitsForItsParameters()
	{
		string output = PlayerRun.Run(TutorialTests.Enter + "; print ui/yd/yd_waiyuan/btn; show ui/yd/yd_hdss; frames 2; set ui/yd/yd_hdss/btn YdhdssButton.ParaValue=; click ui/yd/yd_hdss/btn; frames 2; print ui/yd/yd_hdss2; set ui/yd/yd_hdss/btn YdhdssButton.ParaValue=3; click ui/yd/yd_hdss/btn; frames 2; print ui/yd/yd_hdss2", TutorialTests.Step("yd_waiyuan"));
		Assert.Contains("sParaKey=[fightFriendID,sBigSessionID,sSmallSessionID,sSessionType,sFriendUID]", output);
		Assert.Matches("ParaValue=\\[[^,\\]]+,1,102,normal,[^,\\]]+\\]", output);
		Assert.Contains("yd_hdss2 active=False", output);
		Assert.Contains("yd_hdss2 active=True", output);
	}
}

/// <summary>The tutorial: the next step's page replaces the page after the fight result's add-helper page.</summary>
public class TutorialTestsPlacement
{
	[Fact]
	public void TheNextStepOpensInsteadOfTheRankCheckAfterTheAddHelperPage()
	{
		// the add-helper page of the fight result (fightresult.txt), opened here with a parameter as
		// the result page opens it
		string output = PlayerRun.Run(TutorialTests.Enter + "; click ui/yd/yd_xuanxing/btn; frames 30; add ui/yd-open examplebutton sParaKey=sBigSessionID ParaValue=1 ActiveGameObject=ui/friendadd,ui/friendadd/btn-ok,ui/friendadd/btn-no; click ui/yd-open; frames 3; click ui/friendadd/btn-no; frames 3; print ui/friendadd; print ui/yd/yd_xuanxing; print ui/yd/yd_shengji");
		Assert.Contains("friendadd active=False", output);
		Assert.Contains("yd_xuanxing active=False", output);
		Assert.Contains("yd_shengji active=True", output);
	}
}
