// Stand-in for the game's four Unity scenes (the engine's scene files are not here): each is built
// in code with the objects its scripts look up, wired as the scripts need. Build order: 0 MainMenu,
// 1 VehicleSelection, 2 LevelSelection, 3 Game. The driving level is one straight lane along +z:
// spawn points at z 0 and -20, the six bays at z 40 to 140, a Finish barrier behind at z -36.
using EVP;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Build gives every scene a fresh AdsManager and a SoundManager with two audio sources and
	/// click and horn clips, then adds the objects of the level asked for; a number other than 0 to
	/// 3 gets only those two. Obj makes a named, tagged object at its parent's origin and sets it
	/// active or hidden, At then places it in the world, and Box gives it a sized collider, solid
	/// or trigger. The Game scene wires GameCompleteScript into the timer and into each bus's
	/// parking check, and hands GameControl's objective dialog to LevelManager. VehicleManager gets
	/// three hidden buses, each with its own physics, parking check, speedometer, signal check,
	/// door, luggage and tyre. The camera's two switch views stand above bays 2 and 5, at z 60 and
	/// 120.
	/// </summary>
	public static class Scenes
	{
		public static void Build (int level)
		{
			Obj ("AdsManager").AddComponent<AdsManager> ();
			GameObject s = Obj ("SoundManager");
			SoundManager sound = s.AddComponent<SoundManager> ();
			sound.source1 = s.AddComponent<AudioSource> ();
			sound.source2 = s.AddComponent<AudioSource> ();
			sound.buttonclick = new AudioClip { name = "click" };
			sound.HornSoundclip = new AudioClip { name = "horn" };
			if (level == 0) {
				MainMenu (sound);
			} else if (level == 1) {
				VehicleSelection (sound);
			} else if (level == 2) {
				LevelSelection (sound);
			} else if (level == 3) {
				Game (sound);
			}
		}

		static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
		{
			GameObject o = new GameObject (name);
			o.tag = tag;
			if (parent != null) {
				o.transform.parent = parent.transform;
				o.transform.localPosition = Vector3.zero;
			}
			o.SetActive (active);
			return o;
		}

		static GameObject At (GameObject o, float x, float y, float z)
		{
			o.transform.position = new Vector3 (x, y, z);
			return o;
		}

		static void Box (GameObject o, float x, float y, float z, bool trigger)
		{
			Collider c = o.AddComponent<Collider> ();
			c.size = new Vector3 (x, y, z);
			c.isTrigger = trigger;
		}

		static Text Label (string name, string text, GameObject parent = null)
		{
			Text t = Obj (name, parent).AddComponent<Text> ();
			t.text = text;
			return t;
		}

		static Image Bar (string name, GameObject parent, float fill)
		{
			Image i = Obj (name, parent).AddComponent<Image> ();
			i.fillAmount = fill;
			return i;
		}

		static void Buttons (GameObject parent, params string[] names)
		{
			foreach (string name in names) {
				Obj (name, parent);
			}
		}

		static void MainMenu (SoundManager sound)
		{
			MainMenuScipt menu = Obj ("MainMenu").AddComponent<MainMenuScipt> ();
			menu.sound = sound;
			menu.splash_screen = Obj ("Splash", null, false);
			menu.Exit_POP = Obj ("ExitPopup", null, false);
			Buttons (null, "PlayButton", "MoreAppsButton", "FeedbackButton");
		}

		static void VehicleSelection (SoundManager sound)
		{
			vehicleSelection v = Obj ("VehicleSelection").AddComponent<vehicleSelection> ();
			v.sound = sound;
			v.vehicle = Obj ("Vehicles");
			for (int i = 0; i < 3; i++) {
				Obj ("Bus" + i, v.vehicle, i == 0);
			}
			v.vehicleprices = new int[] { 0, 200, 400 };
			v.vehiclelock = Obj ("VehicleLock", null, false);
			v.Buybtn = Obj ("BuyButton", null, false);
			v.cashtext = Label ("Cash", "");
			v.vehicleprice = Label ("Price", "");
			v.lockedDialoge = Obj ("LockedDialog");
			v.lockedDialoge.AddComponent<Image> ();
			Obj ("LockedMessage", v.lockedDialoge, false);
			Buttons (null, "NextButton", "PrevButton", "PlayButton", "BackButton", "OkButton");
		}

		static void LevelSelection (SoundManager sound)
		{
			LevelSelectionScript l = Obj ("LevelSelection").AddComponent<LevelSelectionScript> ();
			l.sound = sound;
			l.levelsLock = Obj ("LevelLocks");
			for (int i = 1; i <= 15; i++) {
				Obj ("Lock" + i, l.levelsLock, false);
			}
			l.lockDialog = Obj ("LockDialog", null, false);
			l.loading = Obj ("Loading", null, false);
			l.loadingbar = Bar ("LoadingBar", l.loading, 0);
			Buttons (null, "BackButton", "OkButton");
		}

		static void Game (SoundManager sound)
		{
			GameCompleteScript complete = Obj ("GameCompleteScript").AddComponent<GameCompleteScript> ();
			complete.levelcompleteDialoge = Obj ("LevelComplete", null, false);
			complete.levelfailDialoge = Obj ("LevelFail", null, false);

			GameObject controls = Obj ("Controls");
			GameControl control = Obj ("GameControl").AddComponent<GameControl> ();
			control.sound = sound;
			control.gearNeutral = Obj ("GearN", controls, false);
			control.gearDrive = Obj ("GearD", controls);
			control.gearReverse = Obj ("GearR", controls, false);
			control.steercontrols = Obj ("SteerControls", controls);
			Buttons (control.steercontrols, "LeftButton", "RightButton");
			Buttons (controls, "RaceButton", "BrakeButton", "PauseButton", "HornButton", "CameraButton");
			Image parkingbar = Bar ("ParkingBar", controls, 0);
			Image needle = Bar ("Needle", controls, 1);
			Text speed = Label ("Speed", "0", controls);
			control.ObjectiveDialoge = Obj ("ObjectiveDialog", null, false);
			Label ("ObjectiveText", "Pick up the passengers and park the bus in the marked bay.", control.ObjectiveDialoge);
			control.controldialoge = Obj ("ControlDialog", null, false);
			control.pauseDialoge = Obj ("PauseDialog", null, false);

			Text cash = Label ("Cash", "0");
			TimeerScript timer = Label ("Timer", "09 : 59").gameObject.AddComponent<TimeerScript> ();
			timer.time = timer.gameObject;
			timer.gamecond = complete;
			timer.controls = controls;

			LevelManager level = Obj ("LevelManager").AddComponent<LevelManager> ();
			level.objectivedialoge = control.ObjectiveDialoge;
			level.cashtext = cash;
			level.redpoint = new Sprite ();
			level.parkingpos = Obj ("ParkingSpots");
			GameObject dollar = Obj ("Dollar");
			dollar.AddComponent<Animation> ();
			for (int i = 1; i <= 6; i++) {
				Bay (i, level.parkingpos, dollar, cash);
			}

			SmoothFollow1 cam = At (Obj ("Camera"), 0, 6, -15).AddComponent<SmoothFollow1> ();
			cam.cameraSwitchView = new Transform[] {
				At (Obj ("CameraView1"), 0, 10, 60).transform,
				At (Obj ("CameraView2"), 0, 10, 120).transform
			};

			VehicleManager vehicles = Obj ("VehicleManager").AddComponent<VehicleManager> ();
			vehicles.levelmanager = level.gameObject;
			vehicles.campos = cam;
			vehicles.controls = control;
			vehicles.buspos = Obj ("SpawnPoints");
			At (Obj ("Spawn1", vehicles.buspos), 0, 1.5f, 0);
			At (Obj ("Spawn2", vehicles.buspos), 0, 1.5f, -20);
			for (int i = 0; i < 3; i++) {
				GameObject bus = Obj ("Bus" + i, vehicles.gameObject, false);
				bus.AddComponent<Rigidbody> ();
				Box (bus, 3, 3, 10, false);
				checkparking park = bus.AddComponent<checkparking> ();
				park.parkingbar = parkingbar.gameObject;
				park.controls = controls;
				park.gamecond = complete;
				park.campos = cam;
				park.controllers = control;
				bus.AddComponent<VehicleStandardInput> ();
				bus.AddComponent<RigidbodyPause> ();
				SpeedoMeterWorking meter = bus.AddComponent<SpeedoMeterWorking> ();
				meter.needleSprite = needle;
				meter.sppedText = speed;
				checkSignalForPlayer signal = bus.AddComponent<checkSignalForPlayer> ();
				signal.distance = 30;
				signal.distance1 = 10;
				// the bus is built at the origin, so these positions are its local ones
				Obj ("Body", bus);
				At (Obj ("Door", bus, true, "door"), -2, -0.5f, 0);
				GameObject luggage = At (Obj ("Luggage", bus, true, "luggage"), 0, 2, 0);
				luggage.AddComponent<Rigidbody> ().isKinematic = true;
				Box (luggage, 1, 1, 1, false);
				luggage.AddComponent<LuggageHandler> ();
				At (Obj ("Tyre", bus), 1.5f, -1, 3).AddComponent<rotateTyres> ();
			}

			GameObject light = At (Obj ("Signal"), 6, 0, 12);
			Obj ("Red", light);
			Obj ("Yellow", light, false);
			Obj ("Green", light, false);
			Box (At (Obj ("sigstop", light, true, "sigstop"), 0, 1.5f, 12), 4, 3, 1, true);

			GameObject traffic = At (Obj ("Traffic", null, true, "trafic"), 0, 1.5f, 20);
			Box (traffic, 2.5f, 3, 5, true);
			traffic.AddComponent<NavMeshAgent> ().speed = 5;
			traffic.AddComponent<checkSignals> ();

			GameObject gate = At (Obj ("Gate", null, true, "sliding"), 0, 1.5f, 32);
			Box (gate, 6, 3, 1, true);
			Obj ("GatePart1", gate, false);
			Obj ("GatePart2", gate, false);

			Box (At (Obj ("Barrier", null, true, "Finish"), 0, 2.5f, -36), 12, 5, 2, false);
			At (Obj ("Coin"), 6, 1, 40).AddComponent<RotateCoin> ().rotationvalue = 5;
			TextTyping typing = Obj ("Typing").AddComponent<TextTyping> ();
			typing.text = typing.gameObject.AddComponent<Text> ();
			typing.textSpeed = 0.05f;
			GameObject walker = At (Obj ("Walker"), -10, 1, 0);
			walker.AddComponent<Animation> ();
			walker.AddComponent<PassengerDropMovement> ();
		}

		// A hidden bay at z 20 + 20 i: marker, indicators, drop point, corner triggers and two
		// passengers on the lane's left, facing it, where the bus's door stops.
		static void Bay (int i, GameObject parent, GameObject dollar, Text cash)
		{
			GameObject bay = Obj ("Bay" + i, parent, false);
			Obj ("Marker", bay);
			GameObject indicators = Obj ("Indicators", bay);
			Buttons (indicators, "Light1", "Light2", "Light3");
			indicators.AddComponent<ParkingAnimScript> ();
			At (Obj ("DropPoint", bay), -6, 1, 0);
			GameObject corners = Obj ("Corners", bay);
			for (int c = 1; c <= 4; c++) {
				Box (At (Obj ("Corner" + c, corners, true, "park" + c), c % 2 == 1 ? -1.5f : 1.5f, 3, c <= 2 ? 5 : -5), 2, 1, 3, true);
			}
			GameObject passengers = Obj ("passenger", bay);
			for (int p = 0; p < 2; p++) {
				GameObject walker = At (Obj ("Passenger" + (p + 1), passengers), -6, 1, p * 2 - 1);
				walker.transform.rotation = Quaternion.Euler (0, 90, 0);
				walker.AddComponent<Animation> ();
				characterMovement move = walker.AddComponent<characterMovement> ();
				move.enabled = false;
				move.dollar = dollar;
				move.cashtext = cash;
			}
			bay.transform.position = new Vector3 (0, 0, 20 + 20 * i);
		}
	}
}
