/*
 * Plays each screen of the game end to end through the Play base class. Each test feeds text
 * commands such as load, wait, press, enter, axis and move to the player, then reads back the
 * scene name, which objects are active, component fields, prefs and the logged output. Waits are
 * seconds of game time, and a wait of 0.02 lets one frame run before anything is checked. Prefs
 * set before a load take the place of choices earlier screens would make. Level and GameOver open
 * a scene directly with the prefs those screens leave.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, played through the player's scenes.</summary>
public class Jobs : Play
{
	[Fact]
	public void SplashShowsTwoSecondsThenMainMenu()
	{
		// The two waits bracket the two-second mark: at 1.9 s the splash is still up, and 0.1 s
		// later the main menu has replaced it.
		Run("wait 1.9");
		Assert.Equal("Splash", Engine.Scene);
		Run("wait 0.1");
		Assert.Equal("Main Menu", Engine.Scene);
	}

	[Fact]
	public void MainMenuSettingsControlsSoundLinksAndPlay()
	{
		// The splash must run out first, since every test starts at the splash.
		Run("wait 2");
		Assert.True(Shown("SettingsPanel"));
		// Choosing tilt stores 1 under "Tilt" and dims the Buttons image to half alpha.
		Run("press MainMenu.tilt");
		Assert.Equal(1, Pref("Tilt"));
		Assert.Equal(0.5f, Script<Image>("Buttons").color.a);
		// The reload of Main Menu comes before the mute checks, so they show that muting outlasts
		// a reload of the scene.
		Run("press MainMenu.closeBtn", "press MainMenu.SoundOn", "press MainMenu.playStore", "load Main Menu");
		Assert.False(Shown("SettingsPanel"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("SoundOff"));
		Assert.False(Shown("SoundOn"));
		Assert.Contains("URL opened: market://details?id=com.example.GoatSim", Said);
		// With "Tilt" still 1 from the earlier press, the reopened settings show the Tilt image at
		// full alpha.
		Run("press MainMenu.SettingsButton");
		Assert.Equal(1f, Script<Image>("Tilt").color.a);
		Run("press MainMenu.Play");
		Assert.Equal("Vehicle Selection", Engine.Scene);
	}

	[Fact]
	public void VehicleSelectionBrowsesBuysAndSelects()
	{
		// 700 covers the second vehicle, which costs 500 and leaves 200, but not the third, which
		// costs more than that 200.
		PlayerPrefs.SetInt("TotalEarning", 700);
		Run("load Vehicle Selection", "wait 0.02");
		// The first vehicle has nothing to its left, so its LeftButton is hidden.
		Assert.False(Shown("LeftButton"));
		Run("press VehicleSelection.RightButton", "wait 0.02");
		Assert.True(Shown("Vehicle2") && Shown("Spec2") && Shown("BuyButton") && Shown("LeftButton"));
		Assert.False(Shown("Vehicle1") || Shown("SelectButton"));
		// The purchase takes 700 - 500 = 200, marks "Vehicle2" as 1, and the label shows the new
		// total with its leading space.
		Run("press VehicleSelection.BuyButton", "press VehicleSelection.yesButton", "wait 0.02");
		Assert.Equal(200, Pref("TotalEarning"));
		Assert.Equal(1, Pref("Vehicle2"));
		Assert.Equal(" $ 200", Script<Text>("TotalEarning").text);
		// The third vehicle is the last, so RightButton hides, and with 200 left the purchase
		// fails and "Vehicle3" stays 0.
		Run("press VehicleSelection.RightButton", "wait 0.02", "press VehicleSelection.BuyButton", "press VehicleSelection.yesButton");
		Assert.False(Shown("RightButton"));
		Assert.True(Shown("InsufficientCash"));
		Assert.Equal(0, Pref("Vehicle3"));
		// After dismissing the warning, the player steps back to the owned second vehicle, and
		// Next stores its number 2 in "Vehicle" before opening Level Selection.
		Run("press VehicleSelection.OKButton", "press VehicleSelection.LeftButton", "wait 0.02", "press VehicleSelection.NextButton");
		Assert.Equal(2, Pref("Vehicle"));
		Assert.Equal("Level Selection", Engine.Scene);
		Run("load Vehicle Selection", "press VehicleSelection.HomeButton");
		Assert.Equal("Main Menu", Engine.Scene);
	}

	[Fact]
	public void LevelSelectionUnlocksTheFirstLevelSkipsOneAndLoads()
	{
		PlayerPrefs.SetInt("Vehicle", 1);
		// Fresh prefs hold no unlocked level, and opening the screen raises "UnlockedLevel" to 1.
		Run("load Level Selection");
		Assert.Equal(1, Pref("UnlockedLevel"));
		Assert.True(Script<Button>("Level1").enabled);
		Assert.False(GameObject.Find("Level1").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Script<Button>("Level2").enabled);
		// Watching the ad from the skip dialog unlocks one more level and closes the dialog.
		Run("press LevelSelection1.SkipButton", "press LevelSelection1.WatchNowBtn");
		Assert.Equal(2, Pref("UnlockedLevel"));
		Assert.True(Script<Button>("Level2").enabled);
		Assert.False(Shown("SkipDialog"));
		// The Loading screen is still showing at 1.98 s and the level has loaded by 2 s.
		Run("press LevelSelection1.Level2", "wait 1.98");
		Assert.True(Shown("Loading"));
		Run("wait 0.02");
		Assert.Equal("Level2", Engine.Scene);
		Run("press LevelSelection1.Back", "load Level Selection", "press LevelSelection1.Back");
		Assert.Equal("Vehicle Selection", Engine.Scene);
	}

	[Fact]
	public void CarLevelCountsDownPausesRestartsAndSkips()
	{
		// Tilt is on, so the chosen car should steer by accelerometer.
		PlayerPrefs.SetInt("Tilt", 1);
		// Level 3 with vehicle 2 activates only Car2.
		Level(3, 2);
		Assert.True(Shown("Car2"));
		Assert.False(Shown("Car1"));
		Assert.True(Script<RCCCarControllerV2>("Car2").useAccelerometerForSteer);
		// One second into the countdown the clock reads 248, and the same value is already stored
		// in "Time".
		Run("wait 1");
		Assert.Equal("248", Script<Text>("TimeText").text);
		Assert.Equal(248, Pref("Time"));
		// Pausing sets timeScale to 0, so a second of waiting leaves the clock at 248.
		Run("press GUIManager1.pauseBtn", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PauseDialog"));
		Assert.Equal("248", Script<Text>("TimeText").text);
		// The restart must bring timeScale back to 1 after the pause set it to 0.
		Run("press GUIManager1.Resume", "press GUIManager1.pauseBtn", "press GUIManager1.restartBtn", "wait 2");
		Assert.Equal(1, Time.timeScale);
		// Splitting on the message gives one more piece than it has matches: the first load plus
		// the restart give three pieces, so 2.
		Assert.Equal(2, Said.Split("scene loaded: Level3").Length - 1);
		// Later only closes the skip dialog, while Watch Now ends the level as Skip.
		Run("press GUIManager1.skipBtn", "press GUIManager1.LaterBtn");
		Assert.False(Shown("SkipDialog"));
		Run("press GUIManager1.skipBtn", "press GUIManager1.watchNowBtn");
		Ended("Skip");
		Level(3, 2);
		// Leaving for the menu from the pause dialog must also restore timeScale to 1.
		Run("press GUIManager1.pauseBtn", "press GUIManager1.MenuBtn");
		Assert.Equal("Main Menu", Engine.Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CarContactsOpenGatesClearTargetsLoadAndFinish()
	{
		Level(1);
		// Each gate leaf has its own clip names, one set for opening and one for closing.
		Run("enter Car1 Gate");
		Assert.Equal("gateOpen", Script<Animation>("GateLeft").playing);
		Assert.Equal("GateOpen2", Script<Animation>("GateRight").playing);
		Run("leave Car1 Gate");
		Assert.Equal("gateClose", Script<Animation>("GateLeft").playing);
		Assert.Equal("GateClose2", Script<Animation>("GateRight").playing);
		// Reaching the first target hides it and moves "NextTarget" to 1.
		Run("enter Car1 Target");
		Assert.False(Shown("Target"));
		Assert.Equal(1, Pref("NextTarget"));
		// While loading the car is held kinematic. At 2 s the loading point and outside camera go
		// away, and control passes to the first goat with its joystick and camera.
		Run("enter Car1 LoadingPoint", "wait 1.98");
		Assert.True(Script<Rigidbody>("Car1").isKinematic);
		Assert.True(Shown("LoadingPoint"));
		Run("wait 0.02");
		Assert.False(Shown("LoadingPoint") || Shown("OutsideCamera"));
		Assert.Equal(2, Pref("NextTarget"));
		Assert.Equal("backGate", Script<Animation>("BackGate").playing);
		Assert.True(Shown("JoyStick") && Shown("GoatCamera"));
		Assert.True(Script<AnimalController>("Goat1").enabled);
		// The finish waits 3 s: at 2.9 s the level is still open, and at 3 s Game Over shows
		// LevelComplete with an earning of 100.
		Run("enter Car1 EndPoint", "wait 2.9");
		Assert.Equal("Level1", Engine.Scene);
		Run("wait 0.1");
		Ended("LevelComplete");
		Assert.Equal(100, Pref("Earning"));
	}

	[Fact]
	public void CarHittingAHardleCrashes()
	{
		Level(1);
		// A crash stores 0 in "Time", even after a second of countdown.
		Run("wait 1", "enter Car1 Hardle");
		Ended("Crash");
		Assert.Equal(0, Pref("Time"));
	}

	[Fact]
	public void GoatsWalkAboardOneByOneThenTheCarIsFreed()
	{
		Level(1);
		// Two seconds let the loading finish, then a second of forward input walks Goat1 to z ≈
		// 31.
		Run("enter Car1 LoadingPoint", "wait 2", "axis Vertical 1", "wait 1");
		Assert.Equal(31, GameObject.Find("Goat1").transform.position.z, 1);
		// A goat reaching the collider is counted, parented under Cargo and disabled, and the
		// camera moves to the next goat while keeping the loaded one in AnimalTargets.
		Run("axis Vertical 0", "enter Goat1 AnimalCollider");
		Assert.Equal(1, Pref("AnimalCount"));
		Assert.Equal("Cargo", GameObject.Find("Goat1").transform.parent.name);
		Assert.False(Script<AnimalController>("Goat1").enabled);
		Assert.True(Script<AnimalController>("Goat2").enabled);
		Assert.Equal("Goat2", Script<SmoothFollowCSharp>("GoatCamera").target.name);
		Assert.Equal("Goat1", Script<SmoothFollowCSharp>("GoatCamera").AnimalTargets[0].name);
		// With both goats aboard, the loading controls hide, the gate closes, the car is released
		// and the driving camera and Accelerate control come back.
		Run("wait 0.02", "enter Goat2 AnimalCollider");
		Assert.Equal(2, Pref("AnimalCount"));
		Assert.False(Shown("AnimalCollider") || Shown("JoyStick") || Shown("GoatCamera"));
		Assert.Equal("BackGateUp", Script<Animation>("BackGate").playing);
		Assert.False(Script<Rigidbody>("Car1").isKinematic);
		Assert.True(Shown("OutsideCamera"));
		Assert.True(Script<Button>("Accelerate").enabled && Script<Image>("Accelerate").enabled);
	}

	[Fact]
	public void ArrowPointsAtTheNextTarget()
	{
		Level(1);
		// The arrow is placed at (10, 0, 20), and one frame turns it to face the first target.
		Run("move Arrow 10 0 20", "wait 0.02");
		Assert.Equal(270, GameObject.Find("Arrow").transform.eulerAngles.y, 1);
		// Clearing the target makes LoadingPoint the arrow's target, and the heading changes to
		// 315.
		Run("enter Car1 Target", "wait 0.02");
		Assert.Equal(315, GameObject.Find("Arrow").transform.eulerAngles.y, 1);
		Assert.Equal("LoadingPoint", Script<FollowTarget>("Arrow").target.name);
	}

	[Fact]
	public void TruckHudShowsTheLevelPausesSwitchesCameraAndPlaysSounds()
	{
		// On Android no keyboard releases the brake that pause applies.
		Run("platform Android");
		Level(11);
		HudCameraScript hud = Script<HudCameraScript>("Hud Camera");
		// Level 11 allows 350 seconds, shown with a leading space and a " Sec" suffix.
		Assert.Equal(" 350 Sec", Script<TextMesh>("ObjectiveText").text);
		Assert.Equal("2D/LevelSelection/Levels Text/l11", Script<SpriteRenderer>("LevelStrip").sprite.name);
		// After 1 s the objective dialog has not yet moved from x 8, by 2 s it has slid to 0, and
		// by 4 s it has left to -8.
		Run("wait 0.98");
		Assert.Equal(8, GameObject.Find("ObjectiveDialog").transform.position.x);
		Run("wait 1");
		Assert.Equal(0, GameObject.Find("ObjectiveDialog").transform.position.x);
		Assert.Equal(0, GameObject.Find("LevelStrip").transform.position.x, 1);
		Run("wait 2");
		Assert.Equal(-8, GameObject.Find("ObjectiveDialog").transform.position.x, 2);
		// The lives label shows the remaining time cut to whole seconds, and the bar's x scale
		// equals timeBarValue.
		Assert.Equal("" + (int)hud.mytime, Script<TextMesh>("LifesNumber").text);
		Assert.Equal(hud.timeBarValue, GameObject.Find("TimeBar").transform.localScale.x);
		Run("click PauseButton", "wait 0.02");
		// The time left is read after the pause frame, so any later change would come from a
		// paused clock.
		float left = hud.mytime;
		Run("wait 1");
		Assert.Equal(left, hud.mytime);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("PauseMenu"));
		Assert.False(Shown("Hud"));
		Assert.Equal(100, Script<WheelCollider>("Wheel2").brakeTorque);
		// Resume unmutes and shows the HUD again, and one camera click moves cameraPosition from 2
		// to 3, as in CameraModesCycleOneToFiveAndBack.
		Run("press HudCameraScript.resumeFunction", "click CameraButton");
		Assert.True(Shown("Hud"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(3, hud.cameraPosition);
		Run("press HudCameraScript.playBusStart", "press HudCameraScript.playBreakSound", "press HudCameraScript.playParkingSound");
		// Carriage returns are dropped so the three lines match whatever line ending the output
		// uses.
		Assert.Contains("audio: Truck one-shot busStart\naudio: Truck one-shot brake\naudio: Truck one-shot parking", Said.Replace("\r", ""));
		// One lost life is enough to end level 11 as a crash, after the crash sound plays.
		Run("press HudCameraScript.consumeLife", "wait 0.02");
		Assert.Contains("audio: Truck one-shot crash", Said);
		Ended("Crash");
	}

	[Fact]
	public void TruckDrivesLoadsTheGoatAndFinishes()
	{
		Level(11);
		// Holding space brakes the rear wheel with 100 and no motor torque, and full right input
		// steers the front wheel to 25.
		Run("key space down", "axis Horizontal 1", "wait 0.02");
		Assert.Contains("audio: Truck plays ignition", Said);
		Assert.Equal(25, Script<WheelCollider>("Wheel0").steerAngle);
		Assert.Equal(100, Script<WheelCollider>("Wheel2").brakeTorque);
		Assert.Equal(0, Script<WheelCollider>("Wheel2").motorTorque);
		// Once space is released and throttle applied, the rear wheel gets 30 motor torque and no
		// brake, and by 2.3 s the idle sound has started.
		Run("key space up", "axis Vertical 1", "wait 2.3");
		Assert.Equal(30, Script<WheelCollider>("Wheel3").motorTorque);
		Assert.Equal(0, Script<WheelCollider>("Wheel3").brakeTorque);
		Assert.Contains("audio: Truck plays idle", Said);
		// Placing the truck at (0, 1, 30) reaches the loading point: the truck is held and its
		// controls hide, while the goat takes the joystick and the chase camera.
		Run("axis Vertical 0", "axis Horizontal 0", "move Truck 0 1 30", "wait 0.02");
		Assert.Equal("backGate", Script<Animation>("BackGate").playing);
		Assert.True(Script<Rigidbody>("Truck").isKinematic);
		Assert.True(Shown("Goat") && Shown("JoyStick"));
		Assert.False(Shown("Controls"));
		Assert.Equal(1, Pref("NextTarget"));
		Assert.Equal("Goat", Script<SmoothFollowCSharp>("OutsideCamera").target.name);
		Run("wait 0.02", "enter Goat AnimalCollider");
		Assert.False(Script<Rigidbody>("Truck").isKinematic);
		Assert.Equal("BackGateUp", Script<Animation>("BackGate").playing);
		Assert.False(Shown("JoyStick"));
		// Moving on to z 60 and running two frames is enough to finish the level.
		Run("move Truck 0 1 60", "wait 0.04");
		Ended("LevelComplete");
	}

	[Fact]
	public void TruckHittingAHardleTakesAllLives()
	{
		Level(12);
		// A single frame after the hit, the level has already ended as a crash.
		Run("hit Truck Hardle", "wait 0.02");
		Ended("Crash");
	}

	[Fact]
	public void ChaseCameraStaysBehindAndAboveAndEasesItsYaw()
	{
		Level(11);
		// After 3 s the chase camera sits 7 behind and 3 above.
		Run("wait 3");
		Transform camera = GameObject.Find("OutsideCamera").transform;
		Assert.Equal(-7, camera.position.z, 2);
		Assert.Equal(3, camera.position.y, 1);
		// After a 90° turn, one frame yaws the camera only 5.4°, which is 6 percent of the turn.
		GameObject.Find("Truck").transform.Rotate(0, 90, 0);
		Run("wait 0.02");
		Assert.Equal(5.4, camera.eulerAngles.y, 1);
	}

	[Fact]
	public void SceneryWindmillSpinsAndTheStrayGoatChangesStateEveryTenSeconds()
	{
		Level(1);
		Run("wait 1");
		// 45.9 matches 45 degrees a second over the 1.02 s run so far (one 0.02 frame plus the
		// wait).
		Assert.Equal(45.9, GameObject.Find("Windmill").transform.eulerAngles.y, 1);
		Run("wait 8.9");
		Animation stray = Script<Animation>("StrayGoat");
		Assert.Equal("idle", stray.playing);
		// The next state may again be idle, so the loop waits in ten-second steps, up to 20 of
		// them, until it changes.
		for (int i = 0; i < 20 && stray.playing == "idle"; i++) Run("wait 10");
		Assert.Contains(stray.playing, new[] { "run", "walk", "eat" });
	}

	[Fact]
	public void GameOverCompletesALevelUnlocksTheNextAddsTheEarningAndGoesNext()
	{
		// These prefs are what a just-finished level 1 leaves: 50 saved, 100 earned, 120 seconds
		// left.
		PlayerPrefs.SetInt("UnlockedLevel", 1);
		PlayerPrefs.SetInt("TotalEarning", 50);
		PlayerPrefs.SetInt("Earning", 100);
		PlayerPrefs.SetInt("Time", 120);
		// Completing level 1 raises UnlockedLevel to 2 and adds the earning: 50 + 100 = 150.
		GameOver("LevelComplete", 1);
		Assert.True(Shown("LevelCompletePanel") && Shown("NextButton"));
		Assert.False(Shown("EnjoyingDialog"));
		Assert.Equal(2, Pref("UnlockedLevel"));
		Assert.Equal(150, Pref("TotalEarning"));
		Assert.Equal(" 120 Sec", Script<Text>("TimeText").text);
		Assert.Equal(" $ 100", Script<Text>("EarningText").text);
		// Next from level 1 opens Level2, and Restart from level 5 reopens Level5, each after 2 s.
		Run("press GameOver.NextButton", "wait 2");
		Assert.Equal("Level2", Engine.Scene);
		GameOver("TimeUp", 5);
		Run("press GameOver.RestartButton", "wait 2");
		Assert.Equal("Level5", Engine.Scene);
		GameOver("Crash", 5);
		Run("press GameOver.MenuButton");
		Assert.Equal("Main Menu", Engine.Scene);
	}
}
