/*
 * Drives the game through PlayerRun scripts that open the friend screen and exercise each of its
 * tabs: the friend list, search, requests, helper rewards, energy gifts, and the QQ rankings and
 * sharing. Each test builds one script string of commands joined by "; ", runs it, and then checks
 * the returned output. The checks look for the requests the pages send (lines starting with "logic
 * f_page=" or "http") and for the label and sprite values that the print commands wrote. Each
 * script starts from FriendTests.Enter or FriendTests.Friends, so any change to those constants
 * moves the starting point of every test here.
 */
using System;
using Xunit;

/// <summary>Friends: the friend list, a friend's profile, delete; search and add.</summary>
public class FriendTests
{
	/// <summary>
	/// Adds 150 frames to the shared start script so that pages can settle after login;
	/// HomeTests.Enter adds only 60.
	/// </summary>
	public const string Enter = StartTests.Enter + "; frames 150";

	/// <summary>
	/// Every friend test starts from here, so the list tab is the one open unless a script clicks
	/// another tab.
	/// </summary>
	public const string Friends = Enter + "; click ui/home/btn-friend; frames 30";

	/// <summary>
	/// Rows under this table are named item000001, item000002 and so on, and the tests address each
	/// friend by that row name.
	/// </summary>
	public const string List = "ui/friend/list-friend/table";

	/// <summary>The text of the toast a page showed under that name.</summary>
	public static string Toast(string name)
	{
		// Returns a script command, not the text itself. For example, Toast("friend") gives "print
		// ui/CapacityAll/capacity_friend/Label-info", the same path the asserts later pass to
		// PlayerRun.Printed.
		return "print ui/CapacityAll/capacity_" + name + "/Label-info";
	}

	[Fact]
	public void TheListRanksByFightScoreOpensAProfileAndDeletesAFriend()
	{
		// In order, the script reads the first row, opens that friend's profile and reads it,
		// closes it, switches the list into delete mode, reads and clicks the third row's delete
		// button, waits 150 frames for the reply, and then prints the toast and the table.
		string output = PlayerRun.Run(Friends + "; print " + List + "/item000001/Button/l_name; print " + List + "/item000001/Button/l_score"
			+ "; click " + List + "/item000001/Button; frames 5; print ui/friend/pop-friendinfo/Label_lv; print ui/friend/pop-friendinfo/Label_2; print ui/friend/pop-friendinfo/card_boss/mykp1/l_name"
			+ "; click ui/friend/pop-friendinfo/btn-close; frames 3; click ui/friend/list-friend/btn-del; frames 2; print " + List + "/item000003/Button_del"
			+ "; click " + List + "/item000003/Button_del; frames 150; " + Toast("list-friend") + "; print " + List);
		// The first row is expected to hold the top fight score, 5200, which is the ranking the
		// test name refers to.
		Assert.Contains("UILabel text=张伟[-]", PlayerRun.Printed(output, List + "/item000001/Button/l_name"));
		Assert.Contains("UILabel text=5200", PlayerRun.Printed(output, List + "/item000001/Button/l_score"));
		Assert.Contains("UILabel text=玩家等级：12", output);
		Assert.Contains("UILabel text=征战进度：西甲第1场", output);
		Assert.Contains("UILabel text=红星前锋", output);
		// The delete button on the row only shows once btn-del has switched the list into delete
		// mode.
		Assert.Contains("Button_del active=True", output);
		// The pipe is escaped because Matches treats its argument as a regular expression;
		// sTUID=20013 is the friend on the third row.
		Assert.Matches("logic f_page=FriendLogic\\|delFriend&sTUID=20013&", output);
		Assert.Contains("UILabel text=删除好友成功", PlayerRun.Printed(output, "ui/CapacityAll/capacity_list-friend/Label-info"));
		// Four rows existed before the delete, and the redrawn table numbers its three rows from
		// item000001 again, so a row name does not stay tied to one friend.
		Assert.Contains("children=[item000001, item000002, item000003]", PlayerRun.Printed(output, List));
	}

	[Fact]
	public void SearchFindsAPlayerByIdAndAddSendsTheRequest()
	{
		// The script writes the id straight into the input's label with set and does not type it.
		// The first search is cancelled, and the second is confirmed with btn-ok.
		string output = PlayerRun.Run(Friends + "; click ui/friend/tab-search; frames 3; print ui/friend/search/myid; set ui/friend/search/Input-shur/Label UILabel.text=100015"
			+ "; click ui/friend/search/btn-search; frames 150; print ui/friend/pop-addfriend/tishi; click ui/friend/pop-addfriend/btn-cancel; frames 2; set ui/friend/search/Input-shur/Label UILabel.text=100017"
			+ "; click ui/friend/search/btn-search; frames 150; print ui/friend/pop-addfriend/tishi; click ui/friend/pop-addfriend/btn-ok; frames 150; " + Toast("friend") + "; print ui/friend/pop-addfriend");
		Assert.Contains("UILabel text=您的ID：100001", output);
		Assert.Matches("logic f_page=FriendLogic\\|findFriend&.*iOnlineID=100015", output);
		// This checks the whole output because the same tishi label is printed twice, once for
		// each search.
		Assert.Contains("UILabel text=添加玩家：赵敏为好友？", output);
		// Another id finds another player, whom the add button asks.
		Assert.Matches("logic f_page=FriendLogic\\|findFriend&.*iOnlineID=100017", output);
		Assert.Contains("UILabel text=添加玩家：周杰为好友？", PlayerRun.Printed(output, "ui/friend/pop-addfriend/tishi"));
		// The add request uses sTUID=20017, which differs from the online id 100017 that was typed
		// into the search.
		Assert.Matches("logic f_page=FriendLogic\\|addFriend&sTUID=20017&", output);
		Assert.Contains("UILabel text=已发送", output);
		Assert.Contains("pop-addfriend active=False", output);
	}

	[Fact]
	public void ThePlaceholderCountsAsNoIdAndAnUnknownIdIsReported()
	{
		// The first search click comes before anything is set, so the input still holds its
		// placeholder. The second search uses 999, an id the server does not know.
		string output = PlayerRun.Run(Friends + "; click ui/friend/tab-search; frames 3; click ui/friend/search/btn-search; frames 2; " + Toast("friend")
			+ "; set ui/friend/search/Input-shur/Label UILabel.text=999; click ui/friend/search/btn-search; frames 150; " + Toast("friend") + "; print ui/friend/pop-addfriend");
		// This only checks output before the echoed "> set ui/friend/search" command, which shows
		// the empty-id toast came from the first click. If that echo is missing, IndexOf returns
		// -1 and Substring throws.
		Assert.Contains("UILabel text=请输入ID", output.Substring(0, output.IndexOf("> set ui/friend/search")));
		// Splitting on the request text and subtracting one counts how often it appears. Exactly
		// one search request means the placeholder click sent none. A plain string is used here,
		// so the pipe needs no escaping.
		Assert.Equal(1, output.Split(new string[] { "logic f_page=FriendLogic|findFriend" }, StringSplitOptions.None).Length - 1);
		Assert.Contains("UILabel text=该ID不存在", PlayerRun.Printed(output, "ui/CapacityAll/capacity_friend/Label-info"));
		Assert.Contains("pop-addfriend active=False", output);
	}
}

/// <summary>Friends: friend requests; helper rewards.</summary>
public class FriendTestsRequests
{
	/// <summary>
	/// Reuses the friend-screen start so that these tests begin on the same list tab.
	/// </summary>
	private const string Friends = FriendTests.Friends;

	[Fact]
	public void RequestsAreListedAgreedAndRejected()
	{
		const string Table = "ui/friend/list-friendconfirm/table";
		// Row 1 is agreed with btn-ty and row 2 is rejected with btn-jj. Then the list tab is
		// reopened so the new friend's row can be read.
		string output = PlayerRun.Run(Friends + "; click ui/friend/tab-confirm; frames 150; print " + Table + "/item000002/Button/l_name; print " + Table + "/item000001/Button/l_name"
			+ "; click " + Table + "/item000001/btn-ty; frames 150; " + FriendTests.Toast("list-friendconfirm")
			+ "; click " + Table + "/item000002/btn-jj; frames 150; print " + Table + "; click ui/friend/tab-list; frames 10; print " + FriendTests.List + "/item000005/Button/l_name");
		Assert.Contains("logic f_page=FriendLogic|getApplyList&", output);
		Assert.Contains("UILabel text=孙丽(LV10)", PlayerRun.Printed(output, Table + "/item000002/Button/l_name"));
		Assert.Contains("UILabel text=周杰(LV3)", PlayerRun.Printed(output, Table + "/item000001/Button/l_name"));
		// Agreeing sends the request with id 20017, the same player that the search test adds.
		Assert.Matches("logic f_page=FriendLogic\\|applyFriend&sTUID=20017&", output);
		Assert.Contains("UILabel text=添加好友成功", output);
		Assert.Matches("logic f_page=FriendLogic\\|rejectFriend&sTUID=20016&", output);
		// After one agree and one reject, a single row is left.
		Assert.Contains("children=[item000001]", PlayerRun.Printed(output, Table));
		// The one agreed joins the friends, last by score.
		Assert.Contains("UILabel text=周杰[-]", PlayerRun.Printed(output, FriendTests.List + "/item000005/Button/l_name"));
	}

	[Fact]
	public void HelperRewardsAreListedAndClaimedOneAndAll()
	{
		const string Table = "ui/friend/list-friendprize/table";
		// Claims row 2's reward alone, then claims the rest with btn-getall. The button background
		// is printed both before and after.
		string output = PlayerRun.Run(Friends + "; click ui/friend/tab-prize; frames 150; print " + Table + "/item000001/Button/l_name; print " + Table + "/item000001/Button_prize/Label_silver; print ui/friend/list-friendprize/btn-getall/Background"
			+ "; click " + Table + "/item000002/Button_prize; frames 150; " + FriendTests.Toast("list-friendprize") + "; print " + Table + "/item000001/Button_prize/Label_silver; print " + Table + "/item000002/Button_prize/Label_silver"
			+ "; click ui/friend/list-friendprize/btn-getall; frames 150; " + FriendTests.Toast("prize") + "; print " + Table + "; print ui/friend/list-friendprize/btn-getall/Background");
		Assert.Contains("logic f_page=FriendLogic|getAllHelpFightGiftList&", output);
		Assert.Contains("UILabel text=张伟[-]", PlayerRun.Printed(output, Table + "/item000001/Button/l_name"));
		// This is the sprite name btn-getall shows while rewards remain; it changes once the table
		// is empty.
		Assert.Contains("spriteName=dib_anj_hong", output);
		// 王强's reward claimed: his row is emptied, 张伟's keeps its 500.
		Assert.Matches("logic f_page=FriendLogic\\|getHelpFightGift&sTUID=20014&", output);
		Assert.Contains("UILabel text=领取成功", PlayerRun.Printed(output, "ui/CapacityAll/capacity_list-friendprize/Label-info"));
		Assert.Contains("UILabel text=500", PlayerRun.Printed(output, Table + "/item000001/Button_prize/Label_silver"));
		// The claimed row stays in the table with 0 silver and is not removed.
		Assert.Contains("UILabel text=0", PlayerRun.Printed(output, Table + "/item000002/Button_prize/Label_silver"));
		Assert.Contains("logic f_page=FriendLogic|getAllHelpFightGift&", output);
		Assert.Contains("UILabel text=领取成功", PlayerRun.Printed(output, "ui/CapacityAll/capacity_prize/Label-info"));
		// After claiming everything, the table has no rows and the button background changes
		// sprite.
		Assert.Contains("children=[]", PlayerRun.Printed(output, Table));
		Assert.Contains("spriteName=dib_anj_hui", PlayerRun.Printed(output, "ui/friend/list-friendprize/btn-getall/Background"));
	}

}

/// <summary>Friends: energy gifts, asked for and received.</summary>
public class FriendTestsEnergy
{
	private const string Friends = FriendTests.Friends;

	private const string List = FriendTests.List;

	/// <summary>
	/// The energy-gift tab's root; its table rows and the times counter sit under it.
	/// </summary>
	private const string Gifts = "ui/friend/list-qqfriendsprite";

	[Fact]
	public void EachRowOffersWhatItsFriendAllowsAndTheOwnRowSwitchesOffAndOn()
	{
		// Reads the gift label of the first four friend rows. Clicking row 1 asks that friend for
		// energy. Row 2 is the player's own row: its first click opens pop-spriteoff and is
		// confirmed, and its second click sends the opposite setting.
		string output = PlayerRun.Run(Friends + "; print " + List + "/item000001/Button_sprite/Label; print " + List + "/item000002/Button_sprite/Label; print " + List + "/item000003/Button_sprite/Label; print " + List + "/item000004/Button_sprite/Label"
			+ "; click " + List + "/item000001/Button_sprite; frames 150; print ui/friend/pop-getsprite"
			+ "; click " + List + "/item000002/Button_sprite; frames 5; click ui/friend/pop-spriteoff/btn-ok; frames 150; print " + List + "/item000002/Button_sprite/Label"
			+ "; click " + List + "/item000002/Button_sprite; frames 150; print " + List + "/item000002/Button_sprite/Label");
		Assert.Contains("UILabel text=点击索取", PlayerRun.Printed(output, List + "/item000001/Button_sprite/Label"));
		Assert.Contains("UILabel text=拒收", PlayerRun.Printed(output, List + "/item000003/Button_sprite/Label"));
		Assert.Contains("UILabel text=已发送", PlayerRun.Printed(output, List + "/item000004/Button_sprite/Label"));
		// The energy request for row 1 carries 20012, the same id the share test expects as the
		// receiver.
		Assert.Matches("logic f_page=FriendLogic\\|getGift&.*sTSub=20012", output);
		Assert.Contains("pop-getsprite active=True", output);
		// Confirming the switch-off sends sOpen=1, and the row then reads OFF. The second click
		// sends sOpen=0 and the row reads ON.
		Assert.Matches("logic f_page=FriendCoopOpenLogic\\|setOpen&sOpen=1&", output);
		Assert.Contains("UILabel text=OFF", output);
		Assert.Matches("logic f_page=FriendCoopOpenLogic\\|setOpen&sOpen=0&", output);
		Assert.Contains("UILabel text=ON", PlayerRun.Printed(output, List + "/item000002/Button_sprite/Label"));
	}

	[Fact]
	public void GiftsAreClaimedOneAndAllAndCounted()
	{
		// The wait command holds the script until the second gift row exists, so the prints do not
		// run against an empty table.
		string output = PlayerRun.Run(Friends + "; click ui/friend/tab-sprite; wait " + Gifts + "/table/item000002/Button_prize; print " + Gifts + "/table/item000001/Button/l_name; print " + Gifts + "/times; print " + Gifts + "/btn-getall/Background"
			+ "; click " + Gifts + "/table/item000002/Button_prize; frames 150; " + FriendTests.Toast("list-qqfriendsprite") + "; print " + Gifts + "/table; print " + Gifts + "/times"
			+ "; click " + Gifts + "/btn-getall; frames 150; print " + Gifts + "/table; print " + Gifts + "/times; print " + Gifts + "/btn-getall/Background");
		Assert.Contains("UILabel text=李娜", PlayerRun.Printed(output, Gifts + "/table/item000001/Button/l_name"));
		// The counter starts at 0 of 10. It reaches 1 after the single claim and 2 after claiming
		// all, because one row was left.
		Assert.Contains("UILabel text=0/10", output);
		Assert.Contains("spriteName=dib_anj_hong", output);
		Assert.Matches("logic f_page=FriendLogic\\|receiveSprite&sTKey=1&", output);
		Assert.Contains("UILabel text=领取成功", PlayerRun.Printed(output, "ui/CapacityAll/capacity_list-qqfriendsprite/Label-info"));
		// Once item000002 is claimed, the remaining gift sits as the only row, item000001.
		Assert.Contains("table active=True children=[item000001]", output);
		Assert.Contains("UILabel text=1/10", output);
		Assert.Contains("logic f_page=FriendLogic|receiveAllSprite&", output);
		Assert.Contains("children=[]", PlayerRun.Printed(output, Gifts + "/table"));
		Assert.Contains("UILabel text=2/10", PlayerRun.Printed(output, Gifts + "/times"));
		Assert.Contains("spriteName=dib_anj_hui", PlayerRun.Printed(output, Gifts + "/btn-getall/Background"));
	}

	[Fact]
	public void AtTheDailyLimitClaimAllStaysGreyAndSendsNothing()
	{
		// PlayerRun.Data is given "int OpiTimes 0" and "int OpiTimes 10", and the run then shows
		// the counter at 10/10, which is the daily limit.
		string output = PlayerRun.Run(Friends + "; click ui/friend/tab-sprite; wait " + Gifts + "/table/item000002/Button_prize; print " + Gifts + "/times; print " + Gifts + "/btn-getall/Background; click " + Gifts + "/btn-getall; frames 30",
			PlayerRun.Data(null, "int OpiTimes 0", "int OpiTimes 10"));
		Assert.Contains("UILabel text=10/10", output);
		Assert.Contains("spriteName=dib_anj_hui", output);
		// No receiveAllSprite request appears anywhere in the output, so the grey button sent
		// nothing when clicked.
		Assert.DoesNotContain("receiveAllSprite", output);
	}

}

/// <summary>Friends: the QQ friend rankings; invite and share.</summary>
public class FriendTestsSocial
{
	private const string Friends = FriendTests.Friends;

	[Fact]
	public void RankingsShowScoresFloorsAndAvatarsFromTheResourceServer()
	{
		const string Table = "ui/qqrank/Anchor/list-qqfriend/table";
		// Starts from Enter and not from the friend screen, because the rankings open from the
		// home page's btn-qqrank. The script then goes to the endless page to compare floor
		// labels.
		string output = PlayerRun.Run(FriendTests.Enter + "; print ui/home/qqhome/l_score; click ui/home/btn-qqrank; wait " + Table + "/item000002/Label_order; print " + Table + "/item000001/Button/l_name; print " + Table + "/item000001/l_score; print " + Table + "/item000002/Label_order"
			+ "; click ui/home/btn-endless; wait ui/endless/list/item000001/l_score; print ui/endless/list/item000001/l_score");
		// The avatar comes over HTTP, and the output records that request with its status.
		Assert.Contains("http GET /download/qqhead.png -> 200", output);
		Assert.Matches("UILabel text=[0-9]+层", PlayerRun.Printed(output, "ui/home/qqhome/l_score"));
		Assert.Contains("UILabel text=张伟[-]", PlayerRun.Printed(output, Table + "/item000001/Button/l_name"));
		Assert.Contains("UILabel text=5200分", output);
		// The order label carries a [3f0000] colour code ahead of the rank number.
		Assert.Contains("UILabel text=[3f0000]2", output);
		Assert.Matches("UILabel text=[0-9]+层", PlayerRun.Printed(output, "ui/endless/list/item000001/l_score"));
	}

	[Fact]
	public void AnInviteIsReportedBackAndTellSharesToTheFriendAsked()
	{
		// The invite button is clicked on the friend screen. Then row 1's energy button opens
		// pop-getsprite, and its tell button shares to that friend and closes the popup.
		string output = PlayerRun.Run(Friends + "; click ui/friend/btn-invite; frames 150"
			+ "; click " + FriendTests.List + "/item000001/Button_sprite; frames 150; click ui/friend/pop-getsprite/button_tell; frames 5; print ui/friend/pop-getsprite");
		// The share text appears in the output with its ampersand escaped as &amp;.
		Assert.Contains("info=快来和我一起玩吧！&amp;type=onShareSuccess", output);
		Assert.Contains("logic f_page=QQConectLogic|onShareSuccess&", output);
		Assert.Contains("info=我赢了一场比赛！&amp;receiver=20012", output);
		Assert.Contains("pop-getsprite active=False", output);
	}
}
