/*
 * Each frame, walks a passenger 0.06 units toward the object tagged door. When a 1-unit forward
 * ray meets the player vehicle, the passenger boards: it hides, checkparking.passengerloadcount
 * rises, a dollar animation plays and 100 cash is added to the saved total.
 */
using UnityEngine;
using UnityEngine.UI;

public class characterMovement : MonoBehaviour
{
    GameObject door;
    bool done;
    public GameObject dollar;
    public Text cashtext;
    // Use this for initialization
    void Start()
    {

    }

    RaycastHit hit;
    // Update is called once per frame
    void Update()
    {
        door = GameObject.FindGameObjectWithTag("door");
        gameObject.GetComponent<Animation>().Play("Move_Walk225");
        transform.position = Vector3.MoveTowards(transform.position, door.transform.position, 0.06f);
        if (Physics.Raycast(this.transform.position, transform.forward, out hit, 1f))
        {
            if (hit.transform.tag == "Player")
            {
                // Disabling the passenger stops its Update, so each passenger is counted and paid
                // once.
                this.gameObject.SetActive(false);
                checkparking.passengerloadcount++;
                if (!dollar.GetComponent<Animation>().isPlaying)
                {
                    dollar.GetComponent<Animation>().Play();
                }
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 100);
                cashtext.text = PlayerPrefs.GetInt("cash").ToString();
            }
        }
    }
}
