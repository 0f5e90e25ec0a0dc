/*
 * Casts two forward rays of lengths distance and distance1. When either meets a collider tagged
 * sigstop, it logs that signal's state once per approach; it does nothing besides logging.
 */
using UnityEngine;

public class checkSignalForPlayer : MonoBehaviour
{
	RaycastHit hit;
	public float distance;
	public float distance1;
	bool detctSignal;
	bool detctSignal1;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Physics.Raycast (this.transform.position, this.transform.forward, out hit, distance)) {
			if (hit.collider.tag == "sigstop" && !detctSignal) {
				detctSignal = true;
				Debug.Log ("stop now");
				// The state comes from the stop collider's siblings: child 0 active is one state,
				// otherwise child 1 active, otherwise the third.
				if (hit.collider.gameObject.transform.parent.transform.GetChild (0).gameObject.activeSelf) {
					Debug.Log ("ruk jao");
				} else if (hit.collider.gameObject.transform.parent.transform.GetChild (1).gameObject.activeSelf) {
					Debug.Log ("ready to go");
				} else {
					Debug.Log ("gooooooooo");
				}
			} 
		} else {
			Debug.Log ("chalta reh");
			// The latch resets only when the ray hits nothing; hitting a collider without the
			// sigstop tag keeps it set.
			detctSignal = false;
		}

		if (Physics.Raycast (this.transform.position, this.transform.forward, out hit, distance1)) {
			if (hit.collider.tag == "sigstop" && !detctSignal1) {
				detctSignal1 = true;
				if (hit.collider.gameObject.transform.parent.transform.GetChild (0).gameObject.activeSelf) {
					Debug.Log ("gameover");
				} else if (hit.collider.gameObject.transform.parent.transform.GetChild (1).gameObject.activeSelf) {
					Debug.Log ("gameover not");
				} else {
					Debug.Log ("gameover not");
				}
			} 
		} else if (!detctSignal) {
			Debug.Log ("chalta reh");
			// This latch clears only when its ray hits nothing and the first latch is already
			// clear.
			detctSignal1 = false;
		}
	}
}
