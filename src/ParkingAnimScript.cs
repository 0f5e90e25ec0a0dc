/*
 * Blinks the first three children of its object in an endless four-step pattern, 0.5 s per step.
 */
using UnityEngine;
using System.Collections;

public class ParkingAnimScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (animate ());
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Each step hides one child, in the order 0, 1, 2, 1. After 2 s the coroutine starts a fresh
	/// copy of itself, so the cycle runs until the object is disabled or destroyed. The object
	/// needs at least three children.
	/// </summary>
	IEnumerator animate ()
	{
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (animate ());
	}


}
