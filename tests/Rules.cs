/*
 * Checks edge cases behind the jobs: earning tiers, which outcome wins when several happen in one
 * frame, life loss timing, camera modes, exact-price purchases, unlock and rate-us rules, and each
 * Game Over panel. Most tests set fields on HudCameraScript directly and run one frame to see the
 * result.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class Rules : Play
{
	static HudCameraScript Hud() { return Script<HudCameraScript>("Hud Camera"); }

	[Fact]
	public void EarningTiersFollowTheTimeBarAndKeepTheLastTierAboveNinetyPercent()
	{
		Level(11);
		HudCameraScript hud = Hud();
		// 350 times these fractions gives 210, 140, 70 and 332.5 seconds left.
		float[] fractions = { 0.6f, 0.4f, 0.2f, 0.95f };
		int[] earnings = { 150, 120, 90, 90 };
		for (int i = 0; i < fractions.Length; i++)
		{
			hud.mytime = 350 * fractions[i];
			Run("wait 0.02");
			Assert.Equal(fractions[i], hud.timeBarValue, 3);
			Assert.Equal(earnings[i], hud.earning);
		}
		// Ending at 332.5 seconds minus one 0.02 frame stores 332 as "Time", with the last tier's
		// 90 as "Earning".
		hud.endPosition = true;
		Run("wait 0.02");
		Assert.Equal(90, Pref("Earning"));
		Assert.Equal(332, Pref("Time"));
	}

	[Fact]
	public void TheLastOutcomeOfAFrameWinsCrashOverTimeUpOverLevelComplete()
	{
		Level(11);
		// Finishing, time running out and losing every life all happen in one frame, and Crash
		// wins. Without the lives, TimeUp wins and nothing is earned.
		Hud().endPosition = true;
		Hud().mytime = 0;
		Hud().lifes = 0;
		Run("wait 0.02");
		Ended("Crash");
		Level(11);
		Hud().endPosition = true;
		Hud().mytime = 0;
		Run("wait 0.02");
		Ended("TimeUp");
		Assert.Equal(0, Pref("Earning"));
	}

	[Fact]
	public void OnlyOneLifeIsLostPerFlashCycle()
	{
		// Level 1's values give two lives; the truck layout runs them.
		Level(1, 1, "Level11");
		// The second loss, one second after the first, comes during the flash and is ignored, so
		// only one crash sound plays.
		Run("press HudCameraScript.consumeLife", "wait 1", "press HudCameraScript.consumeLife");
		Assert.Equal(1, Hud().lifes);
		Assert.Single(Said.Split('\n'), line => line.Contains("one-shot crash"));
		// A loss 1.24 s after that one counts and takes the last life.
		Run("wait 0.24", "press HudCameraScript.consumeLife", "wait 0.02");
		Ended("Crash");
	}

	[Fact]
	public void CameraModesCycleOneToFiveAndBack()
	{
		Level(11);
		SmoothFollowCSharp follow = Script<SmoothFollowCSharp>("OutsideCamera");
		// Each row is the distance, height and cameraPosition after one click: 3, 4, 5, then back
		// to 1 and 2.
		float[,] modes = { { 6, 2, 3 }, { 7, 2, 4 }, { 7, 2, 5 }, { 3, 4, 1 }, { 7, 3, 2 } };
		for (int i = 0; i < 5; i++)
		{
			Run("click CameraButton");
			Assert.Equal(modes[i, 0], follow.distance);
			Assert.Equal(modes[i, 1], follow.height);
			Assert.Equal((int)modes[i, 2], Hud().cameraPosition);
		}
		Assert.Equal(25, GameObject.Find("CameraTarget").transform.eulerAngles.x, 1);
	}

	[Fact]
	public void BuyingAtExactlyThePriceUnlocks()
	{
		PlayerPrefs.SetInt("TotalEarning", 500);
		// 500 against a price of 500 leaves 0 and still unlocks.
		Run("load Vehicle Selection", "press VehicleSelection.RightButton", "press VehicleSelection.yesButton");
		Assert.Equal(0, Pref("TotalEarning"));
		Assert.Equal(1, Pref("Vehicle2"));
		Assert.False(Shown("InsufficientCash"));
	}

	[Fact]
	public void LevelCompleteUnlocksOnlyPastTheHighestLevelAndHidesNextAfterLevelTen()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		// Completing level 2 leaves 3 unchanged, while level 4 raises it to 5.
		GameOver("LevelComplete", 2);
		Assert.Equal(3, Pref("UnlockedLevel"));
		// Level 3 skipped, so level 4 was played from its Next button.
		GameOver("LevelComplete", 4);
		Assert.Equal(5, Pref("UnlockedLevel"));
		GameOver("LevelComplete", 10);
		Assert.True(Shown("LevelCompletePanel"));
		Assert.False(Shown("NextButton"));
	}

	[Fact]
	public void RateUsIsAskedOnEveryThirdLevelUntilRated()
	{
		// Level 4 does not ask, level 3 does, and after rating, level 6 no longer asks.
		GameOver("LevelComplete", 4);
		Assert.False(Shown("EnjoyingDialog"));
		GameOver("LevelComplete", 3);
		Run("press GameOver.enjoyYesBtn", "press GameOver.rateYesBtn");
		Assert.Equal(1, Pref("RateUs"));
		Assert.Contains("URL opened: market://details?id=", Said);
		GameOver("LevelComplete", 6);
		Assert.False(Shown("EnjoyingDialog"));
	}

	[Theory]
	[InlineData("Skip", "SkipPanel")]
	[InlineData("TimeUp", "TimeUpPanel")]
	[InlineData("Crash", "CrashPanel")]
	public void GameOverShowsThePanelForTheResult(string result, string panel)
	{
		GameOver(result, 2);
		Assert.True(Shown(panel));
		Assert.Equal(result == "Skip", Shown("NextButton"));
		Assert.Equal(result != "Skip", Script<UnityEngine.UI.Text>("TimeText").enabled);
	}

	[Fact]
	public void WatchingAnAdStopsUnlockingAtLevelTen()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 10);
		// At level 10 the ad unlocks nothing and the dialog stays open.
		Run("load Level Selection", "press LevelSelection1.SkipButton", "press LevelSelection1.WatchNowBtn");
		Assert.Equal(10, Pref("UnlockedLevel"));
		Assert.True(Shown("SkipDialog"));
	}

	[Fact]
	public void CarLevelWithoutATimeForTheLevelEndsAsTimeUp()
	{
		// The car scene has no time for level 11, so its first frame ends the level.
		Level(11, 1, "Level1");
		Ended("TimeUp");
	}

	[Fact]
	public void AGoatWalksThenRunsAfterFiveSecondsAndTurns()
	{
		Level(1);
		// Walking covers one unit a second, so 5 s reach z 35. Running then adds about 5 in the
		// next second, and 0.2 s of turning gives 15°.
		Run("enter Car1 LoadingPoint", "wait 2", "axis Vertical 1", "wait 5");
		Transform goat = GameObject.Find("Goat1").transform;
		Assert.Equal(35, goat.position.z, 1);
		Run("wait 1");
		Assert.InRange(goat.position.z, 39.8f, 40f);
		Run("axis Vertical 0", "axis Horizontal 1", "wait 0.2");
		Assert.Equal(15, goat.eulerAngles.y, 1);
	}
}
