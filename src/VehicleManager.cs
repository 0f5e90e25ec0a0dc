using UnityEngine;

/// <summary>
/// Activates the stored vehicle choice, places it at a random spawn point and hands it to the
/// camera and the controls.
/// </summary>
public class VehicleManager : MonoBehaviour
{
	float rand;
	public GameObject vehiclePos;

	public GameObject levelmanager;

	public SmoothFollow1 campos;

	GameObject selectedVehicle;

	public GameControl controls;

	public GameObject buspos;

	int vehiclenum;
	// Use this for initialization
	void Start ()
	{

	
		vehiclenum = PlayerPrefs.GetInt ("vehicle");
		// A local that hides the field of the same name; this local is the spawn index used below.
		int rand = Random.Range (0, buspos.transform.childCount);

		// The "vehicle" value indexes this object's children directly, so it must be below
		// childCount.
		selectedVehicle = transform.GetChild (PlayerPrefs.GetInt ("vehicle")).gameObject;
		selectedVehicle.SetActive (true);
		selectedVehicle.tag = "Player";
		
		selectedVehicle.SetActive (true);
		campos.SetDefaultCam (selectedVehicle);
		controls.setDefaultControls (selectedVehicle);
		// In mode 0 the vehicle's first child is hidden.
		if (PlayerPrefs.GetInt ("mode") == 0) {
			selectedVehicle.transform.GetChild (0).gameObject.SetActive (false);
		}

		transform.GetChild (PlayerPrefs.GetInt ("vehicle")).gameObject.transform.position = buspos.transform.GetChild (rand).transform.position;
		transform.GetChild (PlayerPrefs.GetInt ("vehicle")).gameObject.transform.rotation = buspos.transform.GetChild (rand).transform.rotation;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Cycles through the children and wraps to 0. The vehicle shown before is hidden and untagged,
	/// so only one is active with the "Player" tag.
	/// </summary>
	public void NextVehicle ()
	{

		if (vehiclenum < transform.childCount - 1) {
			vehiclenum++;
		} else {
			vehiclenum = 0;
		}
		selectedVehicle.SetActive (false);
		selectedVehicle.tag = "Untagged";
		selectedVehicle = transform.GetChild (vehiclenum).gameObject;
		selectedVehicle.SetActive (true);
		selectedVehicle.tag = "Player";

		campos.SetDefaultCam (selectedVehicle);
		controls.setDefaultControls (selectedVehicle);
	}
}
