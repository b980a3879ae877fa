/*
 * Handles a vehicle's crash sound and its parking-zone triggers in a staged parking level.
 * Entering a trigger collider named Parking0, Parking1, Parking2 or Parking3 makes the body
 * kinematic and snaps the car onto the matching reference object. It then shows marker objects and
 * starts a coroutine. The coroutine freezes CarController and Rotation and, after a wait, messages
 * the main camera and calls its VehicleController, or for Parking3 opens the success dialog.
 * Collisions with anything other than ground or parkref play the crash clip once per contact.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Detection4 : MonoBehaviour {

	RaycastHit hit;
	public  GameObject parking0;
	public  GameObject parkingRef0;
	public  GameObject parking1;
	public  GameObject parkingRef1;
	public  GameObject parking;
	public  GameObject parkingRef;
	public  GameObject greenparking;
	public  GameObject greenparkingRef;
	public  GameObject rod1;
	public  GameObject rod2;

	/// <summary>
	/// Guards for Parking2, Parking1 and Parking0 respectively; each is set on first entry so that
	/// zone's snap and coroutine run only once.
	/// </summary>
	bool parked;
	bool parked1;
	bool parked0;
	Camera cam;

	/// <summary>
	/// Only printed in the crash log message.
	/// </summary>
	private int life=150;
	private AudioClip crash;
	public int lifeCount;
	/// <summary>
	/// Set on a sounding collision and cleared on the next exit from a non-ground collider, so
	/// overlapping contacts produce one crash sound instead of one per collider.
	/// </summary>
	private bool isCollided;
	// Use this for initialization
	void Start () {

		// Kept so Delaygreen can reach the GameDialogs component on the main camera.
		cam=GameObject.FindWithTag("MainCamera").camera;
		crash= Resources.Load<AudioClip>("collides");
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Started by name after Parking2: stops driving and steering, waits t seconds, then sends
	/// ChangeTarget up the main camera's hierarchy and calls ChangeCar on its VehicleController.
	/// </summary>
	IEnumerator Delay(float t)
	{
		GetComponent<CarController>().Pause(true);
		GetComponent <Rotation>().enabled=false;
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards ("ChangeTarget");
		GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();

	}

	/// <summary>
	/// Started after Parking0; same freeze and wait, followed by ChangeTarget0 and finalCar.
	/// </summary>
	IEnumerator Delay0(float t)
	{
		GetComponent<CarController>().Pause(true);
		GetComponent <Rotation>().enabled=false;
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards ("ChangeTarget0");
		GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().finalCar();
		
	}
	
	/// <summary>
	/// Started after Parking1; swaps rod1 for rod2 before sending ChangeTarget1 and calling
	/// SecondCar.
	/// </summary>
	IEnumerator Delay1(float t)
	{
		GetComponent<CarController>().Pause(true);
		GetComponent <Rotation>().enabled=false;
		yield return new WaitForSeconds(t);
		rod1.SetActive(false);
		rod2.SetActive(true);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards ("ChangeTarget1");
		GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().SecondCar();
		
	}
	
	
	/// <summary>
	/// Marks the game paused before the wait, so TimeController already sees the pause during the
	/// three seconds before the success dialog appears.
	/// </summary>
	IEnumerator Delaygreen(float t)
	{
		GetComponent<CarController>().Pause(true);
		GetComponent <Rotation>().enabled=false;
		TimeController.isGamePaused=true;
		yield return new WaitForSeconds(t);
		cam.GetComponent<GameDialogs>().Dia_Success();
		GetComponent<CarController>().Pause(true);
		GetComponent <Rotation>().enabled=false;
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag!="ground" && col.collider.tag!="parkref"  && !isCollided )
		{
			audio.PlayOneShot(crash);
			Debug.Log("Bus Takra with Cone "+life);
			isCollided=true;
		}
	}

	void OnCollisionExit(Collision col)
	{
		// Only ground is excluded here, so leaving a parkref contact also clears the flag.
		if(col.collider.tag!="ground")
		{
			isCollided=false;
		}
	}

	void OnTriggerEnter( Collider col ){

		Debug.Log(col.collider.name);

		if(col.collider.name=="Parking0"&& !parked0)
		{

			// Kinematic stops physics from moving the car once placed; the car keeps its own Y, so
			// only X, Z and heading are copied from the reference.
			rigidbody.isKinematic=true;
			transform.position=new Vector3(parkingRef0.transform.position.x,transform.position.y,parkingRef0.transform.position.z);
			transform.rotation = parkingRef0.transform.rotation; 
			parked0=true;
			parking0.SetActive(true);
			parking1.SetActive(true);
			// The 3 is the wait in seconds before the camera call.
			StartCoroutine ("Delay0", 3);
		}

		if (col.collider.name == "Parking1" && !parked1) {
						rigidbody.isKinematic = true;
						transform.position=new Vector3(parkingRef1.transform.position.x,transform.position.y,parkingRef1.transform.position.z);
						transform.rotation = parkingRef1.transform.rotation; 
						parked1 = true;
						parking1.SetActive(true);
						parking.SetActive(true);
						StartCoroutine ("Delay1", 3);
				}

		if (col.collider.name == "Parking2"&& !parked ) {

			rigidbody.isKinematic = true;
			transform.position=new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
			transform.rotation = parkingRef.transform.rotation; 
			parked = true;
			parking.SetActive(true);
			greenparking.SetActive(true);
			
			StartCoroutine ("Delay",3);
		}

		// This zone has no once-only check, so each entry snaps the car again and starts another
		// Delaygreen.
		if (col.collider.name == "Parking3" ) {
			
			rigidbody.isKinematic = true;
			transform.position=new Vector3(greenparkingRef.transform.position.x,transform.position.y,greenparkingRef.transform.position.z);
			transform.rotation = greenparkingRef.transform.rotation; 
			parked = true;
			greenparking.SetActive(true);
			
			StartCoroutine ("Delaygreen",3);
		}




	}

}
