/*
 * First parking stage: entering the trigger named truckparking snaps the truck and its back
 * section to parked markers and makes both rigidbodies kinematic. It also disables steering and
 * driving on the objects tagged truck and truck_back and hides every control. The delay coroutine
 * then shows alert3 for about five seconds in scenes 4 and 5, and afterwards the fuel and health
 * buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets;

public class truck_detection : MonoBehaviour
{
	public GameObject parking;
	public GameObject parking_ref;
	private bool parked;
	
	public GameObject[] controls;
	public GameObject back_truck;
	
	public GameObject crane;
	public GameObject alert3;
	public GameObject parking_crane;
	public GameObject container;
	public GameObject container2_false;
	public Transform truck_obj;
	public Transform truck_obj2;
	public GameObject floor_cont;
	public GameObject floor_cont2;
	public Transform crane_rumtime;
	
	public Transform final_parking_obj;
	public GameObject final_craneParking;
	public Transform floor_obj;
	public GameObject floor_obj2;
	public GameObject truck_cont;
    public GameObject truck_cont2;
	public GameObject level_end;
	public GameObject crane_arrow;
	public GameObject change_position;
	
	public GameObject backTruck_ref;
	
	public GameObject front_truck_parked;
	public GameObject back_truck_parked;
	
	/// <summary>
	/// truck_detection2 on the same GameObject also switches this button on, outside scenes 6 and
	/// 7.
	/// </summary>
	public GameObject fuel_btn;
	public GameObject health;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnTriggerEnter(Collider col)
	{
		// parked guards against a second run; the trigger object is also deactivated.
		if (col.collider.name == "truckparking" && parked == false) {
			
			Debug.Log ("truck parking1");
			col.collider.gameObject.SetActive (false);
			
			transform.rigidbody.isKinematic = true;
			
			transform.position = front_truck_parked.transform.position;
			transform.rotation = front_truck_parked.transform.rotation;
			
			back_truck.transform.position = back_truck_parked.transform.position;
			back_truck.transform.rotation = back_truck_parked.transform.rotation;
			
			back_truck.GetComponent<Rigidbody> ().isKinematic = true;
			
			GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=false;
			GameObject.FindWithTag("truck").GetComponent<CarController>().enabled=false;
			// The back section's CarController is found through the truck_back tag, not through
			// the back_truck field.
			GameObject.FindWithTag("truck_back").GetComponent<CarController>().enabled=false;
			
			// Every entry is hidden; a null entry would throw and skip the remaining steps,
			// including the coroutine and setting parked.
			for(int a = 0; a <= controls.Length - 1; a++){
				controls[a].SetActive(false);
			}
			
			StartCoroutine("delay");
			parked = true;
			
			
			
		}
		
	}
	IEnumerator delay()
	{
		// alert3 is shown only in scenes 4 and 5, and the same test after the 5.02 s wait hides
		// it, so other scenes never touch it.
		if(Application.loadedLevel==4 || Application.loadedLevel==5)
		alert3.SetActive (true);
		yield return new WaitForSeconds(5.02f);
		if (Application.loadedLevel == 4 || Application.loadedLevel == 5) {
			alert3.SetActive (false);
		}

		// Fuel and health are shown in every scene once the wait ends.
		fuel_btn.SetActive (true);
		health.SetActive (true);
	}
}
