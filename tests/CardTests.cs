/*
 * Drives the Player through the card pages after login by joining commands into one
 * semicolon-separated script, running it with PlayerRun.Run and searching the printed output for
 * label texts and logged requests. CardTests covers the list, the details, the line-up and a team
 * slot; CardUpTests covers level-up materials and the star-up after a draw; CardSellTests covers
 * selling, the handbook and club capacity. LoginCards and ClickTiles are shared helpers.
 * LoginCards takes counts from the login part of the output, so they follow the data files. Some
 * tests edit that data with PlayerRun.Data replacement pairs before running.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The cards: my cards and a card's details, the line-up.</summary>
public class CardTests
{
	/// <summary>
	/// The same prefix as HomeTests, so every output here starts with the login, which LoginCards
	/// needs in order to find its marker.
	/// </summary>
	private const string Enter = HomeTests.Enter;

	/// <summary>The distinct cards (CardBean keys) the server pushed at the login.</summary>
	public static int LoginCards(string output)
	{
		// Only the text before the first successful enter click is kept. Without that marker,
		// IndexOf gives -1 and Substring throws, so the test stops there instead of counting zero
		// cards.
		string login = output.Substring(0, output.IndexOf("key=enter|LoginButton&result=success"));
		// A set, so a key printed twice counts once.
		HashSet<string> keys = new HashSet<string>();
		// The capture is the text after the bean's type name, up to the next comma or whitespace.
		foreach (Match m in Regex.Matches(login, "AssemblyCSharp\\.CardBean ([^,\\s]+)"))
		{
			keys.Add(m.Groups[1].Value);
		}
		return keys.Count;
	}

	/// <summary>Clicks on the tiles item000000 .. of a card list (missing ones are only reported).</summary>
	public static string ClickTiles(string table, int from, int to)
	{
		// Each click starts with "; ", so the result can follow a command directly. For example,
		// ClickTiles("t", 0, 1) gives "; click t/item000000/card_item_btn; click
		// t/item000001/card_item_btn".
		StringBuilder commands = new StringBuilder();
		// The range is inclusive at both ends. If from is greater than to, the result is empty.
		for (int i = from; i <= to; i++)
		{
			// D6 pads the index to six digits, so 16 becomes item000016.
			commands.Append("; click ").Append(table).Append("/item").Append(i.ToString("D6")).Append("/card_item_btn");
		}
		return commands.ToString();
	}

	[Fact]
	public void MyCardsListTheirStatsAndOpenTheDetails()
	{
		// Opens the list, reads the first tile, opens its info popup, then opens its detail page.
		// The frames steps let each page build before it is printed.
		string output = PlayerRun.Run(Enter + "; click ui/cards/btn-list; frames 5; print ui/cards/list/Label-num; print ui/cards/list/Label-bags;"
			+ " print ui/cards/list/table/item000000/card_item_btn/l_name; print ui/cards/list/table/item000000/card_item_btn/l_lv; print ui/cards/list/table/item000000/card_item_btn/l_hp;"
			+ " click ui/cards/list/table/item000000/card_item_btn; frames 3; print ui/cards/info/Label_name; print ui/cards/info/Label-hp; print ui/cards/info/Label_loc;"
			+ " print ui/cards/info/fushuxing/kezhi; print ui/cards/info/xingxing/LabelX2; print ui/cards/info/jingyantiao/shenjiajy;"
			+ " click ui/cards/info/bg/frame/btn-xq; frames 3; print ui/cards/detail; print ui/cards/detail/Label-name; print ui/cards/detail/Label-HP");
		// The owned count must equal the distinct CardBeans pushed at login, so changing the data
		// file does not break this test.
		Assert.Contains("UILabel text=拥有球星：" + LoginCards(output), output);
		Assert.Contains("UILabel text=球星上限：40", output);
		// the first tile: the only two-star card, 铁手门将 (1012) at level 9: HP 600 + 25 * 9
		Assert.Contains("UILabel text=等级：9", output);
		Assert.Contains("UILabel text=血值：825", output);
		// The info popup shows the same 825 inside colour markup.
		Assert.Contains("UILabel text=\"血值  [ffff00]825[-]\"", output);
		Assert.Contains("UILabel text=[ffff00]门将[-]", output);
		Assert.Contains("UILabel text=克制中场(蓝色)", output);
		Assert.Contains("UILabel text=Max:二星", output);
		Assert.Contains("UILabel text=150万", output);
		// the card page is given the card kind only, so it shows it at level 1 (HP 600)
		Assert.Contains("detail active=True", output);
		Assert.Contains("UILabel text=Hp：[ff0000]600[-]", output);
	}

	[Fact]
	public void TheLineUpViewMarksTheFiveLineUpCards()
	{
		// Prints the line-up mark of tiles 0 to 24. The path is quoted because it holds spaces and
		// parentheses.
		StringBuilder marks = new StringBuilder();
		for (int i = 0; i <= 24; i++)
		{
			marks.Append("; print \"ui/cards/leaders/Offset3/item" + i.ToString("D6") + "/Sprite (txt_leader)\"");
		}
		string output = PlayerRun.Run(Enter + "; click ui/cards/btn-leaders; frames 5; print \"ui/cards/leaders/Offset3/item000000/label(level)\"" + marks);
		// by level: 1012 at level 9 first
		Assert.Contains("tk2dTextMesh text=Lv.9", output);
		// Exactly five marks are shown.
		Assert.Equal(5, Regex.Matches(output, "Sprite \\(txt_leader\\) active=True").Count);
		// Every other printed mark is hidden. With N cards at login that gives N - 5 hidden marks,
		// so one tile with a mark is expected for each owned card.
		Assert.Equal(LoginCards(output) - 5, Regex.Matches(output, "Sprite \\(txt_leader\\) active=False").Count);
	}

	[Fact]
	public void ChoosingACardForASlotSendsItAndTheTeamTotalsFollowTheReply()
	{
		// Reads the team totals, chooses slot 1, picks the first tile of the choose list, then
		// waits 30 frames for the reply before reading the totals again.
		string output = PlayerRun.Run(Enter + "; click ui/cards/btn-team; frames 3; print ui/cards/team/Label-hp; print ui/cards/team/Label-attack-qianfeng;"
			+ " click ui/cards/team/slot1; frames 5; click ui/cards/teamchoose/table/item000000/card_item_btn; frames 30;"
			+ " print ui/cards/team; print ui/cards/team/Label-hp; print ui/cards/team/Label-defence; print ui/cards/team/Label-attack-qianfeng; print ui/cards/team/Label-attack-menjiang");
		// before: 1001, 1011, 1021, 1031, 1041 at level 1
		Assert.Contains("UILabel text=1788", output);
		// Contains only checks that a text appears somewhere. The order in which values were
		// printed is not checked.
		Assert.Contains("UILabel text=84", output);
		// By default . does not match a newline, so the card id 5010 and slot 1 must both be on
		// the ChooseFight request line.
		Assert.Matches("logic f_page=CardLogic\\|ChooseFight.*sChooseCardID=5010&sCardFightSeq=1", output);
		Assert.Contains("team active=True", output);
		// slot 1 now holds 1012 at level 9: HP 825 + 418 + 366 + 334 + 355, mean DEF 378 / 5
		Assert.Contains("UILabel text=2298", output);
		// 378 / 5 = 75.6 is shown as 75, so the label drops the fraction.
		Assert.Contains("UILabel text=75", output);
		// Together with 129, this is expected from the two attack labels printed after HP and
		// defence.
		Assert.Contains("UILabel text=0", output);
		Assert.Contains("UILabel text=129", output);
	}
}

/// <summary>The cards: levelling up with materials, the star-up after a draw.</summary>
public class CardUpTests
{
	/// <summary>
	/// The level-up page, where the card and its material slots are shown.
	/// </summary>
	private const string Compose = "ui/cards/compose";

	/// <summary>
	/// The popup that lists the cards which can be used as materials.
	/// </summary>
	private const string Material = "ui/cards/material-choose";

	[Fact]
	public void MaterialsGiveTheirExpForTheirPriceAndTheConfirmSendsNothing()
	{
		// Picks the first card, reads the EXP still needed, fills the first material slot with two
		// tiles, confirms, reads the compose labels, then presses the start button.
		string output = PlayerRun.Run(HomeTests.Enter + "; click ui/cards/btn-up; frames 5; click ui/cards/upchoose/table/item000000/card_item_btn; frames 3;"
			+ " print " + Compose + "/Label-needscore; click " + Compose + "/Button-null-1; frames 5; click " + Material + "/table/item000000/card_item_btn;"
			+ " click " + Material + "/table/item000001/card_item_btn; frames 2; print " + Material + "/Label-money; print " + Material + "/Label-score;"
			+ " click " + Material + "/btn-qd; frames 5; print " + Compose + "/Label-term-god; print " + Compose + "/Label-exp; print " + Compose + "/Label-lv;"
			+ " print " + Compose + "/Label-HP-Add; click " + Compose + "/btn-kshc; frames 20; print " + Compose);
		// 1012 at level 9 with 5400 of the 5500 that level 10 needs
		Assert.Contains("UILabel text=还需：100", output);
		// two EXP cards: 100 EXP each, 10 coins per EXP
		Assert.Contains("UILabel text=所需金钱:2000", output);
		Assert.Contains("UILabel text=提供经验:200", output);
		// 200 EXP at 10 coins each costs 2000 coins.
		Assert.Contains("UILabel text=消耗：2000", output);
		Assert.Contains("UILabel text=[00ff00]200[-]", output);
		// 5400 + 200 = 5600 passes the 5500 needed, so the level goes up by 1.
		Assert.Contains("UILabel text=[00ff00]1[-]", output);
		Assert.Contains("UILabel text=[00ff00]+25[-]", output);
		Assert.Contains("compose active=True", output);
		// Only the output after the start click is searched. No logic request may appear there.
		Assert.DoesNotContain("logic f_page=", output.Substring(output.IndexOf("> click " + Compose + "/btn-kshc")));
	}

	[Fact]
	public void ADrawnDuplicateRaisesTheCardsPriceAndStar()
	{
		// The star-up panel on the draw result page.
		const string R = "ui/choukaresult/compound";
		// The data pair turns the draw's result from 1051 into 4001, a card already owned, so the
		// draw produces a duplicate.
		string output = PlayerRun.Run(HomeTests.Enter + "; click ui/btn-store; frames 3; click ui/store/Button1; frames 40; click ui/chouka/Button-shake; frames 60;"
			+ " print " + R + "/label_name; print " + R + "/sj_old; print " + R + "/sj; print " + R + "/gj_old; print " + R + "/gj;"
			// the merge animation's clip shows sx (the engine's part; no code does)
			+ " show " + R + "/sx; frames 120; print " + R + "/ts; print " + R + "/ts/Label_sxcg; print \"" + R + "/cardmin/playerimg(Clone)/l_xx\";"
			+ " frames 160; click " + R + "/ts/btn-go; frames 3; print " + R,
			PlayerRun.Data(null, "resultinfo=1051", "resultinfo=4001"));
		// The draw is sent as a shop purchase.
		Assert.Contains("logic f_page=ShopLogic|shopping", output);
		// the owned 钢铁中卫 4001 (level 3, 50万) and the drawn one: 100万, two stars (4002)
		Assert.Contains("UILabel text=钢铁中卫", output);
		Assert.Contains("UILabel text=[93B4D5]身价：[ffffff]50万", output);
		// The new price is shown in green, next to the old 50万.
		Assert.Contains("UILabel text=[00ff00]100万", output);
		Assert.Contains("UILabel text=[93B4D5]攻击：[ffffff]64", output);
		// The attack rises from 64 to 92.
		Assert.Contains("UILabel text=[00ff00]92", output);
		Assert.Contains("ts active=True", output);
		// Printed narrows the check to the lines printed for that one path.
		Assert.Contains("Label_sxcg active=True", PlayerRun.Printed(output, R + "/ts/Label_sxcg"));
		// The indented lines after l_xx are its printed children. One of them must read 2, the new
		// star count.
		Assert.Matches("l_xx active=True[^\\n]*\\r?\\n(  [^\\n]*\\r?\\n)*  UILabel text=2", output);
		// btn-go closes the star-up panel.
		Assert.Contains("compound active=False", output);
	}

	[Fact]
	public void MaterialPicksStopAtSix()
	{
		// Clicks 17 material tiles, 0 to 16, which is more than the slots can hold.
		string output = PlayerRun.Run(HomeTests.Enter + "; click ui/cards/btn-up; frames 5; click ui/cards/upchoose/table/item000000/card_item_btn; frames 3;"
			+ " click " + Compose + "/Button-null-1; frames 5" + CardTests.ClickTiles(Material + "/table", 0, 16) + "; frames 2; print ui/CapacityAll;"
			+ " click " + Material + "/btn-qd; frames 5; print " + Compose + "/btn-kap6; print " + Compose + "/Button-null-6");
		Assert.Contains("children=[capacity_max]", output);
		// The sixth slot is filled and its empty button is hidden.
		Assert.Contains("btn-kap6 active=True", output);
		Assert.Contains("Button-null-6 active=False", output);
	}
}

/// <summary>The cards: selling, the handbook, club capacity.</summary>
public class CardSellTests
{
	/// <summary>
	/// The selling page; its table and the card_sell summary hang under it.
	/// </summary>
	private const string Sell = "ui/cards/sell";

	[Fact]
	public void SellingPicksUpToTenUnlockedCardsAndCountsTheirPrice()
	{
		StringBuilder marks = new StringBuilder();
		// Each tile prints its lock sprite first and then its pick sprite. The matches below rely
		// on that pairing.
		for (int i = 0; i <= 24; i++)
		{
			string tile = Sell + "/table/item" + i.ToString("D6") + "/card_item_btn";
			marks.Append("; print \"" + tile + "/Sprite (cs_suo)\"; print \"" + tile + "/Sprite (cs_chark)\"");
		}
		// Reads the count, clicks all 25 tiles, reads the count, the money and every tile's
		// sprites, then clears the picks with btn-qc.
		string output = PlayerRun.Run(HomeTests.Enter + "; click ui/cards/btn-sell; frames 5; print " + Sell + "/card_sell/Label-info-sl" + CardTests.ClickTiles(Sell + "/table", 0, 24)
			+ "; frames 2; print " + Sell + "/card_sell/Label-info-sl; print " + Sell + "/card_sell/Label-info-yl" + marks
			+ "; click " + Sell + "/card_sell/btn-qc; frames 2; print " + Sell + "/card_sell/Label-info-sl; print " + Sell + "/card_sell/Label-info-yl");
		Assert.Contains("UILabel text=数量:0/10", output);
		// Clicking 25 tiles still gives 10/10, so the picks stop at ten.
		Assert.Contains("UILabel text=数量:10/10", output);
		// the two-star 1012 (200) and nine one-star cards (100 each)
		Assert.Contains("UILabel text=金钱:1100", output);
		MatchCollection states = Regex.Matches(output, "Sprite \\((cs_suo|cs_chark)\\) active=(True|False)");
		int locked = 0, picked = 0, free = 0;
		// The index steps by pairs. A trailing unpaired match is skipped.
		for (int i = 0; i + 1 < states.Count; i += 2)
		{
			bool isLocked = states[i].Groups[2].Value == "True", isPicked = states[i + 1].Groups[2].Value == "True";
			// A locked card is never picked.
			Assert.False(isLocked && isPicked);
			locked += isLocked ? 1 : 0;
			picked += isPicked ? 1 : 0;
			free += isLocked ? 0 : 1;
		}
		Assert.Equal(5, locked);
		Assert.Equal(10, picked);
		// More than ten cards are unlocked, so the limit of ten comes from the cap and not from a
		// shortage of cards.
		Assert.True(free > 10);
		// After btn-qc clears the picks, the money falls back to 0.
		Assert.Contains("UILabel text=金钱:0", output);
	}

	[Fact]
	public void TheHandbookNamesTheCardsEverOwnedAndItsDetailsGoBackToIt()
	{
		StringBuilder rows = new StringBuilder();
		for (int i = 0; i <= 20; i++)
		{
			// Handbook rows are named by the bare six-digit index, without the item prefix.
			rows.Append("; print ui/cards/handbook/table/" + i.ToString("D6") + "/list-syscard-btn/Label");
		}
		StringBuilder clicks = new StringBuilder();
		// Clicks rows 0 to 5 in turn, before the info popup is read.
		for (int i = 0; i <= 5; i++)
		{
			clicks.Append("; click ui/cards/handbook/table/" + i.ToString("D6") + "/list-syscard-btn");
		}
		string output = PlayerRun.Run(HomeTests.Enter + "; click ui/cards/btn-handbook; frames 5" + rows + clicks + "; frames 3; print ui/cards/info/Label_name; print ui/cards/info/Label-hp"
			+ "; click ui/cards/info/bg/frame/btn-xq; frames 3; print ui/cards/detail; click ui/cards/detail/btn-back; frames 3; print ui/cards/detail; print ui/cards/list; print ui/cards/handbook");
		// the highest card id, the boss card, was never owned
		Assert.Contains("UILabel text=No.0", output);
		// of 红星前锋 (1001, 1002, 1003) and 钢铁中卫 (4001, 4002) only the owned one-star cards are named
		Assert.Single(Regex.Matches(output, "UILabel text=红星前锋\\r?\\n"));
		// \r?\n makes the name end the label, so longer names are not counted.
		Assert.Equal(2, Regex.Matches(output, "UILabel text=钢铁中卫\\r?\\n").Count);
		// the first owned row (4001) opens the popup at level 1: HP 360 + 16
		Assert.Contains("UILabel text=\"血值  [ffff00]376[-]\"", output);
		// its details go back to the handbook, not to my cards
		string back = output.Substring(output.IndexOf("> click ui/cards/detail/btn-back", StringComparison.Ordinal));
		// The whole output is searched here, so this shows the detail page was open before going
		// back.
		Assert.Contains("detail active=True", output);
		Assert.Contains("detail active=False", PlayerRun.Printed(back, "ui/cards/detail"));
		Assert.Contains("list active=False", PlayerRun.Printed(back, "ui/cards/list"));
		Assert.Contains("handbook active=True", PlayerRun.Printed(back, "ui/cards/handbook"));
		Assert.DoesNotContain("Exception", back);
	}

	[Fact]
	public void BuyingClubCapacitySendsThePurchaseAndTheCapacityGrows()
	{
		// Reads the bag price and the second row, opens its buy popup, buys, waits for the reply,
		// then reads the new limit on the list page.
		string output = PlayerRun.Run(HomeTests.Enter + "; click ui/cards/btn-bag; frames 5; print ui/cards/bag/Label-price; print ui/cards/bag/table/item000001/l_name;"
			+ " click ui/cards/bag/table/item000001/Button; frames 3; print ui/cards/bagbuy/l_price; print ui/cards/bagbuy/l_totalGold; click ui/cards/bagbuy/btn-buy; frames 30;"
			+ " print ui/CapacityAll/capacity_buy/Label-info; click ui/cards/btn-list; frames 3; print ui/cards/list/Label-bags");
		Assert.Contains("UILabel text=[921d36]价格：50宝石[-]", output);
		Assert.Contains("UILabel text=俱乐部容量", output);
		// 50 gems raise the capacity from 40 to 45.
		Assert.Contains("UILabel text=用50宝石将俱乐部容量从40扩展到45[-]", output);
		Assert.Contains("UILabel text=当前拥有宝石：3000[-]", output);
		// The purchase request must carry the goods id 21 on the same line.
		Assert.Matches("logic f_page=ShopLogic\\|shopping.*sGoodsID=21", output);
		Assert.Contains("UILabel text=购买成功", output);
		// The list page's limit follows the purchase: 40 + 5 = 45.
		Assert.Contains("UILabel text=球星上限：45", output);
	}

	[Fact]
	public void TooFewGemsForCapacityGoesToTheTopUpPage()
	{
		// The data pair leaves only 30 gems, fewer than the 50 that are needed.
		string output = PlayerRun.Run(HomeTests.Enter + "; click ui/cards/btn-bag; frames 5; click ui/cards/bag/table/item000001/Button_del; frames 3; print ui/cards/topup; print ui/cards/topup/Label-info",
			PlayerRun.Data(null, "int OpiGold 3000", "int OpiGold 30"));
		Assert.Contains("topup active=True", output);
		// 50 - 30 = 20 gems are missing, and 20 × 0.1 = 2 yuan.
		Assert.Contains("亲！钻石还缺20个,需充值2元(钻石0.1元/个),快去充值吧!", output);
		// No purchase is sent.
		Assert.DoesNotContain("ShopLogic|shopping", output);
	}
}
