using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the level-complete and level-fail dialogs and stops the countdown. A completed career level
/// unlocks the next one and stores it in "levelno", which the next-level button reloads.
/// </summary>
public class GameCompleteScript : MonoBehaviour
{
	public GameObject levelcompleteDialoge;

	public GameObject levelfailDialoge;

	int levelno;

	// Read once, so a second LevelComplete does not advance the level twice.
	void Start ()
	{
		levelno = PlayerPrefs.GetInt ("levelno");
	}

	public void LevelComplete ()
	{
		levelcompleteDialoge.SetActive (true);
		Constants.starttime = false;
		// Free drive (-1) and the last level, 15, neither unlock nor advance.
		if (levelno >= 1 && levelno < 15) {
			if (PlayerPrefs.GetInt ("unlocklevelno") < levelno + 1) {
				PlayerPrefs.SetInt ("unlocklevelno", levelno + 1);
			}
			PlayerPrefs.SetInt ("levelno", levelno + 1);
		}
	}

	public void LevelFail ()
	{
		levelfailDialoge.SetActive (true);
		Constants.starttime = false;
	}

	public IEnumerator gameFail ()
	{
		yield return new WaitForSeconds (1.5f);
		LevelFail ();
	}
}
