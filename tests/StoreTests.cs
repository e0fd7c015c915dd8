using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The store: drawing cards, single, ten and the tutorial's guided draw.</summary>
public class StoreTests
{
	public const string Store = StartTests.Enter + "; click ui/btn-store; frames 3";

	/// <summary>
	/// The stand-in server's data with only the store's part (data.txt and data/store.txt), so that
	/// the player owns no card and a draw merges only its own duplicates; text replaced in pairs.
	/// </summary>
	public static string Data(params string[] replace)
	{
		return PlayerRun.Data(new string[] { "store" }, replace);
	}

	[Fact]
	public void ASingleDrawOpensTheBoxAndShowsTheCardAndTheBonus()
	{
		string output = PlayerRun.Run(Store + "; click ui/store/Button1; frames 60; print ui/chouka; click ui/chouka/Button-shake; frames 60; print ui/choukaresult/card_one/Label_name; print ui/choukaresult/card_one/Label_maxstar_str; print ui/choukaresult/Label-gold; click ui/choukaresult/btn-back; frames 3; print ui/store", Data());
		string request = PlayerRun.Requests(output, "ShopLogic|shopping")[0].Value;
		Assert.Contains("sBuyCardType=one", request);
		Assert.Contains("iNums=1", request);
		Assert.Contains("chouka active=True", output);
		Assert.Contains("UILabel text=飞翼边锋", output);
		Assert.Contains("UILabel text=(Max:1星)", output);
		Assert.Contains("UILabel text=[fff000]获得9999金币[-]", output);
		Assert.Contains("store active=True", output);

		// a card with a boss picture is shown as a boss
		output = PlayerRun.Run(Store + "; click ui/store/Button1; frames 60; click ui/chouka/Button-shake; frames 60; print ui/choukaresult/card_boss/Label_level; print ui/choukaresult/card_boss/Label_name", Data("resultinfo=1051", "resultinfo=10001"));
		// With resultinfo=10001 the result is shown on card_boss instead of card_one.
		Assert.Contains("UILabel text=位置：边锋", output);
		Assert.Contains("UILabel text=传奇队长", output);
	}

	[Fact]
	public void ATenDrawShowsTheCardsMergesTheDuplicateAndThenBuysAgain()
	{
		// The ten results are 1051 first and last with 2001 eight times between, so the last card
		// duplicates the first and a merge follows. The 200 frames let the result page reach that
		// merge, and Button2 and btn-back are then clicked while it is still running.
		string output = PlayerRun.Run(Store + "; click ui/store/Button10; frames 60; send ui/chouka/Button-shake shakedo; frames 60; print ui/choukaresult/card_more/Button-next-2/Label_name2; print ui/choukaresult/card_more/Button-next-10/Label_name10; print ui/choukaresult/Label-gold; frames 200; print ui/choukaresult/compound/sj_old; print ui/choukaresult/compound/sj; click ui/choukaresult/Button2; click ui/choukaresult/btn-back; frames 60; print ui/store; send ui/choukaresult/compound CompoundOver; frames 2; print ui/choukaresult/compound; click ui/choukaresult/Button2; frames 60; print ui/chouka",
			Data("resultinfo=1051", "resultinfo=1051,2001,2001,2001,2001,2001,2001,2001,2001,1051"));
		Assert.Contains("sBuyCardType=more", PlayerRun.Requests(output, "ShopLogic|shopping")[0].Value);
		Assert.Contains("UILabel text=经验球星", output);
		Assert.Contains("UILabel text=飞翼边锋", output);
		Assert.Contains("UILabel text=[fff000]获得99999金币[-]", output);
		// the second 飞翼边锋 merges with the first: 50万 + 50万
		Assert.Contains("UILabel text=[93B4D5]身价：[ffffff]50万", output);
		Assert.Contains("UILabel text=[00ff00]100万", output);
		// buy again and back wait for the merges to end
		Assert.Contains("store active=False", output);
		Assert.Contains("compound active=False", output);
		// The Button2 click during the merge sends nothing; the second request is the one made
		// after CompoundOver ends the merge.
		Assert.Equal(2, PlayerRun.Requests(output, "ShopLogic|shopping").Count);
		// LastIndexOf limits the check to the final print of ui/chouka.
		Assert.Contains("chouka active=True", output.Substring(output.LastIndexOf("> print ui/chouka")));
	}

	[Fact]
	public void TheGuidedDrawStepTakesTheGemsLocallyAndOpensTheNextTutorialPage()
	{
		// the tutorial step pushed at login names the guided draw as its page
		string output = PlayerRun.Run(StartTests.Enter + "; wait ui/yd/ydchou; print ui/yd/ydchou; click ui/yd/ydchou/Button1; frames 60; click ui/chouka/Button-shake; frames 60; print ui/ydchou-next; click ui/btn-store; frames 3; click ui/store/btn-energy; frames 3; print ui/buysprite/Label-gold",
			PlayerRun.Data(new string[] { "store", "tutorial" }, "OpsYDStartpage yd_xuanxing", "OpsYDStartpage ydchou"));
		Assert.Contains("ydchou active=True", output);
		// isYD=1 marks the guided draw in the shopping request.
		Assert.Contains("isYD=1", PlayerRun.Requests(output, "ShopLogic|shopping")[0].Value);
		Assert.Contains("ydchou-next active=True", output);
		// 3000 − 260 = 2740: the guided draw's price has been taken from the gem count that the
		// energy page shows.
		Assert.Contains("UILabel text=当前拥有宝石：2740[-]", output);
	}
}

/// <summary>The store: buying a card, buying energy.</summary>
public class StoreTestsGoods
{
	/// <summary>
	/// The toast label is printed under both the main camera's anchor and ui, so the text check
	/// holds whichever of the two carries it.
	/// </summary>
	private const string Toast = "; print ScenceMainCamera/Anchor/CapacityAll/capacity_buy/Label-info; print ui/CapacityAll/capacity_buy/Label-info";

	[Fact]
	public void TheCardGoodsShowTheirPriceAndStatsAndOneIsBought()
	{
		// The wait on l_hp holds the script until the goods list has filled its first row.
		string output = PlayerRun.Run(StoreTests.Store + "; click ui/store/btn-card; wait ui/storecard/table/item000001/l_hp; print ui/storecard/table/item000001/l_name; print ui/storecard/table/item000001/l_price; print ui/storecard/table/item000001/l_hp; click ui/storecard/table/item000001/Button_del; frames 60" + Toast, StoreTests.Data());
		Assert.Contains("UILabel text=红星前锋", output);
		Assert.Contains("UILabel text=[3f0000]300[-]", output);
		Assert.Contains("UILabel text=HP：678", output);
		string request = PlayerRun.Requests(output, "ShopLogic|shopping")[0].Value;
		// The trailing & keeps goods 1 from also matching 11 and the like.
		Assert.Contains("sGoodsID=1&", request);
		Assert.Contains("sBuyType=gold", request);
		Assert.Contains("UILabel text=购买成功", output);
	}

	[Fact]
	public void EnergyIsBoughtFromTheGoodsListOrItsConfirm()
	{
		// Energy is bought twice, once from the goods list's first row and once through the
		// buysprite confirm, and each route sends its own shopping request.
		string output = PlayerRun.Run(StoreTests.Store + "; click ui/store/btn-sprite; wait ui/storesprite/table/item000001/l_name; print ui/storesprite/table/item000001/l_name; click ui/storesprite/table/item000001/Button_del; frames 60; click ui/storesprite/btn-back; frames 3; click ui/store/btn-energy; frames 3; print ui/buysprite/Label-info; print ui/buysprite/Label-gold; print ui/buysprite/Label-price; click ui/buysprite/btn-ok; frames 60" + Toast, StoreTests.Data());
		Assert.Contains("UILabel text=精力", output);
		Assert.Contains("UILabel text=用20宝石恢复精力[-]", output);
		Assert.Contains("UILabel text=当前拥有宝石：3000[-]", output);
		Assert.Contains("UILabel text=20", output);
		MatchCollection requests = PlayerRun.Requests(output, "ShopLogic|shopping");
		Assert.Equal(2, requests.Count);
		// Both routes buy the same goods, 11.
		Assert.Contains("sGoodsID=11&", requests[0].Value);
		Assert.Contains("sGoodsID=11&", requests[1].Value);
		Assert.Contains("UILabel text=购买成功", output);
	}
}

/// <summary>The store: the top-up, the lucky draw, and too few gems.</summary>
public class StoreTestsPay
{
	[Fact]
	public void TheTopUpAsksForAPayTokenAndTheBillingLeavesItUnpaid()
	{
		// The top-up shows 100 gems for 10, the same ten-to-one rate seen in the shortfalls below
		// (160 for 16, 200 for 20, 1600 for 160).
		string output = PlayerRun.Run(StoreTests.Store + "; click ui/store/btn-topup; frames 3; print ui/topup/Label-info; click ui/topup/btn-gm; frames 60; print ui/topup; click ui/store/btn-energy; frames 3; print ui/buysprite/Label-gold", StoreTests.Data());
		Assert.Contains("钻石还缺100个,需充值10元", output);
		string request = PlayerRun.Requests(output, "PayLogic|payDo")[0].Value;
		Assert.Contains("buymoney=100", request);
		Assert.Contains("pay_token=paytoken-10001", request);
		Assert.Contains("pfkey=pfkey-10001", request);
		// the reply carries the token and order only, and no bean is pushed with it
		Assert.Matches("logic f_page=PayLogic\\|payDo.*\\n.* out [0-9]+ key=PayLogic\\|payDo&result=success&url_params=[^&]*&app_metadata=[^&]*\\n", output);
		Assert.Contains("paySDK(platform=android&amp;path=1&amp;paynums=10&amp;tokenUrl=standin-paytoken-10001", output);
		Assert.Contains("topup active=False", output);
		// The gem count is still 3000 after billing, so the top-up added nothing locally.
		Assert.Contains("UILabel text=当前拥有宝石：3000[-]", output);
	}

	[Fact]
	public void TheLuckyDrawShowsItsCostAndSendsEachDrawItsOwnKeyCountAndCost()
	{
		// The single draw is made and waited on before the ten draw is opened, which gives the two
		// requests checked below their order.
		string output = PlayerRun.Run(StoreTests.Store + "; click ui/store/btn-prize1; frames 3; print ui/prize/Label-golds; print ui/prize/Label-times; print ui/prize/Label-gold; click ui/prize/btn-draw; wait unlocked; click ui/prize/btn-close; click ui/store/btn-prize10; frames 3; click ui/prize/btn-draw; wait unlocked", StoreTests.Data());
		Assert.Contains("UILabel text=260", output);
		// Carriage returns are dropped so the newline matches on any line ending, and the newline
		// keeps the 1 from matching the 10 or 1000 of other labels.
		Assert.Contains("UILabel text=1\n", output.Replace("\r", ""));
		Assert.Contains("UILabel text=3000", output);
		MatchCollection requests = PlayerRun.Requests(output, "prize|luckydraw");
		Assert.Equal(2, requests.Count);
		// The \b stops sKey=1 from matching the ten draw's sKey=10.
		Assert.Matches("sKey=1\\b", requests[0].Value);
		Assert.Matches("sTimes=1\\b", requests[0].Value);
		Assert.Matches("sGolds=260\\b", requests[0].Value);
		// the ten draw after the single one
		Assert.Matches("sKey=10\\b", requests[1].Value);
		Assert.Matches("sTimes=10\\b", requests[1].Value);
		// 10 draws × 260 = 2600.
		Assert.Matches("sGolds=2600\\b", requests[1].Value);
	}

	[Fact]
	public void TooFewGemsGoToTheTopUpPageWithTheShortfall()
	{
		// With 100 gems the single draw (260) is 160 short and the first card goods (300) is 200
		// short. Each shortfall is asked for as a tenth of it in money, 16 and 20.
		string output = PlayerRun.Run(StoreTests.Store + "; print ui/store/Button1; click ui/store/Button1; frames 3; print ui/topup/Label-info; click ui/topup/btn-close; click ui/store/btn-prize1; frames 3; print ui/prize; print ui/topup/Label-info; click ui/topup/btn-close; click ui/store/btn-card; frames 10; click ui/storecard/table/item000001/Button_del; frames 3; print ui/topup/Label-info", StoreTests.Data("int OpiGold 3000", "int OpiGold 100"));
		// The draw button itself carries the not-enough text as its capacity info.
		Assert.Contains("examplebutton sCapacityInfo=钻石不足", output);
		Assert.Contains("钻石还缺160个,需充值16元", output);
		Assert.Contains("prize active=False", output);
		Assert.Contains("钻石还缺100个,需充值10元", output);
		Assert.Contains("钻石还缺200个,需充值20元", output);
		// All three refusals are decided locally: neither a shopping nor a lucky-draw request is
		// logged.
		Assert.Empty(PlayerRun.Requests(output, "ShopLogic|shopping"));
		Assert.Empty(PlayerRun.Requests(output, "prize|luckydraw"));

		// from 260 gems a single draw is allowed, the ten draw only from 2600
		output = PlayerRun.Run(StoreTests.Store + "; print ui/store/Button1; print ui/store/Button10; click ui/store/Button10; frames 3; print ui/topup/Label-info", StoreTests.Data("int OpiGold 3000", "int OpiGold 1000"));
		// With 1000 gems Button1 has empty capacity info, since 1000 ≥ 260. Button10 carries the
		// refusal, and its click shows 2600 − 1000 = 1600 short.
		Assert.Contains("examplebutton sCapacityInfo=\"\"", output);
		Assert.Contains("examplebutton sCapacityInfo=钻石不足", output);
		Assert.Contains("钻石还缺1600个,需充值160元", output);
	}
}
