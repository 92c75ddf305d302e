// The scene layouts, built in code in place of Unity's scene files: each holds the objects, names,
// tags, children and field values its scripts read. No art ships.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>Builds the named scene; false when the build has no such scene.</summary>
	public static bool Build(string name)
	{
		int level;
		if (name == "Splash") new GameObject("SplashScreen").AddComponent<SplashScreen>();
		else if (name == "Main Menu") MainMenu();
		else if (name == "Vehicle Selection") VehicleSelection();
		else if (name == "Level Selection") LevelSelection();
		else if (name == "Game Over") GameOver();
		else if (name.StartsWith("Level") && int.TryParse(name.Substring(5), out level) && level >= 1 && level <= 14)
		{
			if (level <= 10) CarLevel(); else TruckLevel();
		}
		else return false;
		return true;
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		if (tag != null) o.tag = tag;
		o.SetActive(active);
		return o;
	}

	static GameObject Box(string name, float x, float y, float z, string tag = null, GameObject parent = null)
	{
		GameObject o = Obj(name, parent, true, tag);
		o.transform.position = new Vector3(x, y, z);
		o.AddComponent<BoxCollider>();
		return o;
	}

	static Button Btn(string name, GameObject parent = null)
	{
		GameObject o = Obj(name, parent);
		o.AddComponent<Image>();
		return o.AddComponent<Button>();
	}

	static T With<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static void MainMenu()
	{
		MainMenu m = With<MainMenu>("MainMenu");
		m.settingUI = Obj("SettingsPanel", null, false);
		m.buttons = Btn("Buttons", m.settingUI);
		m.Tilt = Btn("Tilt", m.settingUI);
		m.soundOn = Obj("SoundOn");
		m.soundOff = Obj("SoundOff");
		m.settingBtn = Obj("SettingsButton");
		m.loading = Obj("Loading", null, false);
	}

	static void VehicleSelection()
	{
		VehicleSelection v = With<VehicleSelection>("VehicleSelection");
		v.leftButton = Obj("LeftButton");
		v.rightButton = Obj("RightButton");
		v.backButton = Obj("HomeButton");
		v.selectButton = Obj("SelectButton");
		v.buyBtn = Obj("BuyButton");
		v.totalEarningTxt = With<Text>("TotalEarning");
		v.unlockDialog = Obj("UnlockDialog", null, false);
		v.insuficientCash = Obj("InsufficientCash", null, false);
		v.List = new GameObject[3];
		v.Car_Specs = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			v.List[i] = Obj("Vehicle" + (i + 1), null, i == 0);
			v.Car_Specs[i] = Obj("Spec" + (i + 1), null, i == 0).transform;
		}
		v.Vehicle2Price = 500;
		v.Vehicle3Price = 1000;
	}

	static void LevelSelection()
	{
		LevelSelection1 l = With<LevelSelection1>("LevelSelection");
		l.levels = new GameObject[14];
		for (int i = 0; i < 14; i++)
		{
			l.levels[i] = Obj("Level" + (i + 1));
			l.levels[i].AddComponent<Button>().enabled = false;
			Obj("Lock", l.levels[i]);
		}
		l.Loading = Obj("Loading", null, false);
		l.skipDialog = Obj("SkipDialog", null, false);
	}

	static void GameOver()
	{
		GameOver g = With<GameOver>("GameOver");
		g.crash = Obj("CrashPanel", null, false);
		g.timeUp = Obj("TimeUpPanel", null, false);
		g.levelComplete = Obj("LevelCompletePanel", null, false);
		g.skipDialog = Obj("SkipPanel", null, false);
		g.restartButton = Obj("RestartButton");
		g.mainMenuButton = Obj("MenuButton");
		g.nextButton = Obj("NextButton", null, false);
		g.loading = Obj("Loading", null, false);
		g.earningTxt = With<Text>("EarningText");
		g.timeTxt = With<Text>("TimeText");
		g.Enjoyingdialog = Obj("EnjoyingDialog", null, false);
		g.rateUsDialog = Obj("RateUsDialog", null, false);
	}

	// A goat that waits, disabled, until a camera's Animals() hands it control.
	static GameObject Goat(string name, GameObject parent, float x, float z, GameObject joyStick, int total, GameObject canvas)
	{
		GameObject goat = Box(name, x, 0, z, "Animal", parent);
		goat.AddComponent<Rigidbody>();
		goat.AddComponent<Animation>();
		AnimalController a = goat.AddComponent<AnimalController>();
		a.enabled = false;
		a.CNJoyStick = joyStick;
		a.TotalAnimals = total;
		a.RCCCanvas = canvas;
		return goat;
	}

	// Child 0 is the back gate; the cargo child holds the goats' "AnimalCollider".
	static GameObject Vehicle(string name, bool active)
	{
		GameObject v = Box(name, 0, 1, 0);
		v.SetActive(active);
		v.AddComponent<Rigidbody>().mass = 2000;
		Obj("BackGate", v).AddComponent<Animation>();
		Box("AnimalCollider", 0, 1, -3, null, Obj("Cargo", v));
		return v;
	}

	static Button[] Controls(GameObject parent)
	{
		return new[] { Btn("Accelerate", parent), Btn("Brake", parent), Btn("SteerLeft", parent), Btn("SteerRight", parent) };
	}

	static void CarLevel()
	{
		GameObject canvas = Obj("RCCCanvas");
		GUIManager1 gui = canvas.AddComponent<GUIManager1>();
		gui.pauseDialog = Obj("PauseDialog", canvas, false);
		gui.skipDialog = Obj("SkipDialog", canvas, false);
		gui.time = With<Text>("TimeText", canvas);
		gui.joyStick = Obj("JoyStick", canvas, false);
		gui.joyStick.AddComponent<CNJoystick>();
		gui.controls = Controls(canvas);
		gui.outsideCam = Obj("OutsideCamera");
		gui.goatCam = Obj("GoatCamera", null, false);
		SmoothFollowCSharp follow = gui.goatCam.AddComponent<SmoothFollowCSharp>();
		follow.AnimalTargets = new[] { Goat("Goat1", null, 3, 30, gui.joyStick, 2, canvas), Goat("Goat2", null, 4, 31, gui.joyStick, 2, canvas) };
		gui.cars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			gui.cars[i] = Vehicle("Car" + (i + 1), false);
			gui.cars[i].AddComponent<RCCCarControllerV2>();
			Triggers t = gui.cars[i].AddComponent<Triggers>();
			t.backGate = gui.cars[i].transform.GetChild(0).gameObject;
			t.RCCCanvas = canvas;
		}
		GameObject gate = Box("Gate", 0, 0, 10, "Gate");
		Obj("GateLeft", gate).AddComponent<Animation>();
		Obj("GateRight", gate).AddComponent<Animation>();
		FollowTarget arrow = With<FollowTarget>("Arrow");
		arrow.Targets = new[] { Box("Target", 0, 0, 20, "tar").transform, Box("LoadingPoint", 0, 0, 30, "LoadingPoint").transform, Box("EndPoint", 0, 0, 60, "EndPoint").transform };
		Box("Hardle", 5, 0, 45, "Hardle");
		StrayAnimalController stray = With<StrayAnimalController>("StrayGoat");
		stray.gameObject.AddComponent<Rigidbody>();
		stray.gameObject.AddComponent<Animation>();
		ObjectRotation spin = With<ObjectRotation>("Windmill");
		spin.speed = 45;
		spin.y = true;
	}

	// HUD objects sit at y 100, away from the world, so only the HUD camera's rays reach them.
	static void TruckLevel()
	{
		GameObject cameras = Obj("Cameras");
		GameObject hudCamera = Obj("Hud Camera", cameras);
		hudCamera.transform.position = new Vector3(0, 100, -10);
		HudCameraScript hud = hudCamera.AddComponent<HudCameraScript>();
		hud.HudCamera = hudCamera.AddComponent<Camera>();
		hud.OutSideCamera = Obj("OutsideCamera", cameras);
		SmoothFollowCSharp follow = hud.OutSideCamera.AddComponent<SmoothFollowCSharp>();
		hud.hudObj = Obj("Hud");
		hud.pauseButton = Box("PauseButton", 0, 100, 0, null, hud.hudObj);
		hud.cameraButton = Box("CameraButton", 2, 100, 0, null, hud.hudObj);
		hud.timeBar = Obj("TimeBar", hud.hudObj);
		hud.lifesNumber = With<TextMesh>("LifesNumber", hud.hudObj).gameObject;
		hud.levelStrip = With<SpriteRenderer>("LevelStrip", hud.hudObj).gameObject;
		hud.levelStrip.transform.position = new Vector3(8, 103, 0);
		hud.objectiveDialog = Obj("ObjectiveDialog", hud.hudObj);
		hud.objectiveDialog.transform.position = new Vector3(8, 101, 0);
		hud.objectiveText = With<TextMesh>("ObjectiveText", hud.objectiveDialog).gameObject;
		hud.outsideView = Obj("OutsideView", hud.hudObj);
		hud.controls = Obj("Controls", hud.hudObj);
		hud.JoyStick = Obj("JoyStick", hud.hudObj, false);
		hud.JoyStick.AddComponent<CNJoystick>();
		hud.pauseMenu = Obj("PauseMenu", null, false);
		hud.busStartClip = new AudioClip("busStart");
		hud.crashSoundClip = new AudioClip("crash");
		hud.breakClip = new AudioClip("brake");
		hud.ParkingClip = new AudioClip("parking");
		hud.sirenClip = new AudioClip("siren");

		GameObject truck = Vehicle("Truck", true);
		truck.AddComponent<AudioSource>();
		DriveScript drive = truck.AddComponent<DriveScript>();
		drive.backGate = truck.transform.GetChild(0).gameObject;
		drive.ignition = new AudioClip("ignition");
		drive.idle = new AudioClip("idle");
		drive.wheels = new Transform[12];
		for (int i = 0; i < 12; i++)
		{
			GameObject wheel = Obj("Wheel" + i, truck);
			if (i < 4) wheel.AddComponent<WheelCollider>();
			drive.wheels[i] = wheel.transform;
		}
		follow.target = Obj("CameraTarget", truck, true, "CameraTarget").transform;
		hud.InSideCameras = new GameObject[3];
		for (int i = 0; i < 3; i++) hud.InSideCameras[i] = Obj("InsideCamera" + (i + 1), truck, false);
		hud.vehicles = new GameObject[3];
		int vehicle = PlayerPrefs.GetInt("Vehicle");
		if (vehicle >= 1 && vehicle <= 3) hud.vehicles[vehicle - 1] = truck;

		// The loading point's parent holds the inactive goat group at child 1.
		GameObject area = Obj("LoadingArea");
		Box("LoadingPoint", 0, 0, 30, "LoadingPoint", area);
		GameObject canvas = Obj("RCCCanvas");
		GUIManager1 gui = canvas.AddComponent<GUIManager1>();
		gui.enabled = false;
		gui.joyStick = hud.JoyStick;
		gui.controls = Controls(hud.controls);
		gui.outsideCam = hud.OutSideCamera;
		gui.goatCam = hud.OutSideCamera;
		follow.AnimalTargets = new[] { Goat("Goat", Obj("Goats", area, false), 3, 30, hud.JoyStick, 1, canvas) };
		Box("EndPoint", 0, 0, 60, "EndPoint");
		Box("Hardle", 5, 0, 45, "Hardle");
	}
}
