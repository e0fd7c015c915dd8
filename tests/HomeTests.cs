/*
 * Checks that the home page's HUD shows what the login pushed. It also covers the refresh button,
 * energy above the cap, the energy timer, the advert ticker, and the sound toggles. Each test runs
 * one PlayerRun script from HomeTests.Enter and inspects the printed output. Some tests pass
 * PlayerRun.Data pairs that change the starting values, such as energy or timer length, so that
 * edge cases can be reached.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The home page: the HUD and refreshing it.</summary>
public class HomeTests
{
	/// <summary>The start up to the main page, with time for the login's pushes to reach the pages.</summary>
	public const string Enter = StartTests.Enter + "; frames 60";

	[Fact]
	public void TheHudShowsThePushedPlayer()
	{
		// Presses and holds the head button to show the info panel, then opens the user-info page
		// to read its name and energy bar.
		string output = PlayerRun.Run(Enter + "; print ui/home/Label-lv; print ui/home/bar-exp; print ui/home/Label-leftscore; print ui/home/Label-energy;"
			+ " print ui/home/energy/Label_SpriteTimer; print ui/home/Label-name; print ui/home/Label-money; print ui/home/Label-gold; print ui/home/myid/Label;"
			+ " press ui/home/btn-head true; print ui/home/infopanel/Capacity/Label-info-dj; print ui/home/infopanel/Capacity/Label-info-zs;"
			+ " click ui/home/btn-userinfo; frames 2; print ui/home/userinfo/Label-name; print ui/home/userinfo/bar-energy");
		// The print output puts the label's value and then, on an indented next line, the name
		// initUserLv. Matching both lines picks out the level label and not some other label with
		// text 1; \r? accepts either line ending.
		Assert.Matches("UILabel text=1\\r?\\n  initUserLv", output);
		Assert.Contains("UISlider sliderValue=0", output);
		Assert.Contains("UILabel text=10000", output);
		Assert.Contains("UILabel text=[8b3a6a]5/5[-]", output);
		Assert.Contains("UILabel text=MAX", output);
		Assert.Contains("UILabel text=球员10001", output);
		Assert.Contains("UILabel text=3000", output);
		Assert.Contains("UILabel text=您的ID：100001", output);
		Assert.Contains("UILabel text=当前等级：1", output);
		Assert.Contains("UILabel text=当前钻石：3000", output);
		Assert.Contains("UILabel text=\"球员10001 Lv.1\"", output);
		Assert.Contains("UISlider sliderValue=1", output);
	}

	[Fact]
	public void RefreshingMyInfoRedrawsTheHudFromThePushedUserBean()
	{
		// Refreshing sends freshuserinfo for user 10001. The HUD is then expected at level 2, with
		// 15000 money and 4 of 5 energy.
		string output = PlayerRun.Run(Enter + "; click ui/home/btn-fresh; frames 40; print ui/home/Label-lv; print ui/home/bar-exp; print ui/home/Label-leftscore;"
			+ " print ui/home/Label-energy; print ui/home/energy/Sprite5(energy); print ui/home/energy/Sprite4(energy); print ui/home/Label-money");
		Assert.Matches("logic f_page=userLogic\\|freshuserinfo.*sUID=10001", output);
		Assert.Contains("UILabel text=15000", output);
		Assert.Matches("UILabel text=2\\r?\\n  initUserLv", output);
		// level 2 runs from 10000 to 14000: 12000 is half way, 2000 to go
		Assert.Contains("UISlider sliderValue=0.5", output);
		Assert.Contains("UILabel text=2000", output);
		Assert.Contains("UILabel text=[8b3a6a]4/5[-]", output);
		// With 4 energy, the fifth energy sprite hides and the fourth stays shown.
		Assert.Contains("Sprite5(energy) active=False", output);
		Assert.Contains("Sprite4(energy) active=True", output);
	}

	[Fact]
	public void EnergyAboveTheCapShowsTheSurplus()
	{
		string output = PlayerRun.Run(Enter + "; click ui/home/btn-fresh; frames 40; print ui/home/energy/Label_SpriteTimer; print ui/home/Label-energy",
			PlayerRun.Data(null, "int OpiSprite 4", "int OpiSprite 7"));
		// Energy 7 against a cap of 5 shows the surplus, 7 − 5 = +2, in the timer label.
		Assert.Contains("UILabel text=+2", output);
		Assert.Contains("UILabel text=[8b3a6a]7/5[-]", output);
	}
}

/// <summary>The home page: the energy timer, the advert ticker, the sound settings.</summary>
public class HomeTimerTests
{
	[Fact]
	public void TheEnergyTimerCountsDownThenAsksForOneMorePoint()
	{
		// Energy starts at 3 and the timer at 20 s, so it runs out well within 900 frames. The
		// expired timer sends addSprite with 4, one more than the starting 3.
		string output = PlayerRun.Run(HomeTests.Enter + "; print ui/home/energy/Label_SpriteTimer; frames 900; print ui/home/energy/Label_SpriteTimer; print ui/home/Label-energy",
			PlayerRun.Data(null, "int OpiSprite 5", "int OpiSprite 3", "int OpiInitialTime 600", "int OpiInitialTime 20"));
		Assert.Matches("UILabel text=0:\\d+\\r?\\n  SpriteTimerShow", output);
		Assert.Matches("logic f_page=userLogic\\|addSprite.*sSprite=4", output);
		// re-armed for a full round (600 s), energy 4 of 5
		Assert.Matches("UILabel text=(10:0|9:5\\d)\\r?\\n  SpriteTimerShow", output);
		Assert.Contains("UILabel text=[8b3a6a]4/5[-]", output);
	}

	[Fact]
	public void TheTickerShowsTheAdvertsInTurn()
	{
		string output = PlayerRun.Run(HomeTests.Enter + "; print ui/home/ticker/Label; frames 130; print ui/home/ticker/Label");
		// Captures each advert text that the print output tags with AdvertiseShow.
		MatchCollection texts = Regex.Matches(output, "UILabel text=(\\S+)\\r?\\n  AdvertiseShow");
		Assert.Equal(2, texts.Count);
		// After 130 frames, the ticker is expected to show a different advert from the first one.
		Assert.NotEqual(texts[0].Groups[1].Value, texts[1].Groups[1].Value);
		foreach (Match text in texts)
		{
			Assert.Contains(text.Groups[1].Value, new string[] { "新赛季开始了，快来组建你的球队！", "升级球星，冲击联赛冠军！" });
		}
	}

	[Fact]
	public void TheSoundSettingsTurnMusicAndEffectsOff()
	{
		// Clicking bg_a turns music off and clicking yx_a turns effects off. The camera and sound
		// objects are then printed so their audio sources can be checked.
		string output = PlayerRun.Run(HomeTests.Enter + "; click ui/home/btn-setting; frames 2; print ui/setting/bg_a; print ui/setting/bg_b;"
			+ " click ui/setting/bg_a; click ui/setting/yx_a; frames 2; print ui/setting/bg_a; print ui/setting/bg_b; print ui/setting/yx_b; print ScenceMainCamera; print sound");
		Assert.Contains("bg_a active=True", output);
		Assert.Contains("bg_b active=False", output);
		Assert.Contains("bg_a active=False", output);
		Assert.Contains("bg_b active=True", output);
		Assert.Contains("yx_b active=True", output);
		// After the camera's lockWindow line, some indented component line of the same object
		// shows an AudioSource with enabled=False.
		Assert.Matches("ProcessManager lockWindow[^\\n]*\\r?\\n(  \\w+[^\\n]*\\r?\\n)*  AudioSource [^\\n]*enabled=False", output);
		Assert.Matches("sound active=True[^\\n]*\\r?\\n(  [^\\n]*\\r?\\n)*  AudioSource [^\\n]*enabled=False", output);
	}
}
