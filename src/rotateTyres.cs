using UnityEngine;

/// <summary>
/// Spins about local X by speed degrees each frame, so the spin rate follows the frame rate.
/// </summary>
public class rotateTyres : MonoBehaviour {

    public float speed = 50f;

    void Start ()
    {
                
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(speed, 0, 0);
	}
}
