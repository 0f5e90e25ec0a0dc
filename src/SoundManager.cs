/*
 * Plays UI clicks and the horn on two separate audio sources.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioSource source1;
	public AudioSource source2;
	public AudioClip buttonclick;
	public AudioClip HornSoundclip;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void ButtonClickSound ()
	{
		// PlayOneShot lets rapid clicks overlap without changing source1's clip.
		source1.PlayOneShot (buttonclick);
	}

	public void HornSound ()
	{
		// The horn has its own source, so Play and Stop here never cut off a click on source1.
		source2.clip = HornSoundclip;
		source2.Play ();
	}

	public void HornSoundoff ()
	{
		source2.clip = HornSoundclip;
		source2.Stop ();

	}


}
