using UnityEngine;

/// <summary>
/// Walks toward the third child of the last activated parking spot every frame.
/// </summary>
public class PassengerDropMovement : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		gameObject.transform.LookAt (LevelManager.lastparking.transform.GetChild (2).transform.position);
		gameObject.GetComponent<Animation> ().Play ("Move_Walk225");
		// Step of 0.06 units per frame, so the walking speed depends on the frame rate.
		transform.position = Vector3.MoveTowards (transform.position, LevelManager.lastparking.transform.GetChild (2).transform.position, 0.06f);
	}
}
