using UnityEngine;
using UnityEngine.UI;

public class TimeerScript : MonoBehaviour
{
	public int min;
	public float sec;
	public GameObject time;
	public GameCompleteScript gamecond;
	public GameObject controls;

	// Use this for initialization
	void Start ()
	{
		settime ();
	}

	/// <summary>
	/// The countdown starts at 09:59.
	/// </summary>
	void settime ()
	{
		min = 9;
		sec = 59;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Constants.starttime) {
			sec = sec - Time.deltaTime;
			// Fail fires once the displayed time is 00:00, and the timer stops there.
			if (min == 0 && (int)sec == 0) {
				Constants.starttime = false;
				controls.SetActive (false);
				StartCoroutine (gamecond.gameFail ());
			}
			// A minute is taken off when the whole seconds reach 0, so 0 displays for only that
			// frame before resetting to 59.
			if ((int)sec == 0 && min - 1 >= 0) {
				min = min - 1;
				sec = 59;
		
			}
			if ((int)sec < 10) {
				// The "0" prefix assumes min is a single digit.
				time.GetComponent<Text> ().text = "0" + min + " : 0" + (int)sec;
			} else {
				time.GetComponent<Text> ().text = "0" + min + " : " + (int)sec;
			}
		}
	}
}
