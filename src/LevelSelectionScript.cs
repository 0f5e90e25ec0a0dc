/*
 * Runs the level-selection screen. Lock overlays cover levels past the saved unlock index, and
 * choosing a level saves it as "levelno" and fills a loading bar before the next scene in build
 * order loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour
{
	public GameObject levelsLock;

	public SoundManager sound;

	public GameObject lockDialog;

	public GameObject loading;

	public Image loadingbar;

	// Use this for initialization
	void Start ()
	{
		AdsManager.instance.ShowChartBoost ();
		SetLock ();
	}

	void SetLock ()
	{
		// A default of 1 leaves only the first level uncovered on first launch.
		if (!PlayerPrefs.HasKey ("unlocklevelno")) {
			PlayerPrefs.SetInt ("unlocklevelno", 1);
		}
		// Children at or past the unlock index show their lock; with "unlocklevelno" 3 and 10
		// children, children 3 to 9 are covered.
		for (int a = PlayerPrefs.GetInt ("unlocklevelno"); a < levelsLock.transform.childCount; a++) {
			levelsLock.transform.GetChild (a).gameObject.SetActive (true);
		}
	}

	public void LevelSelect (int levelnum)
	{
		sound.ButtonClickSound ();
		PlayerPrefs.SetInt ("levelno", levelnum);
		loading.SetActive (true);
		StartCoroutine (loadlevel ());
	
	}

	public void LockClicked ()
	{
		sound.ButtonClickSound ();
	}

	public void LockDialogeOkBtn (GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		lockDialog.SetActive (false);
	}

	public void Start (GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);

	}

	IEnumerator loadlevel ()
	{
		yield return new WaitForSeconds (0.02f);
		// Image clamps fillAmount to 1, so steps of 0.01 every 0.02 s reach 1 after about 100
		// rounds, roughly two seconds.
		if (loadingbar.fillAmount != 1) {
			loadingbar.fillAmount += 0.01f;
			StartCoroutine (loadlevel ());


		} else {
			StopAllCoroutines ();
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}

	public void BackClicked (GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		Application.LoadLevel (Application.loadedLevel - 1);

	}

	public void ButtonReleased (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	
}
