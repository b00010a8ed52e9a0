using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LaunchWritesTheFirstRunDefaultsAndPlaysTheMusic()
	{
		string screen = Play.Run("show")[^1];
		Assert.Contains("text CoinBox: 300", screen);
		Assert.Contains("text FreeCoinT: 200", screen);
		Assert.Contains("music BackGroundSound", screen);
		Assert.Contains("banners none", screen);
		Assert.Equal(20, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(2500, PlayerPrefs.GetInt("1price"));
	}

	[Fact]
	public void AVideoForFreeCoinsPaysAndTurnsTheButtonOffForTenSeconds()
	{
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
}
