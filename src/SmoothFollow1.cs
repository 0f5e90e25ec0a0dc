using UnityEngine;

public class SmoothFollow1 : MonoBehaviour
{
	public Transform target;
	public bool cameraSwitch;
	GameObject vehicle;
	public Transform[] cameraSwitchView;
	int Switch;
	
	// The distance in the x-z plane to the target
	public float distance = 15.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;

	// Use this for initialization
	void Start ()
	{
	}

	public void SetDefaultCam (GameObject obj)
	{
		vehicle = obj;
		target = obj.transform;
	}

	public void CamBtn ()
	{
		cameraSwitch = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Does nothing until a target is assigned.
		if (target) {
			if (cameraSwitch) {
				cameraSwitch = false;
				Switch++;
				// Wraps to the first view after the last one.
				if (Switch > cameraSwitchView.Length - 1) {
					Switch = 0;
					target = cameraSwitchView [Switch].transform;
				} else {
					target = cameraSwitchView [Switch].transform;
				}
			}
			
			// Calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			Vector3 temp = target.position;
			// Places the camera distance units behind the target along its damped yaw; only the
			// yaw is followed, never pitch or roll.
			temp -= currentRotation * Vector3.forward * distance;
			

			// Set the height of the camera
			temp.y = currentHeight;
			// Always look at the target
			transform.position = temp;
			transform.LookAt (target);
		}
	}
}
