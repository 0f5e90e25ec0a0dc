using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts as a fresh run of the game: no saved progress, normal time, no control chosen.
public class GameTest
{
	public GameTest ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Constants.starttime = false;
		Constants.tiltcontrol = false;
		Application.quitRequested = false;
		Input.acceleration = Vector3.zero;
		typeof (MainMenuScipt).GetField ("is_splash_screen", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, true);
	}

	protected static GameObject Obj (string name)
	{
		return Engine.Object (name);
	}

	protected static T Get<T> (string name) where T : class
	{
		return Engine.Object (name).GetComponent<T> ();
	}

	// Opens the driving level as the level selection leaves it: level, vehicle and the scene.
	protected static GameObject StartLevel (int levelno, int vehicle = 0)
	{
		PlayerPrefs.SetInt ("levelno", levelno);
		PlayerPrefs.SetInt ("vehicle", vehicle);
		Engine.Load (3);
		Engine.Frame ();
		return Obj ("Bus" + vehicle);
	}

	// The objective's OK, then button control, as the player taps them.
	protected static void ChooseButtons ()
	{
		Get<GameControl> ("GameControl").objectiveok ();
		Get<GameControl> ("GameControl").ButtonControl ();
	}
}
