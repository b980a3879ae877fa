/*
 * Plays a ladder-retracting effect for the selected truck, then hands control to the driver.
 * OnButton starts it. Each frame Update shrinks the x scale of the ladder matching the stored
 * "truckNo" (0, 1 or 2) by a speed that grows by 0.001 per frame. At the threshold the ladder
 * hides and the main camera gets a ChangeTarget message. The joystick and destination2 appear and
 * user_btn2 hides. In scene 6 the matching arrow then points at its main target.
 */
using UnityEngine;

public class climb_animation : MonoBehaviour
{

    public GameObject ladder1;
    public GameObject ladder2;
    public GameObject ladder3;
    Camera cam;
    
    int id;

    bool climbing;
    public float speed;
    public GameObject joyStick;
    public GameObject destination2;
    public GameObject[] arrow;
    public GameObject user_btn2;

    void Start()
    {

       
        cam = GameObject.FindWithTag("MainCamera").camera;
        // Read once in Start, so later changes to truckNo do not reach this script; for any value
        // other than 0, 1 or 2, OnButton has no visible effect.
        id = PlayerPrefs.GetInt("truckNo");

    }
    void Update()
    {
        if (climbing)
        {

            if (id == 0)
            {
                // The shrink speeds up: starting from speed 0, the frames subtract 0.001, then
                // 0.002, then 0.003, so n frames remove about n(n+1)/2 × 0.001 in total.
                speed += 0.001f;
                ladder1.transform.localScale = new Vector3(ladder1.transform.localScale.x - speed, ladder1.transform.localScale.y, ladder1.transform.localScale.z);
                // The test looks one step ahead (scale minus speed), so it stops before the next
                // step would pass 1.64625; the other two trucks stop at 1.
                if (ladder1.transform.localScale.x - speed <= 1.64625f)
                {
                    climbing = false;
                    ladder1.SetActive(false);
                    // SendMessageUpwards calls ChangeTarget on the camera object and its parents;
                    // each truck sends its own message name.
                    GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
                    joyStick.SetActive(true);
                    destination2.SetActive(true);
                    user_btn2.SetActive(false);

                    if (Application.loadedLevel == 6)
                    {
                        arrow[0].SetActive(true);
                        arrow[0].GetComponent<TargetPod>().BackTomain();
                    }

                }
            }

            else if (id == 1)
            {
                speed += 0.001f;
                ladder2.transform.localScale = new Vector3(ladder2.transform.localScale.x - speed, ladder2.transform.localScale.y, ladder2.transform.localScale.z);
                if (ladder2.transform.localScale.x - speed <= 1f)
                {
                    climbing = false;
                    ladder2.SetActive(false);
                    GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");

                    joyStick.SetActive(true);
                    destination2.SetActive(true);
                    user_btn2.SetActive(false);

                    if (Application.loadedLevel == 6)
                    {
                        arrow[1].SetActive(true);
                        arrow[1].GetComponent<TargetPod>().BackTomain();
                    }
                }
            }

            else if (id == 2)
            {
                speed += 0.001f;
                ladder3.transform.localScale = new Vector3(ladder3.transform.localScale.x - speed, ladder3.transform.localScale.y, ladder3.transform.localScale.z);
                if (ladder3.transform.localScale.x - speed <= 1f)
                {
                    climbing = false;
                    ladder3.SetActive(false);
                    GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");

                    joyStick.SetActive(true);
                    destination2.SetActive(true);
                    user_btn2.SetActive(false);

                    if (Application.loadedLevel == 6)
                    {
                        arrow[2].SetActive(true);
                        arrow[2].GetComponent<TargetPod>().BackTomain();
                    }


                }

            }

        }


    }


    public void OnButton()
    {
        climbing = true;
    }
}
