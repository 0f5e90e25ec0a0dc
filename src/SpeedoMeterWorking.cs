using UnityEngine;
using UnityEngine.UI;

public class SpeedoMeterWorking : MonoBehaviour {
	public Image needleSprite;
	float kph;
	public Text sppedText;
	int speed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Converts m/s to km/h by multiplying by 3.6, e.g. 10 m/s reads as 36.
		kph = this.GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
		// The needle turns one degree clockwise per km/h.
		needleSprite.rectTransform.localRotation = Quaternion.Euler(0,0, 0 - kph);
		speed = (int)kph;
		sppedText.text = speed.ToString ();
	}
}
