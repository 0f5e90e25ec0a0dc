/*
 * Tracks a vehicle parking in a bay and runs the level's parking, failure and passenger sequence.
 * Trigger callbacks set four bay flags and remember the bay object. Update turns all four flags
 * into a filling progress bar, and a full bar starts the level-complete and passenger coroutines.
 * Lasting contact with a Finish-tagged collider runs a timer that fails the level. The static
 * parksucces and passengerloadcount are shared with other scripts, and while parksucces is true
 * the controls stay hidden and the body paused.
 */
using System.Collections;
using EVP;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class checkparking : MonoBehaviour
{
    /// <summary>
    /// Set when the bar fills and cleared by parksuccessfalse two seconds after the passenger
    /// sequence ends.
    /// </summary>
    public static bool parksucces = false;

    private bool park1;
    private bool park2;
    private bool park3;
    private bool park4;
    private float traficspeed;
    public GameObject parkingbar;
    public GameObject controls;
    /// <summary>
    /// Set once all four bay flags hold, and keeps the bar filling; leaving any bay trigger clears
    /// it.
    /// </summary>
    private bool parkingcomplete;
    private bool parkingenter;
    private GameObject parkingobj;
    public GameCompleteScript gamecond;
    private GameObject passenger;
    public static int passengerloadcount;
    /// <summary>
    /// Latches so the all-four check fires once per entry; a bay exit or an active parksucces
    /// clears it.
    /// </summary>
    private bool done;
    public SmoothFollow1 campos;
    private bool passengerloaded;
    private bool done1;
    public GameControl controllers;

    private float collision_time;
    private GameObject wheel_collider;
    private WheelCollider[] wcs;

    private bool is_collision_enter;
    private bool is_complete;

    // Use this for initialization
    void Start()
    {

        passengerloaded = false;
        passengerloadcount = 0;
        parksucces = false;
        collision_time = 0;

        is_collision_enter = false;
        is_complete = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (park1 && park2 && park3 && park4 && !done)
        {
            done = true;
            parkingcomplete = true;
        }

        if (is_collision_enter)
        {
            Debug.Log("in collsion enter update");
            // Grows by a fixed 0.04 per frame, not by Time.deltaTime, so the limit of 4 is passed
            // after about 100 frames of contact at any frame rate.
            collision_time += 0.04f;
            if (collision_time > 4)
            {
                Debug.Log("in collison timer");
                // is_complete starts true and only ever goes false, so LevelFail runs once per
                // scene even if contact continues.
                if (is_complete)
                {
                    gamecond.LevelFail();
                    Debug.Log("in fail");
                    is_complete = false;
                }
            }
        }


        // At 0.05 per frame the bar fills from 0 in about 20 frames; fillAmount is clamped to 1,
        // so the equality branch runs on the next frame.
        if (parkingcomplete && parkingbar.GetComponent<Image>().fillAmount < 1)
        {
            parkingbar.GetComponent<Image>().fillAmount += 0.05f;
        }
        else if (parkingcomplete && parkingbar.GetComponent<Image>().fillAmount == 1)
        {
            // Clearing the flags and the bar first keeps this branch from firing again on the next
            // frame.
            parkingcomplete = false;

            park1 = false;
            park2 = false;
            park3 = false;
            park4 = false;
            parkingbar.GetComponent<Image>().fillAmount = 0;

            StartCoroutine(gamecomplete());
            parksucces = true;
            StartCoroutine(characterDelay());

        }

        // Once the required passenger count is met, and no parking sequence is running, the final
        // parking spot is shown.
        if (passengerloadcount >= LevelManager.passenger && !parksucces)
        {
            passengerloaded = true;
            LevelManager.lastparking.SetActive(true);
        }


        // Runs every frame while parksucces holds, so the controls stay hidden, the body paused
        // and the brake pressed.
        if (parksucces)
        {
            parkingobj.transform.GetChild(0).gameObject.SetActive(false);
            parkingobj.transform.GetChild(1).gameObject.SetActive(false);
            controls.SetActive(false);
            gameObject.GetComponent<RigidbodyPause>().pause = true;
            controllers.BreakButtonPressed();
            done = false;
        }
        else if (done1)
        {
            done1 = false;
            controls.SetActive(true);
            gameObject.GetComponent<RigidbodyPause>().pause = true;
            gameObject.GetComponent<RigidbodyPause>().pause = false;
            controllers.BreakButtonReleased();
        }



    }
    int count;
    /// <summary>
    /// Enables the movement script on the bay's passenger children at one-second steps by starting
    /// itself again; count is a field shared by these runs and reset to 0 at the end.
    /// </summary>
    private IEnumerator characterDelay()
    {
        // Needs parkingobj to have been set by a bay trigger and to hold a child named passenger.
        passenger = parkingobj.transform.FindChild("passenger").gameObject;
        passenger.transform.GetChild(count).gameObject.GetComponent<characterMovement>().enabled = true;
        yield return new WaitForSeconds(1);

        if (count < 2)
        {
            StartCoroutine(characterDelay());
            count++;
        }
        else
        {
            StartCoroutine(parksuccessfalse());
            StopCoroutine("characterDelay");
            count = 0;
        }



    }

    /// <summary>
    /// Clearing parksucces after two seconds lets Update stop holding the controls and lets the
    /// passenger check run again.
    /// </summary>
    private IEnumerator parksuccessfalse()
    {

        yield return new WaitForSeconds(2);
        parksucces = false;
    }

    private IEnumerator gamecomplete()
    {
        yield return new WaitForSeconds(1.5f);
        gamecond.LevelComplete();
    }

    private void OnCollisionEnter(Collision coll)
    {
    }

    /// <summary>
    /// Using Stay keeps the flag true for as long as contact lasts; OnCollisionExit clears it and
    /// resets the timer.
    /// </summary>
    public void OnCollisionStay(Collision coll)
    {

        if (coll.gameObject.CompareTag("Finish"))
        {
            Debug.Log("finish tagg");
            is_collision_enter = true;

        }



    }

    void OnCollisionExit(Collision coll)
    {

        if (coll.gameObject.CompareTag("Finish"))
        {
            Debug.Log("finish exit tagg");
            is_collision_enter = false;
            collision_time = 0;

        }


    }

    void OnTriggerEnter(Collider coll)
    {

        if (coll.gameObject.tag == "park1")
        {
            park1 = true;
            // Bay triggers sit two levels below the bay root, so the grandparent is kept for the
            // passenger and marker lookups.
            parkingobj = coll.gameObject.transform.parent.gameObject.transform.parent.gameObject;
        }
        if (coll.gameObject.tag == "park2")
        {
            park2 = true;
            parkingobj = coll.gameObject.transform.parent.gameObject.transform.parent.gameObject;
        }
        if (coll.gameObject.tag == "park3")
        {

            park3 = true;
            parkingobj = coll.gameObject.transform.parent.gameObject.transform.parent.gameObject;


        }
        if (coll.gameObject.tag == "park4")
        {
            park4 = true;
            parkingobj = coll.gameObject.transform.parent.gameObject.transform.parent.gameObject;

        }

        if (coll.gameObject.tag == "trafic")
        {
            // Traffic agents inside the trigger stop; OnTriggerExit sets their speed to 5.
            coll.gameObject.GetComponent<NavMeshAgent>().speed = 0;
        }

        if (coll.gameObject.tag == "over")
        {



        }

        if (coll.gameObject.tag == "sliding")
        {

            int childs = coll.gameObject.transform.childCount;
            for (int i = 0; i < childs; i++)
            {

                coll.gameObject.transform.GetChild(i).gameObject.SetActive(true);

            }



            // Retagging stops a later entry from showing the children again.
            coll.gameObject.tag = "Untagged";
        }

    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag == "trafic")
        {
            coll.gameObject.GetComponent<NavMeshAgent>().speed = 5;
        }

        if (coll.gameObject.tag == "park1")
        {

            // Leaving any bay trigger cancels progress: its flag, the latch, the fill state and
            // the bar all reset.
            park1 = false;
            done = false;
            parkingcomplete = false;
            parkingbar.GetComponent<Image>().fillAmount = 0;
        }
        if (coll.gameObject.tag == "park2")
        {
            park2 = false;
            done = false;
            parkingcomplete = false;
            parkingbar.GetComponent<Image>().fillAmount = 0;
        }
        if (coll.gameObject.tag == "park3")
        {
            park3 = false;
            done = false;
            parkingcomplete = false;
            parkingbar.GetComponent<Image>().fillAmount = 0;

        }
        if (coll.gameObject.tag == "park4")
        {
            park4 = false;
            done = false;
            parkingcomplete = false;
            parkingbar.GetComponent<Image>().fillAmount = 0;
        }
    }
}
