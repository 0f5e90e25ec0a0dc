/*
 * Routes on-screen buttons and device tilt into the vehicle's input component, and runs pause,
 * restart and menu changes through Time.timeScale. Play starts frozen: objectiveok swaps the
 * objective dialog for the control-choice dialog, and TiltControl or ButtonControl sets the shared
 * Constants flags and resumes time. setDefaultControls must supply the vehicle input before any
 * steering, race or brake handler runs; VehicleManager calls it in its own Start. Pressed buttons
 * shrink to 0.8 scale and released ones return to 1.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{

	/// <summary>
	/// Every driving handler writes into this, so it stays null until setDefaultControls runs.
	/// </summary>
	private EVP.VehicleStandardInput vehiclecontrols;

	public GameObject gearNeutral;

	public GameObject gearDrive;

	public GameObject gearReverse;

	public GameObject controldialoge;

	public GameObject steercontrols;

	/// <summary>
	/// Toggled by GearPress: 0 shows the drive indicator and 1 shows reverse.
	/// </summary>
	private int gearNo;

	public SoundManager sound;

	public GameObject[] luggages;

	public GameObject pauseDialoge;

	public GameObject ObjectiveDialoge;

	// Use this for initialization
	void Start ()
	{
		// Freezes physics and scaled time until a control mode is chosen.
		Time.timeScale = 0;
		AdsManager.instance.HideBanner ();
	}

	// In tilt mode the device tilt steers.
	void Update ()
	{
		if (Constants.tiltcontrol) {
			// Replaces the steering value every frame: an accelerometer x of 0.3 steers 30 percent
			// right, and -1 steers fully left.
			vehiclecontrols.steerInput = Input.acceleration.x;
		}
	}

	public void setDefaultControls (GameObject obj)
	{
		vehiclecontrols = obj.GetComponent<EVP.VehicleStandardInput> ();
	}

	public void GearPress ()
	{
		sound.ButtonClickSound ();
		// Flips between 0 and 1, so from the initial 0 the first press selects reverse and the
		// next selects drive.
		if (gearNo == 1) {
			gearNo = 0;
		} else {
			gearNo = gearNo + 1;
		}

		if (gearNo == 0) {
			Debug.Log ("1");
			gearNeutral.SetActive (false);
			gearDrive.SetActive (true);
			gearReverse.SetActive (false);
		} else if (gearNo == 1) {
			gearNeutral.SetActive (false);
			gearDrive.SetActive (false);
			gearReverse.SetActive (true);
		}
	}

	public void ButtonReleased (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1, 1, 1);
	}

	public void RaceButtonPressed ()
	{
		// The active gear indicator chooses the input; with neither active, both throttle and
		// reverse are zeroed.
		if (gearDrive.activeSelf) {
			vehiclecontrols.forwardInput = 1.0f;
		} else if (gearReverse.activeSelf) {
			vehiclecontrols.forwardInput = 0;
			vehiclecontrols.reverseInput = 1;
		} else {
			vehiclecontrols.forwardInput = 0;
			vehiclecontrols.reverseInput = 0;
		}
	
	}

	public void RaceButtonReleased ()
	{
		vehiclecontrols.forwardInput = 0;
		vehiclecontrols.reverseInput = 0;
	}

	public void BreakButtonPressed ()
	{
		vehiclecontrols.handbrakeInput = 1;
	}

	public void BreakButtonReleased ()
	{
		vehiclecontrols.handbrakeInput = 0;
	}

	public void NosButtonPressed ()
	{
	
	}

	public void NosButtonReleased ()
	{
	
	}

	public void LeftButtonPressed (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		vehiclecontrols.steerInput = -1;
	}

	public void LeftButtonReleased (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
		vehiclecontrols.steerInput = 0;
	}

	public void RightButtonPressed (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		vehiclecontrols.steerInput = 1;
	}

	public void RightButtonReleased (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
		vehiclecontrols.steerInput = 0;
	}

	public void CameraSwitchPressed (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
	}

	public void CameraSwitchReleased (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	public void PauseButtonClicked (GameObject obj)
	{
		AdsManager.instance.ShowInterstitial ();
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		// Stops scaled time while the pause dialog is shown; ResumeButtonClicked sets it back to
		// 1.
		Time.timeScale = 0;
		pauseDialoge.SetActive (true);
	}

	public void ResumeButtonClicked (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Time.timeScale = 1;
		pauseDialoge.SetActive (false);
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	public void RestartButtonClicked (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		// timeScale is global and carries over scene loads, so it is reset before the current
		// scene reloads.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void MainMenuClicked (GameObject obj)
	{
		AdsManager.instance.ShowAppLovin ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		// Reset before scene 0 loads so the menu's splash Invoke, which counts scaled time, can
		// fire.
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}

	public void NextLevelButtonClicked (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void objectiveok ()
	{
		sound.ButtonClickSound ();
		ObjectiveDialoge.SetActive (false);
		controldialoge.SetActive (true);
	}

	public void TiltControl ()
	{
		// The countdown reads Constants.starttime; the steering buttons are hidden because Update
		// steers from tilt.
		Constants.starttime = true;
		Constants.tiltcontrol = true;
		controldialoge.SetActive (false);
		steercontrols.SetActive (false);
		Time.timeScale = 1;

	}

	public void ButtonControl ()
	{

		Constants.starttime = true;
		Constants.tiltcontrol = false;
		controldialoge.SetActive (false);
		steercontrols.SetActive (true);
		Time.timeScale = 1;
		// Only button mode releases the luggage: each object tagged luggage gets a non-kinematic
		// Rigidbody, so physics moves it.
		luggages = GameObject.FindGameObjectsWithTag ("luggage");
		for (int a = 0; a < luggages.Length; a++) {
			Debug.Log ("from lopp");
			luggages [a].GetComponent<Rigidbody> ().isKinematic = false;
		}
	}

	public void HornBtnClick (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.HornSound ();
	}

	public void HornBtnOff (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1, 1, 1);
		sound.HornSoundoff ();
	}
}
