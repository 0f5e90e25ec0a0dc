using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Vehicles are the children of vehicle. Child i is stored in PlayerPrefs as "vehicle{i}lock" (1 =
/// unlocked), and "vehicle" holds the chosen index.
/// </summary>
public class vehicleSelection : MonoBehaviour
{
    /// <summary>
    ///The below variables are used in vehicle selection screen
    ///vehiclelock used to indicate whether the vehicle is 
    ///locked or unlocked.
    ///</summary>
    public GameObject vehiclelock;//for use in vehicle selection screen
    public GameObject lockedDialoge; //If the selected vehicle is locked, this locked dialoge is shown
    private int vehiclecount;  
    public GameObject vehicle; //gets children of this var. IF need to add new vehicle, add as children
    public Text cashtext; //shows the cash
    public int[] vehicleprices;
    public Text vehicleprice;
    public GameObject Buybtn;
    public SoundManager sound;
    /// <summary>This script indicates all the tasks to do in the VEHICLE SELECTION SCREEN</summary>

    public static vehicleSelection instance;

    //Start method
    void Start()
    {
        // Static reference to the screen; the last Start to run sets it.
        instance = this;
        AdsManager.instance.ShowInterstitial();
        // Every entry resets the choice to index 0, matching vehiclecount's start, and keeps
        // vehicle 0 unlocked.
        PlayerPrefs.SetInt("vehicle", 0);
        PlayerPrefs.SetInt("vehicle0lock", 1);

        setcash();
        SetLock();


    }

    //This sets the cash to the specified variable
    void setcash()
    {
        cashtext.text = PlayerPrefs.GetInt("cash", 0).ToString();
    }

    //Sets lock according to the price and shows
    //a button to BUY a vehicle
    void SetLock()
    {

        // Only an active child sets the lock UI. The price uses vehiclecount, which equals that
        // child's index when only the selected child is active. vehicleprices needs an entry per
        // child.
        for (int i = 0; i < vehicle.transform.childCount; i++)
        {
            if (vehicle.transform.GetChild(i).gameObject.activeSelf)
            {
                if (PlayerPrefs.GetInt("vehicle" + i + "lock") == 1)
                {
                    Buybtn.SetActive(false);
                    vehiclelock.SetActive(false);
                }
                else
                {
                    Buybtn.SetActive(true);
                    vehiclelock.SetActive(true);
                    vehicleprice.text = vehicleprices[vehiclecount].ToString();//sets the vehicle price
                }
            }


        }



    }

    //Shows the locked dialoge if a vehicle is locked
    public void Locked(GameObject obj)
    {
        // A pressed button shrinks to 0.8; ButtonReleased restores it to 1.
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        lockedDialoge.GetComponent<Image>().enabled = true;
        lockedDialoge.transform.GetChild(0).gameObject.SetActive(true);
    }

    //If ok button in LockDialoge is pressed then locked dialoge will be closed
    public void lockedOKBtn(GameObject obj)
    {
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        lockedDialoge.GetComponent<Image>().enabled = false;
        lockedDialoge.transform.GetChild(0).gameObject.SetActive(false);

    }

    //If BUY button is pressed, sets cash according to the vehicle price
    //and sets available vehicles
    public void BuyBtn(GameObject obj)
    {
        sound.ButtonClickSound();


        // A purchase happens only if cash covers the price; otherwise nothing changes. Example:
        // cash 500 and price 300 leave 200 and unlock the vehicle.
        if (PlayerPrefs.GetInt("cash") >= vehicleprices[vehiclecount])
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - (vehicleprices[vehiclecount]));
            PlayerPrefs.SetInt("vehicle" + vehiclecount + "lock", 1);
            setcash();
            SetLock();


        }






    }




    void Update()
    {



    }

    //Restores the button scale when it is released
    public void ButtonReleased(GameObject btn)
    {
        btn.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    //An OnClick() function of NEXT button
    //This is used to load available next vehicle in the vehicle select screen
    public void NextVehicle(GameObject obj)
    {
        sound.ButtonClickSound();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        vehicle.transform.GetChild(vehiclecount).gameObject.SetActive(false);

        // Past the last child this wraps to index 0.
        if (vehiclecount + 1 <= vehicle.transform.childCount - 1)
        {
            vehiclecount++;

        }
        else
        {
            vehiclecount = 0;
        }




        vehicle.transform.GetChild(vehiclecount).gameObject.SetActive(true);

        PlayerPrefs.SetInt("vehicle", vehiclecount);
        SetLock();

    }

    //An OnClick() function of PREVIOUS button
    //This is used to load previous available vehicle in the vehicle select screen
    public void PrevVehicle(GameObject obj)
    {
        sound.ButtonClickSound();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        vehicle.transform.GetChild(vehiclecount).gameObject.SetActive(false);

        // Before index 0 this wraps to the last child.
        if (vehiclecount - 1 >= 0)
        {
            vehiclecount--;

        }
        else
        {
            vehiclecount = vehicle.transform.childCount - 1;
        }

        vehicle.transform.GetChild(vehiclecount).gameObject.SetActive(true);

        PlayerPrefs.SetInt("vehicle", vehiclecount);
        SetLock();

    }

    //A play buttons function for vehicle select screen
    public void Play(GameObject obj)
    {
        sound.ButtonClickSound();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        // The next scene by build index loads only while the lock icon is hidden, meaning the
        // shown vehicle is unlocked.
        if (!vehiclelock.activeSelf)
            Application.LoadLevel(Application.loadedLevel + 1);

    }

    //Back function of vehicle select screen
    public void Back(GameObject obj)
    {
        sound.ButtonClickSound();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        // Loads the previous scene by build index, so the scene order in the build matters.
        Application.LoadLevel(Application.loadedLevel - 1);


    }

    //Function to unlock all BUSES
    public void UnLockAllBuses()
    {
        // Every child is unlocked and "UnLockAll" is recorded; cash is not touched.
        for (int i = 0; i < vehicle.transform.childCount; i++)
        {

            PlayerPrefs.SetInt("vehicle" + i + "lock", 1);

        }
        Buybtn.SetActive(false);
        vehiclelock.SetActive(false);
        PlayerPrefs.SetInt("UnLockAll", 1);

    }



}
