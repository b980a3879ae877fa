/*
 * Second parking stage: entering the trigger named truckparking2 snaps the truck and its back
 * section to their markers, freezes them, disables driving and hides the controls. Then delay
 * shows UI that depends on the scene. The public p flag is read but not set here, so repeats from
 * that collider stop only because its object is deactivated.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets;


public class truck_detection2 : MonoBehaviour
{
	public GameObject truck_parking;
	public Transform truck_par_obj;
	public bool p;
	public GameObject position;
	public GameObject[] controls;
	public GameObject crane_arrow;
	public GameObject crane;
	public GameObject crane_parkingfirst;
	public bool check11;
	public bool check12;
	public GameObject back_truck;
	
	public GameObject front_truck_parked;
	public GameObject back_truck_parked;
	public GameObject front_truck_park2;
	public GameObject back_truck_park2;
	
	public GameObject health2;
	public GameObject fuel_btn2;
	
	public GameObject pos2;
	private bool cc;

	public GameObject sale2;
	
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
		if (col.collider.name == "truckparking2" && p == false) {
			
			Debug.Log ("truck parking1");
			
			col.collider.gameObject.SetActive (false);
			transform.rigidbody.isKinematic = true;
			
			transform.position = front_truck_parked.transform.position;
			transform.rotation = front_truck_parked.transform.rotation;
			
			back_truck.transform.position = back_truck_parked.transform.position;
			back_truck.transform.rotation = back_truck_parked.transform.rotation;
			
			back_truck.GetComponent<Rigidbody> ().isKinematic = true;
			back_truck.GetComponent<CarController>().enabled=false;
			
			// check11 is public, so other scripts can see that it was cleared on parking.
			check11 = false;
			
			GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=false;
			GameObject.FindWithTag("truck").GetComponent<CarController>().enabled=false;
			for(int a = 0; a <= controls.Length - 1; a++){
				controls[a].SetActive(false);
			}

            StartCoroutine("delay");
			
		}
	}
	
	IEnumerator delay()
	{
		// By scene: 5 shows sale2 for 3 s and then the first stage's fuel button; 6 and 7 show
		// sale2, then health2 and fuel_btn2; any other scene only shows truck_detection's fuel
		// button after 3 s.
		if(Application.loadedLevel==5 || Application.loadedLevel==6 ||Application.loadedLevel==7){
			sale2.SetActive (true);
		}
		yield return new WaitForSeconds(3);
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7) {
			health2.SetActive (true);
			fuel_btn2.SetActive (true);
		}

		if(Application.loadedLevel==5 || Application.loadedLevel==6 ||Application.loadedLevel==7){
			sale2.SetActive(false);
		}

		if (Application.loadedLevel != 6 && Application.loadedLevel != 7) {
			// This needs a truck_detection component on the same GameObject; without one
			// GetComponent returns null and this line throws.
			GetComponent<truck_detection>().fuel_btn.SetActive(true);

		}
		
	}
}
