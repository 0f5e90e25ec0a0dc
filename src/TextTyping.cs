/*
 * Reveals a string in a Text one character at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextTyping : MonoBehaviour
{
	public Text text;
	int count;
	char[] line;
	public float textSpeed;
	private string w = "this is test script.sjkhskjdgajksgdakjgdajkgdjkagdkjagdkagdkjjgakjgkaj";
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void StartTyping (string s)
	{
		line = s.ToCharArray ();
		StartCoroutine (startType (line));
	}

	/// <summary>
	/// Every textSpeed seconds, appends s[count] and starts the next step. With "Hi" and textSpeed
	/// 0.1, "H" appears at 0.1 s, "Hi" at 0.2 s, and typing stops at 0.3 s.
	/// </summary>
	IEnumerator startType (char[] s)
	{
		yield return new WaitForSeconds (textSpeed);
		if (count < s.Length) {
			text.text += s [count];
			count++;
			StartCoroutine (startType (s));

		} else {
			StopAllCoroutines ();
		}
	}
}
