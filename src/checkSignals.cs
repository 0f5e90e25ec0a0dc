/*
 * Halts a NavMeshAgent while a signal's child 0 is active, polls every 0.5 s, and restores the
 * agent's cached original speed once that child turns off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class checkSignals : MonoBehaviour
{
	float speed;
	/// <summary>
	/// Static and shared by all instances, so any one instance that resumes sets it false for all
	/// of them.
	/// </summary>
	public static bool StopAtSignal = false;
	// Use this for initialization
	void Start ()
	{
		StopAtSignal = false;
		speed = GetComponent<NavMeshAgent> ().speed;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	IEnumerator CheckSignalPosition (GameObject obj)
	{
		yield return new WaitForSeconds (0.5f);
		// Polling continues while child 0 of the signal stays active.
		if (!obj.transform.GetChild (0).gameObject.activeSelf) {
			StopAtSignal = false;
			GetComponent<NavMeshAgent> ().speed = speed;
			StopAllCoroutines ();
		} else {
			StartCoroutine (CheckSignalPosition (obj));
		}
	}

	public void CheckSig (GameObject obj)
	{
		if (obj.transform.GetChild (0).gameObject.activeSelf) {
			StopAtSignal = true;
			GetComponent<NavMeshAgent> ().speed = 0;
			StartCoroutine (CheckSignalPosition (obj));
		} else {
		}
	}
}
