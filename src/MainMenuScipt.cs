/*
 * Handles the main menu buttons: loading scene 1 to play, opening two external pages, and an exit
 * confirmation that quits the app. A splash screen shows only on the first menu load of the
 * session.
 */
using UnityEngine;

public class MainMenuScipt : MonoBehaviour
{
	public SoundManager sound;

	public GameObject splash_screen;
	public GameObject Exit_POP;


	/// <summary>
	/// Static, so it keeps its false value when the menu scene loads again and the splash is not
	/// repeated.
	/// </summary>
	static bool is_splash_screen = true;
	// Use this for initialization
	void Start ()
	{
		if (is_splash_screen) {
			splash_screen.SetActive (true);
			is_splash_screen = false;
			// Invoke counts scaled time, so the splash hides after 4 s only while timeScale is
			// above 0.
			Invoke ("hideSplashScreen", 4f);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}

	// will active before all start will be called
	void Awake ()
	{
	}

	void hideSplashScreen ()
	{
		splash_screen.SetActive (false);
	}

	public void buttonUnPress (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	public void PlayClicked (GameObject obj)
	{

		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Application.LoadLevel (1);
	}

	public void MoreApps (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);

		sound.ButtonClickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
	}

	public void feedBack (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Application.OpenURL ("market://details?id=com.example.drivingapp");
	}

	public void Exit_Show ()
	{
		Exit_POP.SetActive (true);
		AdsManager.instance.ShowChartBoost ();
	}

	public void Exit_Yes ()
	{
		Application.Quit ();
	}

	public void Exit_NO ()
	{
		Exit_POP.SetActive (false);
	}

}
