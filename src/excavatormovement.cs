/*
 * Drives the excavator's dig cycle from a tappable joystick sprite. A tap on joystick, when no
 * cycle is running, toggles status, plays "Take 001" and counts a pick. SwitchVehicle waits for
 * the animation's length. It then lets the player dig again, or after howManyTimesPick picks hands
 * control to the dumper through VehicleController.ChangeCar. Update swings excavatorbody by
 * yamount while status is set, and swings it back as yamount falls.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour
{

    public GameObject dumperArrow;
    bool status;
    bool isjoystickup;
    float yamount;
	RaycastHit hit;
    RaycastHit hit2;

    public Camera hcamera;
    Ray ray;
    public GameObject excavatorinsand;
    public GameObject sandindumper;
    public GameObject excavatorbody;
	public GameObject joystick;
    public GameObject sandpar;
	public 	Sprite joyForward;
	public 	Sprite joyReverse;

    public GameObject fillAgainTextMesh;
    Vector3 fillAgainTextMeshPos;
   
     public int howManyTimesPick;
    int Counter;
    bool dumped;
    bool isJoyStickPressed;

    /// <summary>
    /// Picks needed before the dumper takes over, indexed by Application.loadedLevel.
    /// </summary>
    int[] picksPerLevel = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
	// Use this for initialization
	void Start () {
        if(sandpar)
        sandpar.SetActive(false);
        howManyTimesPick = picksPerLevel[Application.loadedLevel];
        fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;
		yamount = 0;
		isjoystickup = true;
        dumped = false;
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		// Swing out: yamount grows 0.005 per frame and is the rotation applied each frame, so the
		// body speeds up. Past 0.69 the swing ends, status clears and the sand appears in the
		// dumper.
		if(status&&yamount<=0.7){
            excavatorinsand.SetActive(true);
           
            yamount=yamount+0.005f;

            if (yamount > 0.69)
            {
                // From the second pick on, the dumper's sand grows 0.5 on y, once per cycle
                // because dumped blocks a repeat.
                if (Counter>1 && !dumped)
                {
                    sandindumper.transform.localScale = new Vector3(sandindumper.transform.localScale.x, sandindumper.transform.localScale.y + 0.5f, sandindumper.transform.localScale.z);


                    dumped = true;
                
                }

                Debug.Log(yamount);
                status = false;

                excavatorinsand.SetActive(false);
                sandindumper.SetActive(true);
            }
            excavatorbody.transform.Rotate(0, yamount, 0);
		}
	// Swing back: each frame rotates the other way by the shrinking yamount until yamount drops
	// below zero.
	if(!status&&yamount>=0){
			yamount=yamount-0.005f;
		excavatorbody.transform.Rotate(0, -yamount, 0 );
		}

        ray = hcamera.ScreenPointToRay(Input.mousePosition);

		if (Physics.Raycast (ray, out hit)  && Input.GetMouseButtonDown (0) && hit.collider.gameObject == joystick && !isJoyStickPressed) {

            fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
            fillAgainTextMesh.SetActive(false);

            Debug.Log("new " + hit.collider.gameObject.name);
			status = !status;

            hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
            isjoystickup = !isjoystickup;

            // Blocks further taps until SwitchVehicle clears it after the animation ends.
            isJoyStickPressed = true;
            animation.Play("Take 001");

            Counter++;


            StartCoroutine("SwitchVehicle", animation["Take 001"].length);



        }
	
	}

    IEnumerator SwitchVehicle(float t)
    {
        yield return new WaitForSeconds(t);
        isJoyStickPressed = false;
        joystick.GetComponent<SpriteRenderer>().sprite = joyForward;

        // With howManyTimesPick at 1, the first pick switches vehicles. Otherwise the fill-again
        // text shows and dumped is cleared, so the next cycle can add sand.
        if (Counter == howManyTimesPick)
        {
            dumperArrow.SetActive(true);
            joystick.SetActive(false);
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
            GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
            Debug.Log("Car Change");
            dumped = true;
        }
        else
        {
            fillAgainTextMesh.SetActive(true);
            dumped = false;

        }
    }
	
}
