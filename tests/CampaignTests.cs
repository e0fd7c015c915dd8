/*
 * Drives the game through scripted command strings and checks the campaign from the results. Each
 * script is a semicolon-separated list of commands such as click, frames, wait, print, touch, send
 * and scene, and is run by PlayerRun.Run against server data built from (old, new) text pairs. The
 * tests then assert on the printed component states and on the server requests logged in the same
 * output. The paths are built in layers: Enter leads to Map, and CampaignTestsFight.Friends and
 * Info build on Map, as does FightTests.Enter. Some tests cut the output at the echo of a command
 * ("> ...") so that a check reads only the prints made before or after that step. AssetsWith
 * copies StreamingAssets with one SQL text changed, for tests that need different stage rules.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The campaign: the league map and a league's stages, the other players.</summary>
public class CampaignTests
{
	/// <summary>
	/// The start sequence plus 20 frames for the home page to settle; the scripts in this file
	/// start from it, directly or through Map.
	/// </summary>
	public const string Enter = StartTests.Enter + "; frames 20";

	/// <summary>
	/// Clicking the home page's match button opens the league map. FightTests.Enter and
	/// CampaignTestsFight.Friends extend this string, so changing its frame counts shifts the
	/// timing of those scripts too.
	/// </summary>
	public const string Map = Enter + "; click ui/home/btn-match; frames 20";

	/// <summary>
	/// The map row that holds the league buttons. btn-mapN opens league N, and btn-mapN_dd holds
	/// that league's marker: dd for a passed league, zz for the current one, as the first test
	/// reads them.
	/// </summary>
	public const string Normal0 = "a/Anchor/match_page/normalBig/dragpanel/UIGrid/normal0";

	/// <summary>
	/// The small page of league 1. Its path is "normalSmall" plus the league digit, the same shape
	/// FightTests.Enter builds from a stage id's first character.
	/// </summary>
	public const string League1 = "a/Anchor/match_page/normalSmall1";

	public const string League2 = "a/Anchor/match_page/normalSmall2";

	/// <summary>
	/// The stand-in server's data with only the campaign's part (data.txt and data/campaign.txt), so
	/// that the progress, the line-up and the helpers are the campaign's own; text replaced in pairs.
	/// </summary>
	public static string Data(params string[] replace)
	{
		// Passes "campaign" as the one extra data file. The replace array is read as (old, new)
		// pairs, so Data("int OpiGold 3000", "int OpiGold 100") lowers the gems from 3000 to 100.
		return PlayerRun.Data(new string[] { "campaign" }, replace);
	}

	/// <summary>
	/// One run covers the map, then league 2's page, then the list view, and each assertion picks
	/// its print by path.
	/// </summary>
	[Fact]
	public void TheMapShowsTheLeaguesStarsAndLocksFromTheProgress()
	{
		// After the map prints, clicking btn-map2 and waiting 30 frames opens league 2. The list
		// view is read only after a wait on item000002's label, because its rows appear later than
		// the click.
		string output = PlayerRun.Run(Map + "; print " + Normal0 + "/btn-map1_dd/dd; print " + Normal0 + "/btn-map1_dd/dd/Labelddxing; print " + Normal0 + "/btn-map1_dd/dd/Labeldd; print " + Normal0 + "/zxian2/line1; print " + Normal0 + "/btn-map2_dd/zz/Labelzz; print a/Anchor/match_page/normalBig/ms/ms_Label"
			+ "; click " + Normal0 + "/btn-map2; frames 30; print " + League2 + "/title; print " + League2 + "/xinxi/btn2/dd/Labeldd; print " + League2 + "/xinxi/btn2/dd/xingxing/anspritexing0; print " + League2 + "/xinxi/btn2/dd/xingxing/anspritexing1; print " + League2 + "/xinxi/btn3/zz; print " + League2 + "/xinxi/btn3/zz/Labelzz; print " + League2 + "/xinxi/btn4/zz; print " + League2 + "/xinxi/btn4/dd"
			+ "; click ui/home/btn-list; wait a/Anchor/match_page/bigList/table/item000002/Button/Label; print a/Anchor/match_page/bigList/table/item000002/Button/Label; print a/Anchor/match_page/bigList/table/item000001/Button/Label_name; print a/Anchor/match_page/bigList/table/item000001/olistanimnew", Data());
		// league 1 passed: 3+3+2+3+1+2 of 6*3 stars, its line drawn; league 2 is the current one
		Assert.Contains("dd active=True", PlayerRun.Printed(output, Normal0 + "/btn-map1_dd/dd"));
		Assert.Contains("UILabel text=[eae77c]14/18[-]", PlayerRun.Printed(output, Normal0 + "/btn-map1_dd/dd/Labelddxing"));
		Assert.Contains("UILabel text=西甲", PlayerRun.Printed(output, Normal0 + "/btn-map1_dd/dd/Labeldd"));
		// The line between league 1 and league 2 is read through its slider value, and 1 means
		// fully drawn.
		Assert.Contains("sliderValue=1", PlayerRun.Printed(output, Normal0 + "/zxian2/line1"));
		Assert.Contains("UILabel text=意甲", PlayerRun.Printed(output, Normal0 + "/btn-map2_dd/zz/Labelzz"));
		Assert.Contains("UILabel text=欧洲", PlayerRun.Printed(output, "a/Anchor/match_page/normalBig/ms/ms_Label"));
		// league 2's stages: 201 and 202 passed (202 with one star), 203 the current, 204 locked
		Assert.Contains("UILabel text=意甲", PlayerRun.Printed(output, League2 + "/title"));
		Assert.Contains("UILabel text=意甲第2场", PlayerRun.Printed(output, League2 + "/xinxi/btn2/dd/Labeldd"));
		// The regex requires the sprite name to end at the line's end. A plain
		// Contains("tub_xiaoxx") would also match tub_xiaoxx_1. So the first star has the plain
		// name and the second has the _1 name, which is the one star of stage 202.
		Assert.Matches("(?m)spriteName=tub_xiaoxx\\s*$", PlayerRun.Printed(output, League2 + "/xinxi/btn2/dd/xingxing/anspritexing0"));
		Assert.Contains("spriteName=tub_xiaoxx_1", PlayerRun.Printed(output, League2 + "/xinxi/btn2/dd/xingxing/anspritexing1"));
		// Stage 203 shows its current-stage zz marker; stage 204 shows neither zz nor dd, which is
		// how a locked stage looks here.
		Assert.Contains("zz active=True", PlayerRun.Printed(output, League2 + "/xinxi/btn3/zz"));
		Assert.Contains("UILabel text=意甲第3场", PlayerRun.Printed(output, League2 + "/xinxi/btn3/zz/Labelzz"));
		Assert.Contains("zz active=False", PlayerRun.Printed(output, League2 + "/xinxi/btn4/zz"));
		Assert.Contains("dd active=False", PlayerRun.Printed(output, League2 + "/xinxi/btn4/dd"));
		// the same as a list: rows up to the current league, which is marked
		Assert.Contains("UILabel text=[eae77c]14/18[-]", PlayerRun.Printed(output, "a/Anchor/match_page/bigList/table/item000002/Button/Label"));
		Assert.Contains("UILabel text=意甲", PlayerRun.Printed(output, "a/Anchor/match_page/bigList/table/item000001/Button/Label_name"));
		Assert.Contains("olistanimnew active=True", PlayerRun.Printed(output, "a/Anchor/match_page/bigList/table/item000001/olistanimnew"));
	}

	/// <summary>
	/// Wins stage 203 with the line-up at level 400 (Cards400), then goes through the result page
	/// and declines the friend request, so league 2's page opens on its own.
	/// </summary>
	[Fact]
	public void ANewlyOpenedStageDrawsItsLineAndOpensItsLock()
	{
		// the current stage 203 won: after the result and the add-helper page, the league page opens
		// with the next stage to open (sOpenNewSession)
		string output = PlayerRun.Run(FightTestsWin.Win("203", 4) + "; " + FightTestsWin.Result + "; wait ui/fightwin/button_qd; click ui/fightwin/button_qd; wait ui/friendadd; click ui/friendadd/btn-no; wait " + League2
			+ "; frames 3; print " + League2 + "/xian2/line2; print " + League2 + "/xinxi/btn3/zz; frames 80; print " + League2 + "/xian2/line2; print " + League2 + "/zSuoAndXian; print " + League2 + "/xinxi/btn3/zz",
			FightTests.Data(FightTests.Cards400[0], FightTests.Cards400[1]));
		// The prefix up to the last "> frames 80" echo holds only the prints made 3 frames after
		// the page opened. At that point stage 3's line has just started (0.05) and its zz marker
		// is still hidden.
		string drawing = output.Substring(0, output.LastIndexOf("> frames 80", StringComparison.Ordinal));
		Assert.Contains("sliderValue=0.05", PlayerRun.Printed(drawing, League2 + "/xian2/line2"));
		Assert.Contains("zz active=False", PlayerRun.Printed(drawing, League2 + "/xinxi/btn3/zz"));
		// These checks use the whole output and expect the state after the 80 frames: the line
		// full, the lock animation played for suo3, and zz shown.
		Assert.Contains("sliderValue=1", PlayerRun.Printed(output, League2 + "/xian2/line2"));
		Assert.Contains("playsuoanim suo_isback=False suoother=suo3 zz=zz", PlayerRun.Printed(output, League2 + "/zSuoAndXian"));
		Assert.Contains("zz active=True", PlayerRun.Printed(output, League2 + "/xinxi/btn3/zz"));
	}

	[Fact]
	public void AStageWithPlayersOpensTheirListAndTheirProfilesInTurn()
	{
		// The heads button on stage 102's slot in league 1; clicking it opens the players' list
		// grid held in list.
		string head = League1 + "/xinxi/btn2/map-f-head/list-qqfriend-map/Button";
		string list = League1 + "/xinxi/btn2/map-f-list/friend-list/UIGrid";
		// Opens the second row's profile, closes it, then opens the first row's profile, all in
		// one run.
		string output = PlayerRun.Run(Map + "; click " + Normal0 + "/btn-map1; frames 50; click " + head + "; frames 10; print " + list + "; click " + list + "/item000002/Button; frames 5; print a/Anchor/match_page/mapfriend/Label_name; print a/Anchor/match_page/mapfriend/Label_lv; print a/Anchor/match_page/mapfriend/Label_1; print a/Anchor/match_page/mapfriend/Label_2; print a/Anchor/match_page/mapfriend/card_boss/mykp1/l_name; print a/Anchor/match_page/mapfriend/card_boss/mykp1/l_Lv"
			+ "; click a/Anchor/match_page/mapfriend/btn-close; frames 3; click " + list + "/item000001/Button; frames 5; print a/Anchor/match_page/mapfriend/Label_name", Data());
		// second starts at the echo of the close click, and output is trimmed to end there.
		// Because of this, the request count and the profile prints below cover only the first
		// opening.
		string second = output.Substring(output.IndexOf("> click a/Anchor/match_page/mapfriend/btn-close", StringComparison.Ordinal));
		output = output.Substring(0, output.Length - second.Length);
		// Exactly one getSmallSessionUser request appears before the close, and it names big
		// session 1. So listing two players and opening one profile made no request for the stage
		// itself, unlike the one-player case below.
		Assert.Contains("sBigSessionID=1", PlayerRun.Requests(output, "fight|getSmallSessionUser")[0].Value);
		Assert.Single(PlayerRun.Requests(output, "fight|getSmallSessionUser"));
		Assert.Contains("children=[item000001, item000002]", PlayerRun.Printed(output, list));
		Assert.Contains("UILabel text=禁区之狐", PlayerRun.Printed(output, "a/Anchor/match_page/mapfriend/Label_name"));
		Assert.Contains("UILabel text=玩家等级：7", PlayerRun.Printed(output, "a/Anchor/match_page/mapfriend/Label_lv"));
		Assert.Contains("UILabel text=天梯层数：3", PlayerRun.Printed(output, "a/Anchor/match_page/mapfriend/Label_1"));
		Assert.Contains("UILabel text=征战进度：西甲第2场", PlayerRun.Printed(output, "a/Anchor/match_page/mapfriend/Label_2"));
		Assert.Contains("UILabel text=飞翼边锋", PlayerRun.Printed(output, "a/Anchor/match_page/mapfriend/card_boss/mykp1/l_name"));
		Assert.Contains("UILabel text=Lv:6", PlayerRun.Printed(output, "a/Anchor/match_page/mapfriend/card_boss/mykp1/l_Lv"));
		// closed, the profile opens again with the next player
		Assert.Contains("UILabel text=西甲老将", PlayerRun.Printed(second, "a/Anchor/match_page/mapfriend/Label_name"));
	}

	/// <summary>
	/// With one player on stage 201, clicking the head opens no list. Instead it sends a further
	/// request and shows that player's profile directly.
	/// </summary>
	[Fact]
	public void AStageWithOnePlayerAsksTheServerAndOpensHisProfile()
	{
		string head = League2 + "/xinxi/btn1/map-f-head/list-qqfriend-map/Button";
		string output = PlayerRun.Run(Map + "; click " + Normal0 + "/btn-map2; frames 50; click " + head + "; frames 40; print " + League2 + "/xinxi/btn1/map-f-list; print a/Anchor/match_page/mapfriend/Label_name; print a/Anchor/match_page/mapfriend/Label_2", Data());
		// Two requests are expected. The second one names stage 201, and the list panel stays
		// inactive.
		MatchCollection requests = PlayerRun.Requests(output, "fight|getSmallSessionUser");
		Assert.Equal(2, requests.Count);
		Assert.Contains("sSmallSessionID=201", requests[1].Value);
		Assert.Contains("map-f-list active=False", PlayerRun.Printed(output, League2 + "/xinxi/btn1/map-f-list"));
		Assert.Contains("UILabel text=意甲新星", PlayerRun.Printed(output, "a/Anchor/match_page/mapfriend/Label_name"));
		Assert.Contains("UILabel text=征战进度：意甲第1场", PlayerRun.Printed(output, "a/Anchor/match_page/mapfriend/Label_2"));
	}
}

/// <summary>The campaign: the helpers, the stage info, the props, entering the fight.</summary>
public class CampaignTestsFight
{
	/// <summary>
	/// Map, league 2, then stage 203's button (btn3). The 50 frames let the helper list arrive and
	/// fill.
	/// </summary>
	public const string Friends = CampaignTests.Map + "; click " + CampaignTests.Normal0 + "/btn-map2; frames 20; click " + CampaignTests.League2 + "/xinxi/btn3; frames 50";

	/// <summary>
	/// The helpers' table. FightTests.Enter takes item000001 (ff20001), and Info takes item000002
	/// (ff20002).
	/// </summary>
	public const string Table = "a/Anchor/match_page/friend/table";

	/// <summary>Stage 203 with the helper 边路小马 (ff20002).</summary>
	public const string Info = Friends + "; click " + Table + "/item000002/Button; frames 20";

	/// <summary>
	/// The stage info's prop rows a, b and c. In these tests c is owned twice and costs 20000 gold,
	/// a costs 10000 gold, and b costs 150 gems.
	/// </summary>
	public const string Props = "a/Anchor/match_page/info/list-prop";

	[Fact]
	public void TheHelpersShowTheirCardsAndTheBackButtonReturnsToTheLeague()
	{
		// After the row prints, the table's back button is clicked; league 2's page must show
		// again and the helper page must be hidden.
		string output = PlayerRun.Run(Friends + "; print " + Table + "/item000002/Button/l_name; print " + Table + "/item000002/Button/l_lv; print " + Table + "/item000002/Button/l_hp; print " + Table + "/item000002/Button/l_defence; print " + Table + "/item000002/Button/l_attack; print " + Table + "/item000002/Button/l_cardname; print " + Table + "/item000002/Button/l_friend; print " + Table + "/item000001/Button/l_name; print " + Table + "/item000001/Button/l_friend"
			+ "; click a/Anchor/match_page/friend/btn-back; frames 5; print a/Anchor/match_page/friend; print " + CampaignTests.League2, CampaignTests.Data());
		// The first helper-list request names stage 203, the stage whose button opened the table.
		Assert.Contains("sSmallSessionID=203", PlayerRun.Requests(output, "FriendFightLogic|getFightFriendList")[0].Value);
		// the friend with the higher level first; card 1003 at level 12: HP 650+28*12, DEF 65+4*12, ATK 170+8*12
		Assert.Contains("UILabel text=边路小马[-]", PlayerRun.Printed(output, Table + "/item000002/Button/l_name"));
		Assert.Contains("UILabel text=等级：12", PlayerRun.Printed(output, Table + "/item000002/Button/l_lv"));
		Assert.Contains("UILabel text=血值：986[-]", PlayerRun.Printed(output, Table + "/item000002/Button/l_hp"));
		Assert.Contains("UILabel text=防御：113", PlayerRun.Printed(output, Table + "/item000002/Button/l_defence"));
		Assert.Contains("UILabel text=攻击：266", PlayerRun.Printed(output, Table + "/item000002/Button/l_attack"));
		Assert.Contains("UILabel text=红星前锋", PlayerRun.Printed(output, Table + "/item000002/Button/l_cardname"));
		// Only the friend row, item000002, shows the friend coin reward; the other helper's
		// l_friend label prints blank.
		Assert.Contains("UILabel text=好友:1000金币", PlayerRun.Printed(output, Table + "/item000002/Button/l_friend"));
		Assert.Contains("UILabel text=援军阿强[-]", PlayerRun.Printed(output, Table + "/item000001/Button/l_name"));
		Assert.Contains("UILabel text=\"\"", PlayerRun.Printed(output, Table + "/item000001/Button/l_friend"));
		Assert.Contains("friend active=False", PlayerRun.Printed(output, "a/Anchor/match_page/friend"));
		Assert.Contains("normalSmall2 active=True", PlayerRun.Printed(output, CampaignTests.League2));
	}

	[Fact]
	public void BackFromTheStageInfoGoesToTheLeagueAndFromThereToTheMap()
	{
		string output = PlayerRun.Run(Info + "; click a/Anchor/match_page/info/btn-back; frames 5; print a/Anchor/match_page/info; print " + CampaignTests.League2
			+ "; click " + CampaignTests.League2 + "/btn-back; frames 5; print " + CampaignTests.League2 + "; print a/Anchor/match_page/normalBig", CampaignTests.Data());
		// toMap is the echo of the click on league 2's back button. The prefix before it shows the
		// league page active after leaving the info page. The whole output then expects it
		// inactive and the map active.
		int toMap = output.IndexOf("> click " + CampaignTests.League2 + "/btn-back", StringComparison.Ordinal);
		Assert.Contains("info active=False", PlayerRun.Printed(output, "a/Anchor/match_page/info"));
		Assert.Contains("normalSmall2 active=True", PlayerRun.Printed(output.Substring(0, toMap), CampaignTests.League2));
		Assert.Contains("normalSmall2 active=False", PlayerRun.Printed(output, CampaignTests.League2));
		// the map, shown at the league left
		Assert.Contains("normalBig active=True", PlayerRun.Printed(output, "a/Anchor/match_page/normalBig"));
		// The map is initialised again at big session 2, the league the player left, rather than
		// at the first league.
		Assert.Contains("InitBigSessionMap sessionpanel=dragpanel initPoint=point sBigSessionID=2", PlayerRun.Printed(output, "a/Anchor/match_page/normalBig"));
	}

	[Fact]
	public void TheStageInfoComparesTheTeamWithTheRecommendedValues()
	{
		// Shortens the info panel's path for the prints below.
		string i = "a/Anchor/match_page/info/info";
		string output = PlayerRun.Run(Info + "; print " + i + "/Label_name; print " + i + "/Label_name1; print " + i + "/Button-k1/Label_name; print " + i + "/Button-k2/Label_name; print " + i + "/Button-k6/Label_name; print " + i + "/Label-hp; print " + i + "/Label-hp_com; print " + i + "/Label-defence; print " + i + "/Label-def_com; print " + i + "/Label-descri", CampaignTests.Data());
		Assert.Contains("UILabel text=意甲", PlayerRun.Printed(output, i + "/Label_name"));
		Assert.Contains("UILabel text=意甲第3场", PlayerRun.Printed(output, i + "/Label_name1"));
		// Slots k1 and k2 show line-up cards. k6 shows the chosen helper's card, the same card
		// name as ff20002's row in the helper table.
		Assert.Contains("UILabel text=红星前锋", PlayerRun.Printed(output, i + "/Button-k1/Label_name"));
		Assert.Contains("UILabel text=铁手门将", PlayerRun.Printed(output, i + "/Button-k2/Label_name"));
		Assert.Contains("UILabel text=红星前锋", PlayerRun.Printed(output, i + "/Button-k6/Label_name"));
		// five level-1 cards: HP 315+418+366+334+355 = 1788 (green: at least 1600); DEF the mean
		// of 32, 64, 75, 42, 53 = 53 (red: below 260)
		Assert.Contains("UILabel text=[00ff00]1788", PlayerRun.Printed(output, i + "/Label-hp"));
		// The recommended values print without a colour code; only the team's own values are
		// coloured by the comparison.
		Assert.Contains("UILabel text=1600", PlayerRun.Printed(output, i + "/Label-hp_com"));
		Assert.Contains("UILabel text=[FF0000]53", PlayerRun.Printed(output, i + "/Label-defence"));
		Assert.Contains("UILabel text=260", PlayerRun.Printed(output, i + "/Label-def_com"));
		Assert.Contains("UILabel text=意甲第三战", PlayerRun.Printed(output, i + "/Label-descri"));
	}

	[Fact]
	public void PropsCheckTheGoldAndBuyWhatIsAffordable()
	{
		// Prints c's count, clicks c's buy (20000 gold asked with 10000 owned, refused by a
		// message popup), then clicks a's buy.
		string output = PlayerRun.Run(Info + "; print " + Props + "/c/l_num; click " + Props + "/c/btn; frames 3; print ui/CapacityAll/capacity_BuyProp/Label-info; click " + Props + "/a/btn; frames 20", CampaignTests.Data());
		// 2 owned; 20000 gold asked, 10000 owned
		Assert.Contains("UILabel text=2", PlayerRun.Printed(output, Props + "/c/l_num"));
		Assert.Contains("UILabel text=金币不足", PlayerRun.Printed(output, "ui/CapacityAll/capacity_BuyProp/Label-info"));
		// 10000 asked, 10000 owned: bought
		MatchCollection requests = PlayerRun.Requests(output, "PropLogic|BuyProp");
		Assert.Single(requests);
		Assert.Contains("PropKey=1", requests[0].Value);
	}

	[Fact]
	public void TooFewGemsForAPropGoesToTheTopUpPage()
	{
		// The pair lowers OpiGold, which these data files use for gems (see FightTests.User), from
		// 3000 to 100 before clicking b, which costs gems.
		string output = PlayerRun.Run(Info + "; click " + Props + "/b/btn; frames 5; print a/Anchor/match_page/buygold; print a/Anchor/match_page/buygold/Label-info; print a/Anchor/match_page/buygold/btn-gm", CampaignTests.Data("int OpiGold 3000", "int OpiGold 100"));
		// the week card costs 150 gems, 100 owned
		Assert.Contains("buygold active=True", PlayerRun.Printed(output, "a/Anchor/match_page/buygold"));
		// The shortfall is 150 - 100 = 50 gems, and 50 × 0.1 = 5 is the amount in the message. The
		// top-up button carries the same 50 as its parameter.
		Assert.Contains("亲！钻石还缺50个,需充值5元(钻石0.1元/个),快去充值吧!", PlayerRun.Printed(output, "a/Anchor/match_page/buygold/Label-info"));
		Assert.Contains("ParaValue=[50]", PlayerRun.Printed(output, "a/Anchor/match_page/buygold/btn-gm"));
		// The top-up page only opens here: neither a purchase nor a payment request is sent.
		Assert.Empty(PlayerRun.Requests(output, "PropLogic|BuyProp"));
		Assert.Empty(PlayerRun.Requests(output, "PayLogic|payDo"));
	}

	[Fact]
	public void EnteringTheStageLoadsTheFight()
	{
		// After the enter click, the capacity label is printed twelve times, 5 frames apart, so
		// the loading message is caught while it shows. The final scene command reports the scene
		// in which the run ended.
		string output = PlayerRun.Run(Info + "; click a/Anchor/match_page/info/jrbutton; frames 40" + string.Concat(Enumerable.Repeat("; frames 5; print ui/CapacityAll/capacity_/Label-info", 12)) + "; frames 20; scene", CampaignTests.Data());
		string request = PlayerRun.Requests(output, "fight|enterFight")[0].Value;
		Assert.Contains("sSmallSessionID=203", request);
		// The helper uid 20002 comes from Info's choice of table row item000002.
		Assert.Contains("sFriendUID=20002", request);
		// the luck prop owned is used; the bomb owned is passed on
		Assert.Contains("randomluky=scoreup", request);
		Assert.Contains("boomnum=pu6", request);
		// Only one enterFight request is sent, even though the script waits well past the click.
		Assert.Single(PlayerRun.Requests(output, "fight|enterFight"));
		Assert.Contains("UILabel text=赛场准备中", output);
		// Only the text after the last "> scene" echo is searched, so an earlier scene name
		// elsewhere in the output cannot satisfy the check.
		Assert.Contains("scene iosfight", output.Substring(output.LastIndexOf("> scene", StringComparison.Ordinal)));
	}

	[Fact]
	public void ARefusedEntryShowsNoEnergyAndStaysOnThePage()
	{
		// The pair appends an indented reply line to enterFight's entry in the data, so the server
		// answers result=fail.
		string output = PlayerRun.Run(Info + "; click a/Anchor/match_page/info/jrbutton; frames 100; print ui/CapacityAll/capacity_/Label-info; scene", CampaignTests.Data("logic fight|enterFight", "logic fight|enterFight\n  reply result=fail"));
		Assert.Single(PlayerRun.Requests(output, "fight|enterFight"));
		Assert.Contains("UILabel text=精力不足", PlayerRun.Printed(output, "ui/CapacityAll/capacity_/Label-info"));
		// After the refusal the run ends still in the ui_a scene, with the energy message shown.
		Assert.Contains("scene ui_a", output.Substring(output.LastIndexOf("> scene", StringComparison.Ordinal)));
	}
}

/// <summary>The campaign: activity matches and the endless ladder.</summary>
public class CampaignTestsEvents
{
	/// <summary>
	/// The activity stage list under the activity page.
	/// </summary>
	public const string Small = "ui/activesmall/list";

	/// <summary>The progress past stage 206, where the activity matches open.</summary>
	public static readonly string[] Past206 = { "string OpsSmallSessionID 203", "string OpsSmallSessionID 206" };

	[Fact]
	public void ActivityMatchesListTheLeaguesAndTheStagesFightsLeftToday()
	{
		// Opens the activity page, the weekend cup, and the list of its stages. It then clicks a
		// stage and returns with the helper page's back button.
		string output = PlayerRun.Run(CampaignTests.Enter + "; click ui/home/btn-hdss; wait ui/active/biglist/1item1; print ui/active/biglist/1item1/Button/Label_name; print ui/active/biglist/1item1/Button/Label_info; print ui/active/biglist/1item1/Button/Label_time; click ui/active/biglist/1item1/Button; wait " + Small + "/1item2; frames 5; print " + Small + "/1item2/Button/Label_name; print " + Small + "/1item2/Button/Label_rest; print " + Small + "/1item2/Button/Label_sprite; print " + Small + "/1item1/Button/Label_rest"
			+ "; click " + Small + "/1item2/Button; wait a/Anchor/match_page/friend/table/item000001; click a/Anchor/match_page/friend/btn-back; frames 5; print ui/activesmall", CampaignTests.Data(Past206));
		Assert.Contains("UILabel text=周末杯", PlayerRun.Printed(output, "ui/active/biglist/1item1/Button/Label_name"));
		Assert.Contains("UILabel text=活动赛事,每场每天限打3次", PlayerRun.Printed(output, "ui/active/biglist/1item1/Button/Label_info"));
		// The hours left depend on the current time, so only the label's shape is checked.
		Assert.Matches("UILabel text=关闭剩余\\[ffffff\\][0-9]+\\[-\\]小时", PlayerRun.Printed(output, "ui/active/biglist/1item1/Button/Label_time"));
		// 301: 3 a day, 2 fought today; 302: none fought
		Assert.Contains("UILabel text=周末杯初赛", PlayerRun.Printed(output, Small + "/1item2/Button/Label_name"));
		Assert.Contains("UILabel text=今日剩余[ffffff]1[-]次", PlayerRun.Printed(output, Small + "/1item2/Button/Label_rest"));
		Assert.Contains("UILabel text=精力[ffffff]2[-]", PlayerRun.Printed(output, Small + "/1item2/Button/Label_sprite"));
		Assert.Contains("UILabel text=今日剩余[ffffff]3[-]次", PlayerRun.Printed(output, Small + "/1item1/Button/Label_rest"));
		// a stage leads to the helpers, whose back button returns to the activity stages
		Assert.Contains("sSessionType=active", PlayerRun.Requests(output, "FriendFightLogic|getFightFriendList")[0].Value);
		// The helper page's back button leaves the activity stage list active.
		Assert.Contains("activesmall active=True", PlayerRun.Printed(output, "ui/activesmall"));
	}

	[Fact]
	public void AStageWithASpecialDropPreviewsItsCards()
	{
		// Clicks the stage and its first helper, then reads the drop preview's first and third
		// card slots.
		string output = PlayerRun.Run(CampaignTests.Enter + "; click ui/home/btn-hdss; wait ui/active/biglist/1item1; click ui/active/biglist/1item1/Button; wait " + Small + "/1item2; frames 5; click " + Small + "/1item2/Button; wait a/Anchor/match_page/friend/table/item000001; click a/Anchor/match_page/friend/table/item000001/Button; frames 20; print a/Anchor/match_page/info/drop/card1; print a/Anchor/match_page/info/drop/card3", CampaignTests.Data(Past206));
		// stage 301's special drop lists the cards 1021|1031|1041, one a place
		Assert.Contains("AutoAddCardPrefab sCardSysID=1021", PlayerRun.Printed(output, "a/Anchor/match_page/info/drop/card1"));
		Assert.Contains("AutoAddCardPrefab sCardSysID=1041", PlayerRun.Printed(output, "a/Anchor/match_page/info/drop/card3"));
	}

	[Fact]
	public void ActivityMatchesOpenFromStage206()
	{
		// With the default progress at stage 203, the activity button is refused with a message
		// and the activity page stays hidden.
		string output = PlayerRun.Run(CampaignTests.Enter + "; click ui/home/btn-hdss; frames 3; print ui/CapacityAll/capacity_/Label-info; print ui/active", CampaignTests.Data());
		Assert.Contains("UILabel text=通意甲开放", PlayerRun.Printed(output, "ui/CapacityAll/capacity_/Label-info"));
		Assert.Contains("active active=False", PlayerRun.Printed(output, "ui/active"));
	}

	[Fact]
	public void AStageClosedTodayOrWithNoFightsLeftCannotBeEntered()
	{
		// 302 opens on tomorrow's weekday only (1 = Monday ... 7 = Sunday); 301's three fights are used
		int today = (int)DateTime.Now.DayOfWeek;
		// DayOfWeek counts Sunday as 0, so today % 7 + 1 is tomorrow on the 1 = Monday scale.
		// Wednesday (3) gives week4, Thursday; Saturday (6) gives week7, Sunday; Sunday (0) gives
		// week1, Monday.
		string assets = AssetsWith("'活动决赛','9001','',3,'day'", "'活动决赛','9001','',3,'week" + (today % 7 + 1) + "'");
		// The run gets the edited asset copy through UNITY_STREAMING_ASSETS_PATH. The last data
		// pair raises the stage's fights today from 2 to 3, using up its three fights.
		string output = PlayerRun.Run(CampaignTests.Enter + "; click ui/home/btn-hdss; frames 20; click ui/active/biglist/1item1/Button; frames 20; print " + Small + "; print " + Small + "/item1/Button/Label_time; print " + Small + "/item1/Button/Label_sprite; print " + Small + "/item1/Button/Label_rest; print " + Small + "/1item2/Button/Label_rest; click " + Small + "/1item2/Button; frames 3; print ui/CapacityAll/capacity_Button/Label-info; click " + Small + "/item1/Button; frames 50",
			CampaignTests.Data(Past206[0], Past206[1], "int OpiSessionStar 0\n    int OpiFightTimes 2", "int OpiSessionStar 0\n    int OpiFightTimes 3"), "UNITY_STREAMING_ASSETS_PATH=" + assets);
		Assert.Contains("children=[1item2, item1]", PlayerRun.Printed(output, Small));
		// The closed stage shows the hours until it opens, hides its energy cost and leaves its
		// remaining-fights label blank.
		Assert.Matches("UILabel text=开启剩余\\[ffffff\\][0-9]+\\[-\\]小时", PlayerRun.Printed(output, Small + "/item1/Button/Label_time"));
		Assert.Contains("Label_sprite active=False", PlayerRun.Printed(output, Small + "/item1/Button/Label_sprite"));
		Assert.Contains("UILabel text=\"\"", PlayerRun.Printed(output, Small + "/item1/Button/Label_rest"));
		Assert.Contains("UILabel text=今日剩余[ffffff]0[-]次", PlayerRun.Printed(output, Small + "/1item2/Button/Label_rest"));
		Assert.Contains("UILabel text=次数已用完", PlayerRun.Printed(output, "ui/CapacityAll/capacity_Button/Label-info"));
		// Neither the used-up stage nor the closed one leads to a helper-list request, so both
		// clicks are refused in the client.
		Assert.Empty(PlayerRun.Requests(output, "FriendFightLogic|getFightFriendList"));
	}

	[Fact]
	public void TheLadderListsTheFloorsAndItsButtonLeadsToTheHelpers()
	{
		// Prints the home page's ladder summary, opens the ladder page and its friend ranking,
		// then enters and goes back from the helper page.
		string output = PlayerRun.Run(CampaignTests.Enter + "; print ui/home/qqhome/Button/l_name; print ui/home/qqhome/l_score; print ui/home/qqhome/l_pm; click ui/home/btn-endless; frames 20; print ui/endless/Label; print ui/endless/list/item000001/Button/l_name; print ui/endless/list/item000001/l_score; print ui/endless/list/item000001/Label_order; print ui/endless/list/item000003/Button/l_name"
			+ "; click ui/endless/btn-enter; frames 50; print a/Anchor/match_page/friend; click a/Anchor/match_page/friend/btn-back; frames 5; print ui/endless", CampaignTests.Data());
		// the player's own floor and rank on the home page
		Assert.Contains("UILabel text=号球员10001[-]", PlayerRun.Printed(output, "ui/home/qqhome/Button/l_name"));
		Assert.Contains("UILabel text=12层", PlayerRun.Printed(output, "ui/home/qqhome/l_score"));
		Assert.Contains("UILabel text=2", PlayerRun.Printed(output, "ui/home/qqhome/l_pm"));
		Assert.Contains("UILabel text=每天开放3次，通关奖钻石哦", PlayerRun.Printed(output, "ui/endless/Label"));
		// the friends by rank
		Assert.Contains("UILabel text=援军阿强[-]", PlayerRun.Printed(output, "ui/endless/list/item000001/Button/l_name"));
		Assert.Contains("UILabel text=20层", PlayerRun.Printed(output, "ui/endless/list/item000001/l_score"));
		Assert.Contains("UILabel text=[3f0000]1", PlayerRun.Printed(output, "ui/endless/list/item000001/Label_order"));
		Assert.Contains("UILabel text=边路小马[-]", PlayerRun.Printed(output, "ui/endless/list/item000003/Button/l_name"));
		string request = PlayerRun.Requests(output, "FriendFightLogic|getFightFriendList")[0].Value;
		// The ladder's helper list is asked for with the session id 100101 and session type
		// endless.
		Assert.Contains("sSmallSessionID=100101", request);
		Assert.Contains("sSessionType=endless", request);
		Assert.Contains("friend active=True", PlayerRun.Printed(output, "a/Anchor/match_page/friend"));
		// After the helper page's back button, the ladder page is active again.
		Assert.Contains("endless active=True", PlayerRun.Printed(output, "ui/endless"));
	}

	[Fact]
	public void TheLadderOpensAfterStage105AndSoManyTimesADay()
	{
		// With the progress set back to 105, the enter button shows the dib_anj_hui background,
		// and a click is refused with a message.
		string output = PlayerRun.Run(CampaignTests.Enter + "; click ui/home/btn-endless; frames 5; print ui/endless/btn-enter/Background; click ui/endless/btn-enter; frames 3; print ui/CapacityAll/capacity_/Label-info", CampaignTests.Data("string OpsSmallSessionID 203", "string OpsSmallSessionID 105"));
		Assert.Contains("spriteName=dib_anj_hui", PlayerRun.Printed(output, "ui/endless/btn-enter/Background"));
		Assert.Contains("UILabel text=通西甲开放", PlayerRun.Printed(output, "ui/CapacityAll/capacity_/Label-info"));

		// The second run raises the fight count on the 1001 score entry from 1 to 3. The enter
		// click then shows the daily limit message, and the helper page stays closed.
		output = PlayerRun.Run(CampaignTests.Enter + "; click ui/home/btn-endless; frames 5; click ui/endless/btn-enter; frames 3; print ui/CapacityAll/capacity_btn-enter/Label-info; print a/Anchor/match_page/friend", CampaignTests.Data("1001\n    int OpiSessionStar 0\n    int OpiFightTimes 1", "1001\n    int OpiSessionStar 0\n    int OpiFightTimes 3"));
		Assert.Contains("UILabel text=1天限打3次", PlayerRun.Printed(output, "ui/CapacityAll/capacity_btn-enter/Label-info"));
		Assert.Contains("friend active=False", PlayerRun.Printed(output, "a/Anchor/match_page/friend"));
	}

	/// <summary>A copy of StreamingAssets whose packaged database's SQL has one text replaced.</summary>
	private static string AssetsWith(string text, string replacement)
	{
		// A fresh folder per call, so each test's edited copy is separate from the others.
		string dir = PlayerRun.NewDataFolder();
		string source = Path.Combine(TestPaths.Repo, "StreamingAssets");
		foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
		{
			// Strips the source folder and its separator, so the same relative path can be rebuilt
			// under dir.
			string relative = file.Substring(source.Length + 1);
			// .db files are not copied; the copy carries the database only as the edited
			// db/xiake.sql.
			if (relative.EndsWith(".db", StringComparison.Ordinal))
			{
				continue;
			}
			string target = Path.Combine(dir, relative);
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			// The relative path is compared with Path.Combine, so the separator matches the
			// platform's.
			if (relative == Path.Combine("db", "xiake.sql"))
			{
				string sql = File.ReadAllText(file);
				// If the text is not in the SQL, the test fails here rather than running against
				// an unchanged copy.
				Assert.Contains(text, sql);
				// Replace changes every occurrence, so text should be unique in the SQL when only
				// one row is meant to change.
				File.WriteAllText(target, sql.Replace(text, replacement));
			}
			else
			{
				File.Copy(file, target);
			}
		}
		// The caller passes this folder as UNITY_STREAMING_ASSETS_PATH for the run.
		return dir;
	}
}
