/*
 * Reaches races through Play.Race, which picks a level and waits out loading, then drives with
 * checkpoint, drive, park, hit and water commands. It checks the screens, the scene objects and
 * PlayerPrefs. Screens are indexed as in the menu tests, with element 0 holding the output before
 * the first show.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Passes three checkpoints, rolls into the bay at speed 20, parks, stops and waits three
	/// seconds parked.
	/// </summary>
	const string Win = "checkpoint\ncheckpoint\ncheckpoint\ndrive 20\nwait 0.1\npark\ndrive 0\nwait 3\n";

	static GameObject Find(string name) { return GameObject.Find(name); }

	[Fact]
	public void MusicGoesOffAndOnInTheRace()
	{
		// Turning music back on must resume the race track playarea1, not the menu's
		// BackGroundSound.
		string[] screens = Play.Run(Play.Race(1) + "show\nclick musicOnOff\nshow\nclick musicOnOff\nshow");
		Assert.Contains("music playarea1", screens[1]);
		Assert.DoesNotContain("music", screens[2]);
		Assert.Contains("music playarea1", screens[3]);
		Assert.DoesNotContain("music BackGroundSound", screens[3]);
	}

	[Fact]
	public void TheLevelSetsUpItsTruckBayObjectsAndCheckpoints()
	{
		string screen = Play.Run(Play.Race(2) + "show")[^1];
		// Level 2 places Truck1 at its start pose and the Parking bay at its own position, heading
		// and scale.
		Assert.Contains("truck Truck1 at (27.27, -9, 14.64) heading 183.15", screen);
		Assert.DoesNotContain("Truck0", screen);
		Transform bay = GameObject.FindGameObjectWithTag("Parking").transform;
		Assert.Equal((-86.38f, -11.11f, -7.09f), (bay.position.x, bay.position.y, bay.position.z));
		Assert.Equal(78.3f, bay.eulerAngles.y, 3);
		Assert.Equal((0.25f, 1.2f), (bay.localScale.x, bay.localScale.z));
		Assert.NotNull(Find("Level2"));
		Assert.Null(Find("Level1"));
		// GetComponentsInChildren includes the parent's own Transform at index 0, so the two
		// checkpoints sit at 1 and 2, and only the first carries the CheckPoint tag.
		Transform[] points = Find("CheckPoints2").transform.GetComponentsInChildren<Transform>();
		Assert.Equal(new[] { "CheckPoint", "Untagged" }, new[] { points[1].tag, points[2].tag });
		Assert.Equal(3, points.Length);
		Assert.Equal("Truck1", Find("RCC Camera").GetComponent<RCC_Camera>().playerCar.name);
	}

	[Fact]
	public void ACheckpointPlaysTheCoinSoundAndTagsTheNextOne()
	{
		var game = new Play();
		game.Do(Play.Race(1));
		GameObject first = GameObject.FindGameObjectWithTag("CheckPoint");
		Assert.Contains("sound Coin", game.Do("checkpoint")[0]);
		Assert.False(first.activeSelf);
		Transform[] points = Find("CheckPoints1").transform.GetComponentsInChildren<Transform>();
		// After the first checkpoint is passed, the tag has moved on: again one CheckPoint is
		// followed by an Untagged one.
		Assert.Equal(new[] { "CheckPoint", "Untagged" }, new[] { points[1].tag, points[2].tag });
	}

	[Fact]
	public void ParkingAfterEveryCheckpointWinsAndOpensTheNextLevel()
	{
		string screen = Play.Run(Play.Race(20) + Win + "show")[^1];
		Assert.Contains("canvas GamewinCanvas", screen);
		int bonus = int.Parse(screen.Split("text BonusTEXt: ")[1].Split('\n')[0]);
		Assert.Equal(2 * 232, bonus);
		Assert.Contains("text LevelTEXT: 200", screen);
		Assert.Contains("text TotalTEXT: " + (200 + bonus), screen);
		// Total_Coin gains the level's 200 plus the bonus on top of the starting 300. Winning
		// level 20 moves both Level and unlockLevel to 21.
		Assert.Equal(300 + 200 + bonus, PlayerPrefs.GetInt("Total_Coin"));
		Assert.Equal((21, 21), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("unlockLevel")));
	}

	[Fact]
	public void TheParkingBarFillsOnlyAfterTheLastCheckpointAndDrainsWhenDrivingOff()
	{
		// After two checkpoints, parking shows no bar. After the third, one parked second fills it
		// to 0.50, and half a second at speed 10 drains it to 0.30.
		string[] screens = Play.Run(Play.Race(1) + "checkpoint\ncheckpoint\ndrive 20\nwait 0.1\npark\ndrive 0\nwait 1\nshow\ncheckpoint\nwait 1\nshow\ndrive 10\nwait 0.5\nshow");
		Assert.Contains("image CheckPoint", screens[1]);
		Assert.DoesNotContain("ParkL", screens[1]);
		Assert.Contains("fill ParkL: 0.50", screens[2]);
		Assert.Contains("fill ParkL: 0.30", screens[3]);
		Assert.DoesNotContain("GamewinCanvas", screens[3]);
	}

	[Fact]
	public void WinningTheLastLevelWrapsToTheFirst()
	{
		var game = new Play();
		PlayerPrefs.SetInt("unlockLevel", 25);
		game.Do(Play.Race(25) + Win);
		// Winning level 25 sets Level back to 1 while unlockLevel stays at 25.
		Assert.Equal((1, 25), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("unlockLevel")));
	}

	[Fact]
	public void ABarrelKnockedLooseTakesLifeAndWaterEndsTheRaceWithAnInterstitial()
	{
		var game = new Play();
		// One barrel hit takes life from 1 to 0.80 and gives the barrel a Rigidbody.
		string screen = game.Do(Play.Race(1) + "hit Barrel\nshow")[^1];
		Assert.Contains("fill CarLife: 0.80", screen);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Barrel").GetComponent<Rigidbody>());
		// Screen 0 covers the water and the first 1.4 s. The interstitial shows only afterwards,
		// with FullOver up.
		string[] screens = game.Do("water\nwait 1.4\nshow\nwait 0.2");
		Assert.Contains("canvas FullOver", screens[1]);
		Assert.DoesNotContain("ad interstitial", screens[0]);
		Assert.Contains("ad interstitial", screens[1]);
	}

	[Fact]
	public void TheFifthHitAndNotTheFourthEndsTheGame()
	{
		// Four hits leave the game running; the fifth shows GameOverCanvas and freezes the truck
		// as kinematic.
		string[] screens = Play.Run(Play.Race(1) + "hit City\nhit City\nhit City\nhit City\nshow\nhit City\nshow");
		Assert.DoesNotContain("GameOverCanvas", screens[1]);
		Assert.Contains("canvas GameOverCanvas", screens[2]);
		Assert.True(Find("Truck0").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void TheTimerCountsDownAndTimeIsUpUnderOneSecondLeft()
	{
		// The timer reads 00:44 at the start and 00:01 after 43.5 s. Half a second later, with
		// under one second left, time is up and timeScale is 0.
		string[] screens = Play.Run(Play.Race(1) + "show\nwait 43.5\nshow\nwait 0.5\nshow");
		Assert.Contains("text Timer: 00:44", screens[1]);
		Assert.Contains("text Timer: 00:01", screens[2]);
		Assert.DoesNotContain("TimeUpCanvas", screens[2]);
		Assert.Contains("canvas TimeUpCanvas", screens[3]);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("Truck0").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void CoinsBuyLifeAndTimeWhenThereAreEnough()
	{
		var game = new Play();
		game.Do(Play.Race(1) + "hit City\nhit City\nhit City\nhit City\nhit City");
		PlayerPrefs.SetInt("Total_Coin", 900);
		// Coins go from 900 to 600 after Second_Health, then to 150 after First_Health and
		// Second_Time, then to 0 with NoCoinCanvas shown instead of TimeUpCanvas.
		string[] screens = game.Do("click Second_Health\nwait 0.1\nshow\nhit City\nhit City\nclick First_Health\nwait 45\nclick Second_Time\nwait 0.1\nshow\n"
			+ "wait 45\nclick First_Time\nclick Second_Time\nwait 0.1\nshow");
		Assert.Contains("fill CarLife: 0.50", screens[1]);
		Assert.DoesNotContain("GameOverCanvas", screens[1]);
		Assert.Contains("text CoinBox: 600", screens[1]);
		Assert.Contains("fill CarLife: 0.25", screens[2]);
		Assert.Contains("text Timer: 00:44", screens[2]);
		Assert.Contains("text CoinBox: 150", screens[2]);
		Assert.Contains("text Timer: 00:19", screens[3]);
		Assert.Contains("canvas NoCoinCanvas", screens[3]);
		Assert.DoesNotContain("TimeUpCanvas", screens[3]);
		Assert.Contains("text CoinBox: 0", screens[3]);
		Assert.False(Find("Truck0").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void AVideoGivesFullLifeOrFullTime()
	{
		var game = new Play(true);
		// With internet, the videos restore life to 1.00 and time to 01:39. Without it,
		// NO_Internet shows and both video buttons stay on.
		string screen = game.Do(Play.Race(1) + "hit City\nhit City\nhit City\nhit City\nhit City\nclick Full_Life\nwait 0.1\nwait 44\nclick Full_Time\nwait 0.1\nshow")[^1];
		Assert.Contains("fill CarLife: 1.00", screen);
		Assert.Contains("text Timer: 01:39", screen);
		Assert.DoesNotContain("canvas", screen.Replace("canvas Canvas", ""));
		Assert.Equal(0, PlayerPrefs.GetInt("Time") + PlayerPrefs.GetInt("GameOver"));
		screen = Play.Run(Play.Race(1) + "wait 44\nclick Full_Time\nwait 0.1\nhit City\nhit City\nhit City\nhit City\nhit City\nclick Full_Life\nwait 0.1\nshow")[^1];
		Assert.Contains("canvas NO_Internet", screen);
		Assert.Contains("button WatchVideoTime: on", screen);
		Assert.Contains("button WatchVideoLife: on", screen);
	}

	[Fact]
	public void PauseStopsTimeHomeGoesToTheMenuAndRestartLoadsAgain()
	{
		var game = new Play();
		// The timer holds 00:44 through the pause and falls to 00:42 after two running seconds.
		string[] screens = game.Do(Play.Race(1) + "click Puase_Click\nwait 2\nshow\nclick Resume_Click\nwait 2\nshow\nclick Home_Click\nwait 0.1\nshow");
		Assert.Contains("canvas PuaseCanvas", screens[1]);
		Assert.Contains("text Timer: 00:44", screens[1]);
		Assert.Contains("text Timer: 00:42", screens[2]);
		Assert.Contains("ad interstitial", screens[2]);
		Assert.Contains("scene Splace", "scene " + screens[3]);
		Assert.Contains("listener forSound", screens[3]);
		Assert.Contains("music BackGroundSound", screens[3]);
		Assert.Contains("scene Loding...", "scene " + Play.Run(Play.Race(1) + "click Restart_Click\nwait 0.1\nshow")[^1]);
	}

	[Fact]
	public void TheGearShiftsToReverseAndBackAndTheSpeedMeterFills()
	{
		// At 80 the fill reads 1.00, the top of the 0..1 range that Image.fillAmount is clamped
		// to.
		string[] screens = Play.Run(Play.Race(1) + "click gear_Click\ndrive 25\nwait 0.1\nshow\nclick gear_Click\ndrive 80\nwait 0.1\nshow");
		Assert.Contains("speed 25 gear R", screens[1]);
		Assert.Contains("fill SpeedFill: 0.50", screens[1]);
		Assert.Contains("speed 80 gear D", screens[2]);
		Assert.Contains("fill SpeedFill: 1.00", screens[2]);
	}

	[Fact]
	public void TheCameraModesCycleAndTheViewButtonsMoveTheView()
	{
		// A fourth Cam_Click comes back to TPS, and the top view turns TruckCamera off.
		string[] screens = Play.Run(Play.Race(1) + "click Cam_Click\nclick Cam_Click\nclick Cam_Click\nshow\nclick Cam_Click\nclick Child_Cam\nshow\nclick TopViewClick\nwait 5\nshow");
		Assert.Contains("view WHEEL", screens[1]);
		Assert.Contains("view TPS", screens[2]);
		Assert.Contains("camera TruckCamera on", screens[2]);
		Assert.Contains("image AngleImage5: Green5", screens[2]);
		Assert.Contains("main camera at (24.35, -1.55, 20.11)", screens[3]);
		Assert.Contains("image AngleImage0: Green0", screens[3]);
		Assert.DoesNotContain("TruckCamera", screens[3]);
	}

	[Fact]
	public void TheHornSoundsAndStopsAndTheStorePagesOpenFromTheRace()
	{
		// The horn prints in element 0. Stop_Horn leaves its source not playing, and both store
		// links open.
		string[] screens = Play.Run(Play.Race(1) + "click Horn_Click\nshow\nclick Stop_Horn\nclick More_Game\nclick RateUs_Click");
		Assert.Contains("sound Horn", screens[0]);
		Assert.False(BGSound.Instance.Horn.isPlaying);
		Assert.Contains("open market://search?q=pub:App+Studio", screens[1]);
		Assert.Contains("open market://details?id=com.appstudio.truckparking", screens[1]);
	}
}
