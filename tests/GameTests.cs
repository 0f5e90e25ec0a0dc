/*
 * Checks the driving scene by calling the same handlers its buttons and dialogs call, then reading
 * scene objects, static level state and saved values. Each test starts from the base class's fresh
 * state, opens a level with StartLevel, usually picks a control scheme with ChooseButtons, and
 * advances time with Engine.Run or Engine.Frame. Positions are set directly with ParkIn and MoveTo
 * instead of driving, so triggers and timers can be checked at exact distances and durations.
 * Timing thresholds are bracketed by one run just short of them and one just past.
 */
using System;
using System.IO;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
	/// <summary>
	/// Looked up on every call rather than cached, so calls made after a restart or next level
	/// reach the controller of the newly loaded scene.
	/// </summary>
	GameControl Control ()
	{
		return Get<GameControl> ("GameControl");
	}

	// The bus stopped inside the bay, as the player drives it there.
	static void ParkIn (GameObject bus, GameObject bay)
	{
		bus.transform.position = bay.transform.position + new Vector3 (0, 1.5f, 0);
	}

	/// <summary>
	/// Puts the bus on the centre line at distance z: 20 is inside the traffic trigger, -31 touches
	/// the finish barrier, 32 is at the gate.
	/// </summary>
	static void MoveTo (GameObject bus, float z)
	{
		bus.transform.position = new Vector3 (0, 1.5f, z);
	}

	/// <summary>
	/// ParkingSpots keeps 6 - bays children, e.g. 5 for level 1 and 2 for level 11; level -1
	/// carries no passengers and is the only one whose objective starts with "Improve".
	/// </summary>
	[Theory]
	[InlineData (1, 2, 1)]
	[InlineData (11, 9, 4)]
	[InlineData (15, 13, 6)]
	[InlineData (-1, 0, 1)]
	public void LevelSetUpFollowsTheStoredLevel (int levelno, int passengers, int bays)
	{
		StartLevel (levelno);
		Assert.True (Obj ("ObjectiveDialog").activeSelf);
		Assert.Equal (levelno == -1, Get<Text> ("ObjectiveText").text.StartsWith ("Improve"));
		Assert.Equal (passengers, LevelManager.passenger);
		Assert.Equal (6 - bays, Obj ("ParkingSpots").transform.childCount);
		Assert.True (LevelManager.lastparking.activeSelf);
	}

	[Fact]
	public void ChosenVehicleStartsAtASpawnPointFollowedAndDrivenAndNextVehicleCycles ()
	{
		GameObject bus = StartLevel (1, 1);
		SmoothFollow1 camera = Get<SmoothFollow1> ("Camera");
		Assert.Equal ("Player", bus.tag);
		Assert.False (Obj ("Bus0").activeSelf);
		// Either of two spawn points, z 0 or -20, is accepted.
		Assert.Contains (bus.transform.position.z, new[] { 0f, -20f });
		Assert.Same (bus.transform, camera.target);
		// NextVehicle hands the Player tag, the camera target and the pedal input from Bus1 to
		// Bus2; the second call wraps past Bus2 to Bus0.
		Get<VehicleManager> ("VehicleManager").NextVehicle ();
		Assert.False (bus.activeSelf);
		Assert.Equal ("Untagged", bus.tag);
		Assert.Equal ("Player", Obj ("Bus2").tag);
		Assert.Same (Obj ("Bus2").transform, camera.target);
		Control ().RaceButtonPressed ();
		Assert.Equal (1, Obj ("Bus2").GetComponent<VehicleStandardInput> ().forwardInput);
		Get<VehicleManager> ("VehicleManager").NextVehicle ();
		Assert.Same (Obj ("Bus0").transform, camera.target);
	}

	[Fact]
	public void ObjectiveOkThenButtonControlStartsTheClockAndFreesTheLuggage ()
	{
		StartLevel (1);
		// The level opens at time scale 0 behind the objective dialog; only choosing a control
		// scheme restores 1 and starts the clock.
		Assert.Equal (0, Time.timeScale);
		Control ().objectiveok ();
		Assert.False (Obj ("ObjectiveDialog").activeSelf);
		Assert.True (Obj ("ControlDialog").activeSelf);
		Control ().ButtonControl ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (Constants.starttime);
		Assert.False (Obj ("ControlDialog").activeSelf);
		Assert.True (Obj ("SteerControls").activeSelf);
		// Button control lets physics act on the luggage; under tilt control it stays kinematic.
		Assert.False (Get<Rigidbody> ("Luggage").isKinematic);
	}

	[Fact]
	public void TiltControlSteersTheBusFromTheTilt ()
	{
		GameObject bus = StartLevel (1);
		Control ().objectiveok ();
		Control ().TiltControl ();
		Assert.False (Obj ("SteerControls").activeSelf);
		Assert.True (Constants.starttime);
		// A 0.5 tilt in x with the throttle held for 2 seconds must turn the bus by 1 to 90
		// degrees of yaw, the range the right button gives.
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Control ().RaceButtonPressed ();
		Engine.Run (2);
		Assert.InRange (bus.transform.eulerAngles.y, 1, 90);
		Assert.True (Get<Rigidbody> ("Luggage").isKinematic);
	}

	[Fact]
	public void PedalsAndSteeringMoveTheBusAndTheSpeedometerFollows ()
	{
		GameObject bus = StartLevel (1);
		ChooseButtons ();
		Vector3 start = bus.transform.position;
		Control ().RaceButtonPressed ();
		Engine.Run (1);
		Assert.True (bus.transform.position.z > start.z + 1);
		// One second of throttle from rest reads 10 to 20 on the speedometer.
		Assert.InRange (int.Parse (Get<Text> ("Speed").text), 10, 20);
		Control ().RightButtonPressed (Obj ("RightButton"));
		Engine.Run (1);
		Assert.InRange (bus.transform.eulerAngles.y, 1, 90);
		Control ().RightButtonReleased (Obj ("RightButton"));
		Control ().RaceButtonReleased ();
		Control ().BreakButtonPressed ();
		Engine.Run (1);
		Assert.Equal ("0", Get<Text> ("Speed").text);
		Control ().BreakButtonReleased ();
		// After GearPress the same throttle moves the bus more than 1 unit against its forward
		// direction.
		Control ().GearPress ();
		start = bus.transform.position;
		Control ().RaceButtonPressed ();
		Engine.Run (1);
		Assert.True (Vector3.Dot (bus.transform.position - start, bus.transform.forward) < -1);
	}

	[Fact]
	public void GearCyclesDriveAndReverseAndEachPedalWritesItsInput ()
	{
		VehicleStandardInput input = StartLevel (1).GetComponent<VehicleStandardInput> ();
		Control ().RaceButtonPressed ();
		// The first gear press here goes straight to R with N and D off; the next press returns to
		// D.
		Control ().GearPress ();
		Assert.Equal (new[] { false, false, true }, new[] { Obj ("GearN").activeSelf, Obj ("GearD").activeSelf, Obj ("GearR").activeSelf });
		Control ().RaceButtonPressed ();
		// In reverse the race button writes reverseInput instead of forwardInput, and releasing
		// clears both.
		Assert.Equal (new[] { 0f, 1f }, new[] { input.forwardInput, input.reverseInput });
		Control ().RaceButtonReleased ();
		Assert.Equal (new[] { 0f, 0f }, new[] { input.forwardInput, input.reverseInput });
		Control ().GearPress ();
		Assert.True (Obj ("GearD").activeSelf);
		Control ().BreakButtonPressed ();
		Assert.Equal (1, input.handbrakeInput);
		Control ().BreakButtonReleased ();
		Assert.Equal (0, input.handbrakeInput);
		Control ().LeftButtonPressed (Obj ("LeftButton"));
		Assert.Equal (-1, input.steerInput);
		Assert.Equal (0.8f, Obj ("LeftButton").transform.localScale.x);
		Control ().LeftButtonReleased (Obj ("LeftButton"));
		Assert.Equal (0, input.steerInput);
	}

	[Fact]
	public void CameraFollowsBehindTheBusAndSwitchesView ()
	{
		GameObject bus = StartLevel (1);
		ChooseButtons ();
		Control ().RaceButtonPressed ();
		Engine.Run (2);
		// After 2 seconds of driving the camera trails the bus by 15 in z, to three decimal
		// places.
		Assert.Equal (-15, Obj ("Camera").transform.position.z - bus.transform.position.z, 3);
		SmoothFollow1 camera = Get<SmoothFollow1> ("Camera");
		camera.CamBtn ();
		Engine.Frame ();
		Assert.Same (Obj ("CameraView2").transform, camera.target);
		camera.CamBtn ();
		Engine.Frame ();
		Assert.Same (Obj ("CameraView1").transform, camera.target);
	}

	[Fact]
	public void HornPlaysUntilReleasedAndButtonsClick ()
	{
		StartLevel (1);
		SoundManager sound = Get<SoundManager> ("SoundManager");
		// The horn holds source2 until released, while clicks go to source1 as one-shots; after
		// horn and objective OK, source1 has counted exactly one.
		Control ().HornBtnClick (Obj ("HornButton"));
		Assert.True (sound.source2.isPlaying);
		Assert.Same (sound.HornSoundclip, sound.source2.clip);
		Control ().HornBtnOff (Obj ("HornButton"));
		Assert.False (sound.source2.isPlaying);
		Control ().objectiveok ();
		Assert.Equal (1, sound.source1.oneShots);
	}

	[Fact]
	public void PauseResumeRestartAndMainMenu ()
	{
		StartLevel (1);
		ChooseButtons ();
		Control ().PauseButtonClicked (Obj ("PauseButton"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Obj ("PauseDialog").activeSelf);
		Control ().ResumeButtonClicked (Obj ("PauseButton"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (Obj ("PauseDialog").activeSelf);
		// Restart reloads scene 3 with the objective dialog, pausing time again; MainMenu still
		// arrives at scene 0 with time scale 1.
		Control ().RestartButtonClicked (Obj ("PauseButton"));
		Engine.Frame ();
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (Obj ("ObjectiveDialog").activeSelf);
		Control ().MainMenuClicked (Obj ("PauseButton"));
		Engine.Frame ();
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void CountdownStartsAtNineFiftyNineAndFailsAtZero ()
	{
		StartLevel (1);
		ChooseButtons ();
		Engine.Run (0.5f);
		Assert.Equal ("09 : 58", Get<Text> ("Timer").text);
		// min 0 and sec 1.5 leave 1.5 seconds: after 1 second the controls are hidden but the fail
		// screen is not, and by 2.1 seconds it is up.
		Get<TimeerScript> ("Timer").min = 0;
		Get<TimeerScript> ("Timer").sec = 1.5f;
		Engine.Run (1);
		Assert.False (Obj ("Controls").activeSelf);
		Assert.False (Obj ("LevelFail").activeSelf);
		Engine.Run (1.1f);
		Assert.True (Obj ("LevelFail").activeSelf);
		// Hiding the fail screen and running on shows it is raised once, not on every frame at
		// zero.
		Obj ("LevelFail").SetActive (false);
		Engine.Run (2);
		Assert.False (Obj ("LevelFail").activeSelf);
	}

	[Fact]
	public void TimerRollsOverAMinuteAndPadsTheSeconds ()
	{
		StartLevel (1);
		ChooseButtons ();
		TimeerScript timer = Get<TimeerScript> ("Timer");
		// Worked rollover: one frame takes 5:01.01 below a whole second and shows 04 : 59; sec 9.5
		// then shows 04 : 09, padded to two digits.
		timer.min = 5;
		timer.sec = 1.01f;
		Engine.Frame ();
		Assert.Equal ("04 : 59", Get<Text> ("Timer").text);
		timer.sec = 9.5f;
		Engine.Frame ();
		Assert.Equal ("04 : 09", Get<Text> ("Timer").text);
	}

	[Fact]
	public void ParkingFillsTheBarHoldsTheBusBoardsThePassengersAndCompletesTheLevel ()
	{
		GameObject bus = StartLevel (1);
		ChooseButtons ();
		// Staying in the bay fills the bar, 0.5 to 0.95 after 0.25 seconds; by 0.45 seconds
		// RigidbodyPause holds the bus and the controls are hidden.
		ParkIn (bus, LevelManager.lastparking);
		Engine.Run (0.25f);
		Assert.InRange (Get<Image> ("ParkingBar").fillAmount, 0.5f, 0.95f);
		Engine.Run (0.2f);
		Assert.True (bus.GetComponent<RigidbodyPause> ().pause);
		Assert.False (Obj ("Controls").activeSelf);
		// Within 5 more seconds level 1's two passengers board, cash shows 200 and the complete
		// screen opens once; level 2 is unlocked and NextLevel loads it with 3 passengers.
		Engine.Run (5);
		Assert.Equal (2, checkparking.passengerloadcount);
		Assert.Equal ("200", Get<Text> ("Cash").text);
		Assert.True (Obj ("LevelComplete").activeSelf);
		Obj ("LevelComplete").SetActive (false);
		Engine.Run (2);
		Assert.False (Obj ("LevelComplete").activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("unlocklevelno"));
		Control ().NextLevelButtonClicked (Obj ("PauseButton"));
		Engine.Frame ();
		Assert.Equal (3, LevelManager.passenger);
	}

	[Fact]
	public void LeavingACornerEmptiesTheParkingBar ()
	{
		GameObject bus = StartLevel (1);
		ChooseButtons ();
		ParkIn (bus, LevelManager.lastparking);
		Engine.Run (0.15f);
		Assert.True (Get<Image> ("ParkingBar").fillAmount > 0);
		// Leaving the bay by 3 units before the bar fills drops it back to 0, and the level never
		// completes.
		MoveTo (bus, bus.transform.position.z + 3);
		Engine.Run (1);
		Assert.Equal (0, Get<Image> ("ParkingBar").fillAmount);
		Assert.False (Obj ("LevelComplete").activeSelf);
	}

	/// <summary>
	/// Level -1 neither unlocks nor advances; 15 stays stored and unlocks nothing; 3 unlocks and
	/// advances to 4; 2 with 5 unlocked advances to 3 but keeps 5. LevelComplete runs twice so a
	/// repeated unlock or advance would show.
	/// </summary>
	[Theory]
	[InlineData (-1, 0, 0, -1)]
	[InlineData (15, 0, 0, 15)]
	[InlineData (3, 0, 4, 4)]
	[InlineData (2, 5, 5, 3)]
	public void CompletingUnlocksAndAdvancesCareerLevelsOnceAndOnlyUpward (int levelno, int unlocked, int unlockedAfter, int next)
	{
		if (unlocked > 0) {
			PlayerPrefs.SetInt ("unlocklevelno", unlocked);
		}
		StartLevel (levelno);
		Get<GameCompleteScript> ("GameCompleteScript").LevelComplete ();
		Get<GameCompleteScript> ("GameCompleteScript").LevelComplete ();
		Assert.True (Obj ("LevelComplete").activeSelf);
		Assert.False (Constants.starttime);
		Assert.Equal (unlockedAfter, PlayerPrefs.GetInt ("unlocklevelno"));
		Assert.Equal (next, PlayerPrefs.GetInt ("levelno"));
	}

	[Fact]
	public void LongContactWithTheFinishBarrierFailsTheLevelAndLeavingInTimeResetsTheCount ()
	{
		GameObject bus = StartLevel (1);
		ChooseButtons ();
		// Two 1.2-second contacts with the barrier split by one frame away do not fail, since
		// leaving resets the count; 0.6 seconds more, 1.8 in all, does.
		MoveTo (bus, -31);
		Engine.Run (1.2f);
		MoveTo (bus, -20);
		Engine.Frame ();
		MoveTo (bus, -31);
		Engine.Run (1.2f);
		Assert.False (Obj ("LevelFail").activeSelf);
		Engine.Run (0.6f);
		Assert.True (Obj ("LevelFail").activeSelf);
	}

	[Fact]
	public void LuggageMeetsTheBarrierOnlyOnceFreedThenFallsOffAndFailsTheLevel ()
	{
		GameObject bus = StartLevel (1);
		GameObject luggage = bus.transform.FindChild ("Luggage").gameObject;
		Control ().objectiveok ();
		Control ().TiltControl ();
		// At z -36 against the barrier the luggage, still kinematic and parented under tilt
		// control, keeps its tag; ButtonControl frees, untags and unparents it, and the fail
		// follows 1.4 to 1.6 seconds later.
		luggage.transform.position = new Vector3 (0, 3.5f, -36);
		Engine.Run (0.5f);
		Assert.Equal ("luggage", luggage.tag);
		Control ().ButtonControl ();
		Engine.Frame ();
		Assert.Equal ("Untagged", luggage.tag);
		Assert.Null (luggage.transform.parent);
		Engine.Run (1.4f);
		Assert.False (Obj ("LevelFail").activeSelf);
		Engine.Run (0.2f);
		Assert.True (Obj ("LevelFail").activeSelf);
	}

	[Fact]
	public void TrafficStopsInsideTheBusTriggerAndAtARedSignalUntilItTurns ()
	{
		GameObject bus = StartLevel (1);
		ChooseButtons ();
		NavMeshAgent traffic = Get<NavMeshAgent> ("Traffic");
		// Inside the bus trigger at z 20 the traffic agent stops; back at z 0 it resumes speed 5.
		MoveTo (bus, 20);
		Engine.Frame ();
		Assert.Equal (0, traffic.speed);
		MoveTo (bus, 0);
		Engine.Frame ();
		Assert.Equal (5, traffic.speed);
		// With Red active the agent stops within a second; once Red is off it resumes within 0.6
		// seconds and the static StopAtSignal flag is cleared.
		Get<checkSignals> ("Traffic").CheckSig (Obj ("Signal"));
		Engine.Run (1);
		Assert.Equal (0, traffic.speed);
		Obj ("Red").SetActive (false);
		Engine.Run (0.6f);
		Assert.Equal (5, traffic.speed);
		Assert.False (checkSignals.StopAtSignal);
	}

	[Fact]
	public void PlayerSignalRaysLogTheLightAhead ()
	{
		GameObject bus = StartLevel (1);
		MoveTo (bus, 60);
		Engine.Frame ();
		MoveTo (bus, 0);
		// Only the frame at z 0 is captured; finally restores the error stream even if the frame
		// throws, so later tests are unaffected.
		TextWriter log = Console.Error;
		StringWriter output = new StringWriter ();
		Console.SetError (output);
		try {
			Engine.Frame ();
		} finally {
			Console.SetError (log);
		}
		Assert.Contains ("ruk jao", output.ToString ());
	}

	[Fact]
	public void SlidingGatePartsAppearWhenTheBusEnters ()
	{
		GameObject bus = StartLevel (1);
		ChooseButtons ();
		// Within one frame at z 32 both gate parts show and the gate is untagged.
		MoveTo (bus, 32);
		Engine.Frame ();
		Assert.True (Obj ("GatePart1").activeSelf && Obj ("GatePart2").activeSelf);
		Assert.Equal ("Untagged", Obj ("Gate").tag);
	}

	[Fact]
	public void WalkerHeadsForTheFinalBaysDropPoint ()
	{
		StartLevel (1);
		// Child 2 of the last bay is the walker's target; one second closes 3.5 to 3.7 units of
		// the distance.
		Vector3 drop = LevelManager.lastparking.transform.GetChild (2).position;
		float before = (Obj ("Walker").transform.position - drop).magnitude;
		Engine.Run (1);
		Assert.InRange ((Obj ("Walker").transform.position - drop).magnitude, before - 3.7f, before - 3.5f);
	}

	[Fact]
	public void IndicatorsCycleAndTheCoinAndTyresSpin ()
	{
		StartLevel (1);
		// Child 1 of the last bay holds three lights, starting off, on, on and reading on, off, on
		// 0.55 seconds after the clock starts.
		Transform lights = LevelManager.lastparking.transform.GetChild (1);
		Assert.Equal (new[] { false, true, true }, new[] { lights.GetChild (0).gameObject.activeSelf, lights.GetChild (1).gameObject.activeSelf, lights.GetChild (2).gameObject.activeSelf });
		ChooseButtons ();
		Engine.Run (0.55f);
		Assert.Equal (new[] { true, false, true }, new[] { lights.GetChild (0).gameObject.activeSelf, lights.GetChild (1).gameObject.activeSelf, lights.GetChild (2).gameObject.activeSelf });
		Quaternion coin = Obj ("Coin").transform.rotation;
		Quaternion tyre = Obj ("Tyre").transform.rotation;
		Engine.Frame ();
		Assert.NotEqual (coin, Obj ("Coin").transform.rotation);
		Assert.NotEqual (tyre, Obj ("Tyre").transform.rotation);
	}

	[Fact]
	public void TextTypesOneCharacterAtATime ()
	{
		StartLevel (1);
		ChooseButtons ();
		// Typing "bus" shows two characters at 0.12 seconds and the whole word by 0.42.
		Get<TextTyping> ("Typing").StartTyping ("bus");
		Engine.Run (0.12f);
		Assert.Equal ("bu", Get<Text> ("Typing").text);
		Engine.Run (0.3f);
		Assert.Equal ("bus", Get<Text> ("Typing").text);
	}
}
