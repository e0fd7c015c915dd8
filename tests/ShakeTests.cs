using System.IO;
using Xunit;

/// <summary>The shake wheel: a round from the tap to the prize received, with its card merge.</summary>
public class ShakeTests
{
	public const string Open = StartTests.Enter + "; frames 100; click ui/btn-shake; frames 5";

	// After the reply the wheel slows down for 4.5 s, runs on to the server's slot (up to eight
	// slow steps of 56 frames), and opens the prize page 1.5 s after it stops.
	public const string Shake = "click ui/shake/Button-shake; frames 600";

	[Fact]
	public void ShakingThePhoneSpinsTheWheel()
	{
		// ShakePage samples the acceleration every third frame: a jump past basicconf's 2.0 shakes.
		string output = PlayerRun.Run(Open + "; shake 0,0,0; frames 4; shake 3,0,0; frames 4; shake 0,0,0; frames 30");
		Assert.Contains("logic f_page=ShakeLogic|shake", output);
	}

	[Fact]
	public void AShakeStopsOnTheServersSlotAndReceivingTheCardMergesIt()
	{
		string output = PlayerRun.Run(Open + "; print ui/shake/Label-rest; " + Shake + "; print ui/shakebonuce/Label-cardinfo; click ui/shakebonuce/Button-receive; frames 70; print ui/compoundG/sj_old; print ui/compoundG/sj; print ui/compoundG/gj; send ui/compoundG CompoundOver; frames 60; print ui/shake/Label-rest", PlayerRun.Data(new string[] { "shake" }));
		Assert.Contains("UILabel text=今日还有[ff0000]3[ffffff]次得奖机会,剩余摇奖次数[ff0000]5[ffffff]次[-]", output);
		Assert.Contains("logic f_page=ShakeLogic|shake&", output);
		Assert.Contains("UILabel text=金靴射手", output);
		// the owned one-star card (50万) and the prize merge into the two-star 3002 (100万, attack 110+6)
		Assert.Contains("UILabel text=[93B4D5]身价：[ffffff]50万", output);
		Assert.Contains("UILabel text=[00ff00]100万", output);
		Assert.Contains("UILabel text=[00ff00]116", output);
		Assert.Contains("logic f_page=ShakeLogic|receiveBonuce&", output);
		Assert.Contains("UILabel text=今日还有[ff0000]2[ffffff]次得奖机会,剩余摇奖次数[ff0000]4[ffffff]次[-]", output);
	}
}

/// <summary>The shake wheel's local limits: prize chances a day (basicconf) and shakes left.</summary>
public class ShakeTestsLimits
{
	[Fact]
	public void NoPrizeChanceOrNoShakeLeftShowsItsPageAndSendsNothing()
	{
		// 3 of 3 prizes today: the wheel is frozen, its button hidden; a shake (as the accelerometer
		// would start it) shows the "no chances" page
		string output = PlayerRun.Run(ShakeTests.Open + "; print ui/shake/Button-shake; send ui/shake shakeDo; frames 3; print ui/shake-norest", PlayerRun.Data(new string[] { "shake" }, "int OpiShakeTime 0", "int OpiShakeTime 3"));
		Assert.Contains("Button-shake active=False", output);
		Assert.Contains("shake-norest active=True", output);
		Assert.DoesNotContain("ShakeLogic|shake", output);

		output = PlayerRun.Run(ShakeTests.Open + "; click ui/shake/Button-shake; frames 3; print ui/shake-norestall", PlayerRun.Data(new string[] { "shake" }, "int OpiCanShakeTime 5", "int OpiCanShakeTime 0"));
		Assert.Contains("shake-norestall active=True", output);
		Assert.DoesNotContain("ShakeLogic|shake", output);
	}
}

/// <summary>The shake wheel: giving the prize up.</summary>
public class ShakeTestsAbandon
{
	[Fact]
	public void AbandoningSendsAbandonAndReturnsToTheWheel()
	{
		string output = PlayerRun.Run(ShakeTests.Open + "; " + ShakeTests.Shake + "; print ui/shakebonuce; click ui/shakebonuce/Button-abandon; frames 90; print ui/shake", PlayerRun.Data(new string[] { "shake" }));
		Assert.Contains("shakebonuce active=True", output);
		Assert.Contains("logic f_page=ShakeLogic|abandon&", output);
		Assert.Contains("shake active=True", output.Substring(output.LastIndexOf("> print ui/shake")));
		Assert.DoesNotContain("ShakeLogic|receiveBonuce", output);
	}
}

/// <summary>The shake wheel: the server refuses the shake.</summary>
public class ShakeTestsRefused
{
	[Fact]
	public void ARefusedShakeStopsTheWheelAndShowsTheServersReasonWithoutAPrize()
	{
		string output = PlayerRun.Run(ShakeTests.Open + "; " + ShakeTests.Shake + "; print ui/CapacityAll/capacity_shake/Label-info; print ui/shakebonuce", PlayerRun.Data(new string[] { "shake" }, "logic ShakeLogic|shake\n", "logic ShakeLogic|shake\n  reply result=fail\n  reply returnInfo=今天的奖品已经抽完了\n"));
		Assert.Contains("UILabel text=今天的奖品已经抽完了", output);
		Assert.Contains("shakebonuce active=False", output);
	}
}

/// <summary>The benefits: the list from tbl_sys_benefit and the player's progress, and a claim.</summary>
public class BenefitTests
{
	public const string Open = StartTests.Enter + "; frames 100; click ui/btn-benefit; frames 10";

	public const string Rows = "ui/benefit/table/item00000";

	[Fact]
	public void TheListShowsEachStylesFirstOpenBenefitAndAClaimSendsTheTablesRequest()
	{
		string output = PlayerRun.Run(Open + "; print " + Rows + "1/Button/l_process; print " + Rows + "1/Button_get/Label; print " + Rows + "2/Button/l_name; print " + Rows + "4/Button/l_process; print " + Rows + "4/Button_get/Label; click " + Rows + "2/Button_get; frames 30; print ui/CapacityAll/capacity_item000002/Label-info; print ui/CapacityAll/capacity_benefit/Label-info; print ui/benefit/table; print " + Rows + "3/Button/l_name; print " + Rows + "3/Button/l_process", PlayerRun.Data(new string[] { "benefits" }));
		Assert.Contains("UILabel text=进度:1/1", output);
		Assert.Contains("UILabel text=[3f0000]领取", output);
		Assert.Contains("UILabel text=等级达到5级", output);
		Assert.Contains("UILabel text=进度:2/6", output);
		Assert.Contains("UILabel text=未完成", output);
		Assert.Matches("logic f_page=AchieveLogic\\|getAchieve&.*sAchieveName=等级达到5级", output);
		Assert.Matches("logic f_page=AchieveLogic\\|getAchieve&.*sAchieveType=level", output);
		// the reply (the row's button) and the pushed bean (the list) both show the toast, named after
		// their parents; the last of the two, in the order the client's threads handle them, stays
		Assert.Contains("UILabel text=领取成功", output);
		// the claimed benefit leaves the list; the next one of its style takes its place
		Assert.Contains("children=[item000001, item000003, item000004]", output);
		Assert.Contains("UILabel text=等级达到10级", output);
		Assert.Contains("UILabel text=进度:1/10", output);
	}
}

/// <summary>The benefits: the energy refill is checked locally, and an open benefit can't be claimed.</summary>
public class BenefitTestsEnergy
{
	[Fact]
	public void FullEnergyRefusesTheRefillLowEnergyAsksFirstAndAnOpenBenefitIsNotClaimed()
	{
		string rows = BenefitTests.Rows;
		string output = PlayerRun.Run(BenefitTests.Open + "; click " + rows + "1/Button_get; frames 3; print ui/CapacityAll/capacity_item000001/Label-info; click " + rows + "4/Button_get; frames 3; print ui/CapacityAll/capacity_item000004/Label-info", PlayerRun.Data(new string[] { "benefits" }));
		Assert.Contains("UILabel text=精力已达上限", output);
		Assert.Contains("UILabel text=暂未完成", output);
		Assert.DoesNotContain("AchieveLogic|getAchieve", output);

		output = PlayerRun.Run(BenefitTests.Open + "; click " + rows + "1/Button_get; frames 3; print ui/benefit-confirm/Label-info; click ui/benefit-confirm/btn; frames 30; print ui/benefit-confirm", PlayerRun.Data(new string[] { "benefits" }, "int OpiSprite 5", "int OpiSprite 3"));
		Assert.Contains("UILabel text=[3f0000]当前还有精力3,是否确定领取.如果领取则精力变为5", output);
		Assert.Matches("logic f_page=AchieveLogic\\|getAchieve&.*sAchieveType=reloadsprite", output);
		Assert.Contains("benefit-confirm active=False", output);
	}
}
