/*
 * Sets up a level from the saved "levelno": it resets the shared passenger count and last parking
 * spot, shows the saved cash, opens the objective dialog and activates a level-dependent number of
 * parking spots. passenger and lastparking are static so other scripts can read them;
 * PassengerDropMovement walks toward a child of lastparking. Levels 1 to 15 set passenger counts
 * from 2 to 13 and parking counts from 1 to 6, and level -1 instead shows a fixed tip text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	public static int LevelTotalCoin;
	public GameObject objectivedialoge;

	public GameObject Civilians;

	int rand;

	public GameObject parkingpos;

	public static int passenger;

	public Text cashtext;

	public Sprite redpoint;

	public static GameObject lastparking;



	// Use this for initialization
	void Start ()
	{
		// Statics outlive scene reloads, so they are cleared before this level sets them.
		lastparking = null;
		passenger = 0;
		cashtext.text = PlayerPrefs.GetInt ("cash").ToString ();
	    // Any other stored value, including 0 when the key is missing, leaves the dialog hidden,
	    // passenger at 0 and no parking spot active.
	    if (PlayerPrefs.GetInt ("levelno") == -1) {
			objectivedialoge.SetActive (true);
			objectivedialoge.transform.GetChild (0).GetComponent<Text> ().text = "Improve your driving skills and move to the challenging career mode!";
			StartCoroutine (objectivedisappear ());
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 1) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 2;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 2) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 3;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 3) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 3;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 4) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 4;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 5) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 4;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 6) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 6;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 7) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 6;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 8) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 8;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 9) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 8;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 10) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 8;
			SetParking (1);
		} else if (PlayerPrefs.GetInt ("levelno") == 11) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 9;
			SetParking (4);
		} else if (PlayerPrefs.GetInt ("levelno") == 12) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 10;
			SetParking (5);
		} else if (PlayerPrefs.GetInt ("levelno") == 13) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 11;
			SetParking (5);
		} else if (PlayerPrefs.GetInt ("levelno") == 14) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 12;
			SetParking (5);
		} else if (PlayerPrefs.GetInt ("levelno") == 15) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 13;
			SetParking (6);
		}

	}

	IEnumerator objectivedisappear ()
	{
		yield return new WaitForSeconds (2f);
	}

	/// <summary>
	/// Picks num random children of parkingpos, activates each one and detaches it so it leaves the
	/// pool and cannot be picked twice. With 6 children and num 4, the ranges shrink from 0..5 to
	/// 0..4, 0..3 and 0..2, and lastparking ends as the fourth pick.
	/// </summary>
	public void SetParking (int num)
	{
		for (int a = 0; a < num; a++) { 
			rand = Random.Range (0, parkingpos.transform.childCount);
			parkingpos.transform.GetChild (rand).gameObject.SetActive (true);
			lastparking = parkingpos.transform.GetChild (rand).gameObject;
			// Must come after both GetChild(rand) calls above, because once this child is
			// detached, index rand names a different child.
			parkingpos.transform.GetChild (rand).parent = null;
		}
	}

	void Update ()
	{
		
	}
}
