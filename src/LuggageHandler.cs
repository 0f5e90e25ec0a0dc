using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Luggage that touches the track or the finish counts as dropped and fails the level after 1.5 s.
/// </summary>
public class LuggageHandler : MonoBehaviour {
	int luggage_counter;
	// Use this for initialization
	void Start () {
			luggage_counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag ("Player")) {
			Debug.Log ("Player car tag");
		}
		else if (!gameObject.CompareTag ("Untagged") && (other.gameObject.CompareTag ("track") || other.gameObject.CompareTag ("Finish"))) {
			// Untagging removes it from later luggage lookups and marks it dropped, so later contacts
			// do not schedule the fail again; unparenting lets it fall away from the vehicle.
			gameObject.transform.parent = null;
			gameObject.tag = "Untagged";
			Invoke ("gameOver", 1.5f);
		}
	}

	void gameOver(){
		GameObject.Find ("GameCompleteScript").GetComponent<GameCompleteScript>().LevelFail();
	}


}
