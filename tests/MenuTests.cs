/*
 * Walks the menu, level select, loading screen and truck shop through Play's commands, checking
 * the printed screens and the saved PlayerPrefs. Each test starts from a fresh install unless
 * relaunch keeps the prefs, and has internet only where true is passed. Index n of a result is the
 * screen from the nth show, with element 0 holding what printed before it. Scene names are checked
 * with "scene " put back in front, because Do splits the output on it.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LaunchWritesTheFirstRunDefaultsAndPlaysTheMusic()
	{
		// A fresh install shows 300 coins and saves its defaults, such as unlockLevel 20.
		string screen = Play.Run("show")[^1];
		Assert.Contains("text CoinBox: 300", screen);
		Assert.Contains("text FreeCoinT: 200", screen);
		Assert.Contains("music BackGroundSound", screen);
		Assert.Contains("banners none", screen);
		Assert.Equal(20, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(2500, PlayerPrefs.GetInt("1price"));
		// Relaunching keeps the saved prefs, so the video's 200 shows at the next launch as 300 +
		// 200 = 500.
		Play.Run("click Free_Clcik\nclick Watch_Click\nwait 1", true);
		Assert.Contains("text CoinBox: 500", new Play(relaunch: true).Do("show")[^1]);
	}

	[Fact]
	public void MenuDialogsOpenAndClose()
	{
		// Screens 1 to 6 are settings, exit, Facebook, invite, share with the privacy page, and
		// the quit.
		string[] screens = Play.Run("click Setting_Click\nshow\nclick Ok_Setting\nclick Exit_Click\nshow\nclick exit_No\nclick Facebook_Click\nshow\n"
			+ "click Invite_Click\nshow\nclick No_Invite\nclick Shaer_Click\nshow\nclick No_Shaer\nclick PrivacyPolicyClick\nshow\nclick Exit_Click\nclick exit_Yes\nshow");
		Assert.Contains("canvas SettinCanvas", screens[1]);
		Assert.Contains("canvas ExitCanvas", screens[2]);
		Assert.Contains("canvas MainfaceBook", screens[3]);
		Assert.Contains("canvas InviteCanvas", screens[4]);
		Assert.DoesNotContain("canvas MainfaceBook", screens[4]);
		Assert.Contains("canvas ShaerCanvas", screens[5]);
		Assert.DoesNotContain("canvas SettinCanvas", screens[5] + screens[6]);
		Assert.DoesNotContain("canvas ExitCanvas", screens[3]);
		Assert.Contains("open http://appstudio.example/legal.php", screens[5]);
		// Removing the root Canvas entry makes any other open dialog fail the check.
		Assert.DoesNotContain("canvas", screens[6].Replace("canvas Canvas", ""));
		Assert.EndsWith("the game quit\n", screens[6]);
	}

	[Fact]
	public void TheControllerChoiceIsShownAgainWhenTheMenuComesBack()
	{
		// Screen 2 comes from the menu scene loaded again after level select, and it must still
		// show Sterring, the last choice.
		string[] screens = Play.Run("click Tilt_Click\nshow\nclick Sterring_Click\nclick Play_Click\nwait 0.1\nclick Back_BUtton\nwait 0.1\nshow");
		Assert.Contains("image Tilt", screens[1]);
		Assert.DoesNotContain("image Arrow", screens[1]);
		Assert.Contains("scene Splace", "scene " + screens[2]);
		Assert.Contains("image Sterring", screens[2]);
		Assert.DoesNotContain("image Tilt", screens[2]);
	}

	[Fact]
	public void MusicGoesOffAndOnInTheMenuAndTheClickIsSilentWhileOff()
	{
		// While music is off, the click sound BTSound stays silent, though BackGroundSound is
		// still listed as a sound.
		string[] screens = Play.Run("click musicOnOff\nshow\nclick Setting_Click\nclick musicOnOff\nshow");
		Assert.DoesNotContain("music", screens[1]);
		Assert.Contains("image SoundImg: SoundT0", screens[1]);
		Assert.Contains("image MuteImg: MuteT0", screens[1]);
		Assert.DoesNotContain("sound BTSound", screens[1]);
		Assert.Contains("sound BackGroundSound", screens[1]);
		Assert.Contains("music BackGroundSound", screens[2]);
		Assert.Contains("image SoundImg: SoundT1", screens[2]);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Assert.Contains("open market://search?q=pub:App+Studio", Play.Run("click More_Game")[0]);
	}

	[Fact]
	public void AVideoForFreeCoinsPaysAndTurnsTheButtonOffForTenSeconds()
	{
		// The payout lands within 1 s. The second show comes 10.1 s after the video, when the
		// button is back on.
		string[] screens = Play.Run("click Free_Clcik\nclick Watch_Click\nwait 1\nshow\nclick Free_Clcik\nwait 9.1\nshow", true);
		Assert.Contains("text CoinBox: 500", screens[1]);
		Assert.Contains("button FreeButton: off", screens[1]);
		Assert.Contains("button FreeButton is off", screens[1]);
		Assert.Contains("button FreeButton: on", screens[2]);
		Assert.DoesNotContain("canvas NO_Internet", screens[2]);
	}

	[Fact]
	public void WithoutInternetTheFreeCoinVideoShowsTheNoInternetDialog()
	{
		string screen = Play.Run("click Free_Clcik\nclick Watch_Click\nwait 1\nshow")[^1];
		Assert.Contains("canvas NO_Internet", screen);
		Assert.Contains("text CoinBox: 300", screen);
		Assert.Contains("button FreeButton: on", screen);
	}

	[Fact]
	public void TheLevelSelectPaysForAVideoToo()
	{
		// Level select pays into the same Total_Coin: 300 + 200 = 500.
		string screen = Play.Run("click Play_Click\nwait 0.1\nclick Free_Clcik\nclick Watch_Click\nwait 1\nshow", true)[^1];
		Assert.Contains("button FreeButton: off", screen);
		Assert.Equal(500, PlayerPrefs.GetInt("Total_Coin"));
	}

	[Fact]
	public void TheLevelSelectPagesAndLoadsAnOpenLevel()
	{
		var game = new Play();
		// Lock25 shows and Lock20 does not, because the default unlockLevel is 20. Two Right
		// clicks reach the 21-25 page, where Right turns off; two Left clicks return to the first
		// page.
		string[] screens = game.Do("click Play_Click\nwait 0.1\nshow\nclick Right_Click\nclick Right_Click\nshow\nclick Left_Button\nclick Left_Button\nshow");
		Assert.Contains("button Left: off", screens[1]);
		Assert.Contains("image Lock25", screens[1]);
		Assert.DoesNotContain("image Lock20", screens[1]);
		Assert.Contains("animation 1_10RIGHT", screens[1]);
		Assert.Contains("animation 11_20Right", screens[1]);
		Assert.Contains("button Right: off", screens[2]);
		Assert.Contains("animation 21_25Left", screens[2]);
		Assert.Contains("animation 11_20Left", screens[2]);
		Assert.Contains("button Left: off", screens[3]);
		Assert.Contains("button Right: on", screens[3]);
		Assert.Contains("scene Loding...", "scene " + game.Do("click LevelClick 3\nwait 0.1\nshow")[^1]);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.Contains("scene Splace", "scene " + Play.Run("click Play_Click\nwait 0.1\nclick Back_BUtton\nwait 0.1\nshow")[^1]);
	}

	[Fact]
	public void ALevelOpensUpToUnlockLevelAndNoFurther()
	{
		var game = new Play();
		// Level 21 is above unlockLevel 20, so the click stays on level select and Level keeps 1.
		Assert.Contains("Choose level", game.Do("click Play_Click\nwait 0.1\nclick LevelClick 21\nwait 0.1\nshow")[^1]);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		PlayerPrefs.SetInt("unlockLevel", 21);
		Assert.Contains("Loding...", game.Do("click LevelClick 21\nwait 0.1\nshow")[^1]);
	}

	[Fact]
	public void LoadingCountsToAHundredStoresTheTimeLimitAndOpensTheRace()
	{
		// At 1 s the bar is 0.4 and the counter 4. By 2.1 s the race scene is open and Timer holds
		// 370.
		string[] screens = Play.Run("click Play_Click\nwait 0.1\nclick LevelClick 19\nwait 1\nshow\nwait 1.1\nshow");
		Assert.Contains("fill LevelSCR: 0.4", screens[1]);
		Assert.Contains("text countertxt: 4", screens[1]);
		Assert.Contains("scene off road map", "scene " + screens[2]);
		Assert.Equal(370, PlayerPrefs.GetFloat("Timer"));
	}

	[Fact]
	public void ALevelOutsideOneToTwentyFiveLeavesTheTimeLimit()
	{
		// Loading the scene directly with Level 26 must leave a Timer of 77 as it is.
		var game = new Play();
		PlayerPrefs.SetInt("Level", 26);
		PlayerPrefs.SetFloat("Timer", 77);
		game.Do("load Loding...");
		Assert.Equal(77, PlayerPrefs.GetFloat("Timer"));
	}

	[Fact]
	public void TheTruckShopSellsATruckForEnoughCoinsAndPlaysOnlyAnUnlockedOne()
	{
		var game = new Play();
		// Screen 1 shows the locked truck at 2500. With only 300 coins, Play stays in the shop and
		// buying opens NoCoinCanvas.
		string[] screens = game.Do("load Choose truck\nclick Forword\nshow\nclick Play_Click\nclick Buy_Click\nclick Buy_YesClick\nshow");
		Assert.Contains("text PriceText: 2500", screens[1]);
		Assert.Contains("canvas LockCanvas", screens[1]);
		Assert.Contains("canvas NoCoinCanvas", screens[2]);
		Assert.Contains("scene Choose truck", "scene " + screens[2]);
		// Exactly 2500 coins buys it, leaving 0, and the now unlocked truck then plays.
		PlayerPrefs.SetInt("Total_Coin", 2500);
		screens = game.Do("click Ok_Nomore\nclick Buy_Click\nclick Buy_YesClick\nwait 0.02\nshow\nclick Play_Click\nwait 0.1\nshow");
		Assert.DoesNotContain("canvas", screens[1].Replace("canvas Canvas", ""));
		Assert.DoesNotContain("PriceText", screens[1]);
		Assert.Contains("text CoinBox: 0", screens[1]);
		Assert.Contains("scene Choose level", "scene " + screens[2]);
		Assert.Contains("scene Splace", "scene " + Play.Run("load Choose truck\nclick Back_Click\nwait 0.1\nshow")[^1]);
	}

	[Fact]
	public void TheTruckShopWrapsAtBothEnds()
	{
		// Backword from Truck0 wraps to the last truck, Truck3, and Forword wraps back.
		string[] screens = Play.Run("load Choose truck\nclick Backword\nshow\nclick Forword\nshow");
		Assert.Contains("truck Truck3", screens[1]);
		Assert.Contains("text PriceText: 5500", screens[1]);
		Assert.Contains("truck Truck0", screens[2]);
		Assert.DoesNotContain("Truck3", screens[2]);
	}

	[Fact]
	public void AScaledElementFitsItsParentAndThePreviewTruckTurns()
	{
		// The preview truck turns to heading 10.2 after one second in the shop.
		Assert.Contains("size PlayButton: 360 x 144", Play.Run("show")[^1]);
		Assert.Contains("truck Truck0 heading 10.2", Play.Run("load Choose truck\nwait 1\nshow")[^1]);
	}
}
