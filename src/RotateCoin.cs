using UnityEngine;

public class RotateCoin : MonoBehaviour
{
	public float rotationvalue;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Scaling by timeScale stops the spin while paused; the rotation is per frame, not per
		// second.
		transform.Rotate (new Vector3 (0, 0, rotationvalue * Time.timeScale));
	}
}
