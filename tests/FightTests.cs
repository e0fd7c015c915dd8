using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The fight: entering a stage, the team and the board, a kick and its hit,
/// the monsters' turn, quitting, the in-fight tutorial.
/// </summary>
public class FightTests
{
	/// <summary>
	/// The stand-in server's data (data.txt and data/*.txt) with texts replaced in pairs: a level-2
	/// player (level 1 gets the tutorial) with the EXP level 2 starts at, unless asked otherwise, and
	/// no bomb owned (the stage page hands the owned bomb to the fight, whose bomb button would then
	/// fire it instead of offering one to buy).
	/// </summary>
	public static string Data(params string[] replace)
	{
		string[] pairs = new string[replace.Length + 4];
		pairs[0] = User(1, 3000, 5, 0);
		pairs[1] = User(2, 3000, 5, 10000);
		pairs[2] = "OpPropKey 6\n    int OpiNums 1";
		pairs[3] = "OpPropKey 6\n    int OpiNums 0";
		replace.CopyTo(pairs, 4);
		return PlayerRun.Data(null, pairs);
	}

	/// <summary>The fields of the player's UserBean as the data files push it.</summary>
	public static string User(int level, int gems, int energy, int exp)
	{
		return "int OpiLevel " + level + "\n    int OpiGold " + gems + "\n    int OpiSprite " + energy + "\n    int OpiScore " + exp;
	}

	/// <summary>The line-up's five cards at another level (they are level 1).</summary>
	public static readonly string[] Cards400 = { "int OpiLevel 1\n    int OpiStar 1", "int OpiLevel 400\n    int OpiStar 1" };

	/// <summary>
	/// Logs in, then as a user: the league map, the stage's league (its first digit), the stage's
	/// button, the helper ff20001 援军阿强 (the list's first row), the stage info's enter button:
	/// fight|enterFight, the fight scene, its HP bar filled.
	/// </summary>
	public static string Enter(string stage)
	{
		string league = "a/Anchor/match_page/normalSmall" + stage[0];
		return CampaignTests.Map + "; click " + CampaignTests.Normal0 + "/btn-map" + stage[0] + "; wait " + league + "; frames 2; click " + league + "/xinxi/btn" + int.Parse(stage) % 100
			+ "; wait " + CampaignTestsFight.Table + "/item000001/Button; click " + CampaignTestsFight.Table + "/item000001/Button; wait a/Anchor/match_page/info/jrbutton; wait unlocked"
			+ "; click a/Anchor/match_page/info/jrbutton; wait scene iosfight; wait fight/fightcenter; frames 60";
	}

	/// <summary>
	/// The first round: the event of the scene's opening animation, MonsterFunction.twom (the engine
	/// stand-in plays no animation events, so it is sent); the stick takes a drag once the monsters
	/// are on (45 frames).
	/// </summary>
	public const string Opening = "send fight/fightcenter twom; frames 60";

	/// <summary>
	/// A kick: the finger drags from the ball (mid-width, 23% of the height) down and sideways and
	/// lets go. The stick's pull is x (boll_x, the ball goes the other way) and -0.5 down (boll_z):
	/// 300 and 200 pixels a whole pull. Then the turn and the monsters'.
	/// </summary>
	public static string Kick(string x, int frames = 20)
	{
		string to = (320 + 300 * float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",140";
		return "touch 320,220 Began; frames 2; touch " + to + " Moved; frames 3; touch " + to + " Ended; frames 1; touch none; frames " + frames;
	}

	public static string Kicks(int n, string x, int frames)
	{
		StringBuilder s = new StringBuilder();
		for (int i = 0; i < n; i++)
		{
			s.Append("; ").Append(Kick(x, frames));
		}
		return s.ToString();
	}

	/// <summary>The request line the server logged for a logic (the last one).</summary>
	public static string Request(string output, string logic)
	{
		MatchCollection m = PlayerRun.Requests(output, logic);
		Assert.True(m.Count > 0, "no request " + logic);
		return m[m.Count - 1].Value + "&";
	}

	/// <summary>A number field of a printed component.</summary>
	public static float Field(string printed, string name)
	{
		return float.Parse(Regex.Match(printed, " " + name + "=([-0-9.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
	}

	[Fact]
	public void AFightLaysOutTheTeamAndAKickHitsAMonsterThenTheMonstersHitBack()
	{
		string output = PlayerRun.Run(Enter("101") + "; print kpNPC/mykp1/kp1; print kpNPC/mykp6/kp6; print mySlider/slider_time; print hud/cy/Panel/cy_name; "
			+ Opening + "; " + Kick("-0.15") + "; frames 10; print Joy; print hud/score/score_top; " + Kick("-0.15") + "; print boss/monster10102/gw10102; print mySlider/slider_time", Data());

		Assert.Contains("sSmallSessionID=101", Request(output, "fight|enterFight"));
		// Card 1 is the line-up's 红星前锋 (1001, level 1: attack 80 + 4), card 6 the helper's 铁手门将
		// (1012, level 5); the HP of the line-up added up; the QQ friend just above the player.
		Assert.Matches("FightCard .*sAttribute=fire .*iAttack=84 .*collisionNum=3 .*SkillType=quanp", PlayerRun.Printed(output, "kpNPC/mykp1/kp1"));
		Assert.Matches("FightCard .*sAttribute=light .*iAttack=75 ", PlayerRun.Printed(output, "kpNPC/mykp6/kp6"));
		Assert.Contains("text=1788/1788", output);
		Assert.Contains("UILabel text=张伟", PlayerRun.Printed(output, "hud/cy/Panel/cy_name"));
		// The drag leaves the stick pulled -0.15 sideways and -0.5 down; the fire ball hits the side
		// of the water monster (300 HP, defence 20), which fire counters: (84 - 20) * 1.05 * 1.2 =
		// 80.64; then the light card's (42 - 20) * 1.05 = 23.1. The score counts 80.
		Assert.Contains(" boll_x=-0.15 boll_z=-0.5 ", PlayerRun.Printed(output, "Joy"));
		Assert.Contains(" iHp=196.26 ", PlayerRun.Printed(output, "boss/monster10102/gw10102"));
		Assert.Contains("tk2dTextMesh text=80", PlayerRun.Printed(output, "hud/score/score_top"));
		// After the second kick both monsters (attack 60) hit the team's mean defence 53.2: 1788 - 13.6.
		Assert.Contains("tk2dTextMesh text=1775/1788", PlayerRun.Printed(output, "mySlider/slider_time"));
	}

	[Fact]
	public void PressingACardThatIsNotNextShowsItsInfoUntilReleased()
	{
		string output = PlayerRun.Run(Enter("101") + "; " + Opening + "; print Joy; send kpNPC/mykp3/kp3 OnMouseDown; frames 2; print myeffects/skillbuttonk/Label_ms; print myeffects/skillbuttonk/Label_jn"
			+ "; print myeffects/skillbuttonk/Label_wz; print myeffects/skillbuttonk/Label_gj; print myeffects/skillbuttonk/Label_pz; send kpNPC/mykp3/kp3 OnMouseUp; frames 2; print myeffects", Data());

		// Card 1 is next; card 3 is the line-up's 磐石后卫 (1021, level 1: attack 50 + 2), skill 破防.
		Assert.Contains(" nextcard=1 ", PlayerRun.Printed(output, "Joy"));
		Assert.Contains("UILabel text=描述：对手防御降低两成", PlayerRun.Printed(output, "myeffects/skillbuttonk/Label_ms"));
		Assert.Contains("UILabel text=技能：破防", PlayerRun.Printed(output, "myeffects/skillbuttonk/Label_jn"));
		Assert.Contains("UILabel text=位置：后卫", PlayerRun.Printed(output, "myeffects/skillbuttonk/Label_wz"));
		Assert.Contains("UILabel text=攻击：52", PlayerRun.Printed(output, "myeffects/skillbuttonk/Label_gj"));
		Assert.Contains("UILabel text=碰撞：2", PlayerRun.Printed(output, "myeffects/skillbuttonk/Label_pz"));
		Assert.Contains("myeffects active=True children=[]", PlayerRun.Printed(output, "myeffects"));
	}

	[Fact]
	public void QuittingTheFightGoesBackToTheStagePage()
	{
		string output = PlayerRun.Run(Enter("101") + "; " + Opening + "; send buttons/button_fh OnMouseDown; frames 2; print button/pop2; send button/pop2/pop-fhqd OnMouseDown; wait scene ui_a; wait a/Anchor/match_page/normalSmall1; print ui/fightresult; print ui/fightwin", Data());

		Assert.Contains("pop2 active=True children=[pop-fhqd, pop-unqd, pop-x]", output);
		Assert.Matches("winOrLose .*sState,.*ParaValue=.*101,.*,stop,", PlayerRun.Printed(output, "ui/fightresult"));
		Assert.Contains("fightwin active=False", PlayerRun.Printed(output, "ui/fightwin"));
	}

	[Fact]
	public void ALevelOnePlayerIsGuidedThroughTheFight()
	{
		string guide = "fight_yd/button_yd_";
		string output = PlayerRun.Run(Enter("101") + "; print fight_yd; send " + guide + "2 OnMouseDown; frames 30; print boss; print " + guide + "7/yd_talk_s; send " + guide + "7 OnMouseDown; frames 25; print " + guide + "3/yd_talk_s"
			// the kick: its drag passes the stick's distance (MyStick: joy_yd_isback)
			+ "; " + Kick("-0.15", 5) + "; print " + guide + "4/yd_talk_s; send " + guide + "4 OnMouseDown; frames 3; print " + guide + "5/yd_talk_s; send " + guide + "5 OnMouseDown; frames 20"
			// a bomb clears the round: the last step, the skill; tapping the next card logs it and
			// arms its skill, which the next drag and release of the stick fires
			+ "; send buttons/prop/fightboombutton OnMouseDown; frames 2; send button/pop_propboom/pop-boom OnMouseDown; wait " + guide + "6; print " + guide + "6/yd_talk_s; send kpNPC/mykp2/kp2 OnMouseDown; frames 10; print kpNPC/mykp2/kp2; print Joy; frames 40"
			+ "; " + Kick("-0.15", 60) + "; print Joy; print boss; print kpNPC/mykp2/kp2",
			Data(User(2, 3000, 5, 10000), User(1, 3000, 5, 0)));
		string fired = output.Substring(output.LastIndexOf("> touch 320,220 Began"));
		output = output.Substring(0, output.Length - fired.Length);

		Assert.Contains("children=[button_yd_2]", PlayerRun.Printed(output, "fight_yd"));
		Assert.Contains("children=[monster10102, monster10101]", PlayerRun.Printed(output, "boss"));
		Assert.Contains("text=这些都是对方的球员!", PlayerRun.Printed(output, guide + "7/yd_talk_s"));
		MatchCollection logs = Regex.Matches(output, "in  [0-9]+ logic f_page=log\\|fightlog&.*");
		Assert.Equal(2, logs.Count);
		Assert.Contains("logmessage=1", logs[0].Value);
		Assert.Contains("text=划动手指再松开就能将", PlayerRun.Printed(output, guide + "3/yd_talk_s"));
		Assert.Contains("text=打到对方球员就会扣血", PlayerRun.Printed(output, guide + "4/yd_talk_s"));
		Assert.Contains("text=对方球员全退场你就赢", PlayerRun.Printed(output, guide + "5/yd_talk_s"));
		Assert.Contains("text=你的球星在闪动吔!点他", PlayerRun.Printed(output, guide + "6/yd_talk_s"));
		// The last step makes every card's skill the ready "quanp" at 350 attack; the tap arms it.
		Assert.Matches("iAttack=350 .*iCD=0 .*SkillType=quanp .*GoOrOk_isback=True", PlayerRun.Printed(output, "kpNPC/mykp2/kp2"));
		Assert.Contains("goorok_isback=True", PlayerRun.Printed(output, "Joy"));
		Assert.Contains("logmessage=2", logs[1].Value);
		// Letting go of the stick fires the armed skill instead of a plain kick: its cool-down
		// starts again (4 rounds) and the stick is no longer armed.
		Assert.Matches("iCD=4 .*SkillType=quanp", PlayerRun.Printed(fired, "kpNPC/mykp2/kp2"));
		Assert.Contains("goorok_isback=False", PlayerRun.Printed(fired, "Joy"));
	}
}

/// <summary>
/// A won fight and its result back in ui_a: the share, the result page
/// with its automatic star-ups, fight|fightwin, adding the helper, the champion, level-up, rank-up.
/// </summary>
public class FightTestsWin
{
	/// <summary>
	/// A stage won with the line-up at level 400: the water and fire monsters, the wind and land
	/// ones, then the boss in as many kicks as it takes (one more would start the next turn).
	/// </summary>
	public static string Win(string stage, int bossKicks)
	{
		return FightTests.Enter(stage) + "; " + FightTests.Opening + "; " + FightTests.Kick("-0.15") + "; " + FightTests.Kick("0.15") + "; frames 50; "
			+ FightTests.Kick("0.154") + "; " + FightTests.Kick("-0.154") + "; frames 50" + FightTests.Kicks(bossKicks, "0", 20) + "; wait button/button_fail; print fight/fightcenter";
	}

	/// <summary>
	/// The result page, then each dropped card's star-up page (the end of its animation is sent:
	/// the drops, two or three, come in the random order the monsters carried them).
	/// </summary>
	public const string Result = "send button/button_fail/button_win OnMouseDown; wait scene ui_a; wait ui/fightwin; frames 10; print ui/fightwin/min_name; print ui/fightwin/l_win; print ui/fightwin/exp/get_money_num; print ui/fightwin/exp/get_exp_num"
		+ "; wait ui/fightwin/compound 100; print ui/fightwin/compound; send ui/fightwin/compound CompoundOver; frames 1; print ui/fightwin/compound; send ui/fightwin/compound CompoundOver; frames 1; print ui/fightwin/compound; send ui/fightwin/compound CompoundOver";

	/// <summary>The score of the league's final, stage 106, as the login pushes it (dropped: not yet won).</summary>
	private const string FinalScore = "  bean AssemblyCSharp.SessionScoreBean 106 ifregistered\n    string opsBigSessionID 1\n    int OpiSessionStar 2\n    int OpiFightTimes 1\n";

	[Fact]
	public void WinningTheLeagueFinalFirstSharesReportsAddsTheHelperAndCrownsTheChampion()
	{
		string output = PlayerRun.Run(Win("106", 3) + "; send button/button_fail/button_xy OnMouseDown; frames 30; " + Result
			+ "; wait ui/fightwin/button_qd; click ui/fightwin/button_qd; wait ui/friendadd; print ui/friendadd/Label_lv; print ui/friendadd/Label_name; print ui/friendadd/Label_friendname; print ui/friendadd/Label_loc"
			+ "; click ui/friendadd/btn-ok; wait ui/firstwin; print ui/firstwin/Label",
			FightTests.Data(FightTests.Cards400[0], FightTests.Cards400[1], "Opshowwinwords 我赢了一场比赛！", "Opshowwinwords 我在sTeamName拿到score分！", FinalScore, ""));

		string fight = PlayerRun.Printed(output, "fight/fightcenter");
		int money = (int)FightTests.Field(fight, "allmoney"), bounds = (int)FightTests.Field(fight, "bounds");
		// The share fills the win words with the stage's name and the score; its answer is reported.
		Assert.Contains("info=我在西甲决赛拿到" + bounds + "分！&amp;type=ShowWin", output);
		FightTests.Request(output, "QQConectLogic|ShowWin");
		Assert.Contains("text=战胜西甲决赛", PlayerRun.Printed(output, "ui/fightwin/min_name"));
		Assert.Contains("text=胜利", PlayerRun.Printed(output, "ui/fightwin/l_win"));
		// The stage's 200 coins and 30 EXP, and 100 a coin monster killed.
		Assert.Contains("text=" + money, PlayerRun.Printed(output, "ui/fightwin/exp/get_money_num"));
		Assert.Contains("text=30", PlayerRun.Printed(output, "ui/fightwin/exp/get_exp_num"));
		string report = FightTests.Request(output, "fight|fightwin");
		foreach (string para in new string[] { "getMoney=" + money, "getScore=30", "star=3", "bounds=" + bounds, "sTUID=20001", "fightfrienduid=20001", "isLastSession=yes", "sState=win" })
		{
			Assert.Contains("&" + para + "&", report);
		}
		// The first clear's two special drops, each 1002 or 1012 at random, star up the player's
		// 1001 and 1011 (level 400): attack 80 + 4 * 400 turns two-star, 120 + 6 * 400; 40 + 2 * 400
		// turns 60 + 3 * 400.
		string cards = Regex.Match(report, "allCardID=([0-9,]*)").Groups[1].Value;
		Assert.Matches("1002,|1012,", cards);
		Assert.Equal(cards.Contains("1002,"), Regex.IsMatch(output, "CompoundManage .* att=1680 .* newatt=2520 .*cardID=1001 animcardID=1002 "));
		Assert.Equal(cards.Contains("1012,"), Regex.IsMatch(output, "CompoundManage .* att=840 .* newatt=1260 .*cardID=1011 animcardID=1012 "));
		// The helper's card, level 5, then the friend request and, as the reply records the final's
		// first win (SessionScoreBean 106 fought once), the league champion popup.
		Assert.Contains("text=等级：5", PlayerRun.Printed(output, "ui/friendadd/Label_lv"));
		Assert.Contains("text=铁手门将", PlayerRun.Printed(output, "ui/friendadd/Label_name"));
		Assert.Contains("text=援军阿强", PlayerRun.Printed(output, "ui/friendadd/Label_friendname"));
		Assert.Contains("text=门将", PlayerRun.Printed(output, "ui/friendadd/Label_loc"));
		Assert.Contains("&sTUID=20001&", FightTests.Request(output, "FriendLogic|addFriend"));
		Assert.Contains("text=您的球队在西甲上夺冠啦!\\n\\n获得10000金币的联赛奖励", PlayerRun.Printed(output, "ui/firstwin/Label"));
	}

	[Fact]
	public void AScorePastAFriendRanksUpAndTheEXPPastTheLevelLevelsUp()
	{
		// Stage 203 (score factor 1.3); 10 EXP short of level 3 (14000), energy 2.
		string output = PlayerRun.Run(Win("203", 4) + "; " + "send button/button_fail/button_win OnMouseDown; wait scene ui_a; wait ui/rankup; print ui/rankup/l_up; print ui/rankup/list1/Label_name; print ui/rankup/list1/Label_score; print ui/rankup/list2/Label_name; print ui/rankup/list2/Label_score; click ui/rankup/button_qd"
			+ "; wait ui/fightwin/compound 100; send ui/fightwin/compound CompoundOver; wait ui/uplevel; print ui/uplevel/get_level; print ui/uplevel/get_jingli; print ui/uplevel/get_jingli1; click ui/uplevel/btn-enter; wait ui/fightwin/button_qd; print ui/fightwin/exp",
			FightTests.Data(FightTests.Cards400[0], FightTests.Cards400[1], FightTests.User(2, 3000, 5, 10000), FightTests.User(2, 3000, 2, 13990)));

		int bounds = (int)FightTests.Field(PlayerRun.Printed(output, "fight/fightcenter"), "bounds");
		Assert.True(bounds > 5200, "score " + bounds);
		// The player (4000 before) passes 张伟 (5200): his row with this score, then the friend's.
		Assert.Contains("text=您的排名上升了", PlayerRun.Printed(output, "ui/rankup/l_up"));
		Assert.Contains("text=球员10001", PlayerRun.Printed(output, "ui/rankup/list1/Label_name"));
		Assert.Contains("text=" + bounds, PlayerRun.Printed(output, "ui/rankup/list1/Label_score"));
		Assert.Contains("text=张伟", PlayerRun.Printed(output, "ui/rankup/list2/Label_name"));
		Assert.Contains("text=5200", PlayerRun.Printed(output, "ui/rankup/list2/Label_score"));
		// 13990 + 25 passes 14000: level 3, the energy 2 topped up to 5; the bar goes on with 15.
		Assert.Contains("text=[fff000]LV3", PlayerRun.Printed(output, "ui/uplevel/get_level"));
		Assert.Contains("text=2", PlayerRun.Printed(output, "ui/uplevel/get_jingli"));
		Assert.Contains("text=5", PlayerRun.Printed(output, "ui/uplevel/get_jingli1"));
		Assert.Contains("ScoreUpdateSlider iAddScore=15 ", PlayerRun.Printed(output, "ui/fightwin/exp"));
	}
}

/// <summary>
/// A lost fight: the revive, the loss's result and tips, the bomb, and the
/// top-up both take when gems are short.
/// </summary>
public class FightTestsLoss
{
	/// <summary>The line-up all 经验球星 (2001: HP 105, defence 11), on stage 201 (monsters' attack 90).</summary>
	public static string[] Weak(params string[] more)
	{
		string[] weak = { "string OpsCardID 1001", "string OpsCardID 2001", "string OpsCardID 1011", "string OpsCardID 2001", "string OpsCardID 1021", "string OpsCardID 2001",
			"string OpsCardID 1031", "string OpsCardID 2001", "string OpsCardID 1041", "string OpsCardID 2001" };
		string[] all = new string[weak.Length + more.Length];
		weak.CopyTo(all, 0);
		more.CopyTo(all, weak.Length);
		return all;
	}

	/// <summary>Kicks straight up until the team is down: the monsters hit 2 * (90 - 11) every other turn.</summary>
	public static readonly string Lose = FightTests.Kicks(8, "0", 15) + "; wait button/button_fail";

	[Fact]
	public void ALossOffersARevivalThenShowsTheResultAndTheTips()
	{
		string output = PlayerRun.Run(FightTests.Enter("201") + "; " + FightTests.Opening + Lose + "; print mySlider/slider_time; print button/button_fail; send button/button_fail/button_life OnMouseDown; frames 60; print mySlider/slider_time; print fight/fightcenter"
			+ Lose + "; send button/button_fail/button_fail OnMouseDown; wait scene ui_a; wait ui/fightwin/button_qd; print ui/fightwin/min_name; print ui/fightwin/l_win; print ui/fightwin/exp/get_exp_num"
			+ "; click ui/fightwin/button_qd; wait ui/friendadd; click ui/friendadd/btn-no; wait ui/fightlose; print ui/fightlose/title; print ui/fightlose/tishi; print ui/fightlose/btn-close/Label",
			FightTests.Data(Weak()));

		Assert.Contains("text=0/525", output);
		Assert.Contains("children=[button_life, button_fail]", output);
		// The revive: 20 of the fight's 3000 gems, userLogic|ReLoad, the HP bar full again.
		FightTests.Request(output, "userLogic|ReLoad");
		Assert.Contains("text=525/525", PlayerRun.Printed(output, "mySlider/slider_time"));
		Assert.Matches("myDiamond=2980 .*life_endNum=1 ", PlayerRun.Printed(output, "fight/fightcenter"));
		Assert.Contains("text=不敌意甲第1场", PlayerRun.Printed(output, "ui/fightwin/min_name"));
		Assert.Contains("text=失败", PlayerRun.Printed(output, "ui/fightwin/l_win"));
		Assert.Contains("text=0", PlayerRun.Printed(output, "ui/fightwin/exp/get_exp_num"));
		Assert.Contains("&sState=fail&", FightTests.Request(output, "fight|fightwin"));
		Assert.Contains("text=对抗意甲第1场战术建议", PlayerRun.Printed(output, "ui/fightlose/title"));
		Assert.Contains("text=亲！你队的血值才525、防御才11，都低于推荐的血值1400、防御220哦！快去更换高星球员或升级球员吧！", PlayerRun.Printed(output, "ui/fightlose/tishi"));
		Assert.Contains("text=去升级", PlayerRun.Printed(output, "ui/fightlose/btn-close/Label"));
	}

	[Fact]
	public void ABombHitsEveryMonsterThenTheStagesSceneSkillCallsAMonster()
	{
		string output = PlayerRun.Run(FightTests.Enter("106") + "; " + FightTests.Opening + "; send buttons/prop/fightboombutton OnMouseDown; frames 2; print button/pop_propboom; send button/pop_propboom/pop-boom OnMouseDown; frames 1; print boss/monster10601/gw10601; print boss/monster10602/gw10602; frames 60; print fight/fightcenter"
			+ FightTests.Kicks(4, "0", 20) + "; frames 20; print boss", FightTests.Data());

		FightTests.Request(output, "userLogic|BombUpdate");
		Assert.Contains("children=[pop-boom, pop-x]", PlayerRun.Printed(output, "button/pop_propboom"));
		// Stage 106's bomb: attack 500 on every monster (300 HP, defence 20): 480 each, and 576 on
		// the water one, which the bomb's fire counters; so the next round comes.
		Assert.Contains(" iHp=-180 ", PlayerRun.Printed(output, "boss/monster10601/gw10601"));
		Assert.Contains(" iHp=-276 ", PlayerRun.Printed(output, "boss/monster10602/gw10602"));
		Assert.Matches("iRoundNow=1 .*fightbuttonboomnum=0 .*playbuyboomnum=1 ", PlayerRun.Printed(output, "fight/fightcenter"));
		// Its scene skill (9002, rounds 2-3, after 3 turns) calls a monster (c01) onto a free square.
		Assert.Contains("new_monster(", PlayerRun.Printed(output, "boss"));
	}

	[Fact]
	public void WithTooFewGemsTheBombAndTheRevivalGoToTheTopUpWhichStaysUnpaid()
	{
		string output = PlayerRun.Run(FightTests.Enter("201") + "; " + FightTests.Opening + "; send buttons/prop/fightboombutton OnMouseDown; frames 2; send button/pop_propboom/pop-boom OnMouseDown; frames 20; print boss/monster20101/gw20101"
			+ Lose + "; send button/button_fail/button_life OnMouseDown; frames 2; print button/pop1; send button/pop1/pop-qd OnMouseDown; frames 30; print button; print mySlider/slider_time",
			FightTests.Data(Weak(FightTests.User(2, 3000, 5, 10000), FightTests.User(2, 5, 5, 10000))));

		// 5 gems: no bomb, but PayLogic|payDo for the 10 missing, then the pay call.
		MatchCollection pays = Regex.Matches(output, "in  [0-9]+ logic f_page=PayLogic\\|payDo&.*");
		Assert.Equal(2, pays.Count);
		Assert.Contains("&buymoney=10&", pays[0].Value + "&");
		Assert.Contains(" iHp=500 ", PlayerRun.Printed(output, "boss/monster20101/gw20101"));
		// Down with 5 gems: the buy popup, whose top-up asks for the revive's 20.
		Assert.Contains("children=[pop-qd, pop-x]", PlayerRun.Printed(output, "button/pop1"));
		Assert.Contains("&buymoney=20&", pays[1].Value + "&");
		Assert.Equal(2, Regex.Matches(output, "paySDK\\(platform=android").Count);
		Assert.DoesNotContain("userLogic|ReLoad", output);
		Assert.Contains("text=0/525", PlayerRun.Printed(output, "mySlider/slider_time"));
	}
}

/// <summary>The fight's pause popup on the phone's back key.</summary>
public class FightTestsPause
{
	[Fact]
	public void EscapeOpensThePausePopup()
	{
		string output = PlayerRun.Run(FightTests.Enter("101") + "; " + FightTests.Opening + "; key Escape; frames 1; print button/pop2", FightTests.Data());
		Assert.Contains("pop2 active=True children=[pop-fhqd, pop-unqd, pop-x]", output);
	}
}
