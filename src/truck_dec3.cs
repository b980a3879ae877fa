/*
 * Parks the truck at the third spot: entering the trigger named truckparking3 snaps the front and
 * back sections to their parked markers, makes them kinematic, turns off the driving scripts and
 * hides the controls. It then shows the sale panel for five seconds before showing the second fuel
 * button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets;




public class truck_dec3 : MonoBehaviour {


	
	private bool parked;
	public GameObject back_truck;
	
	public GameObject front_truck_parked;
	public GameObject back_truck_parked;
	
	public GameObject[] controls;
	
	public GameObject fuel_btn2;

	public GameObject sale;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The trigger object is deactivated when it fires, and parked is set after the coroutine
	/// starts, so this block runs at most once.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
		// parked makes this run only once; the trigger object is also deactivated so it cannot fire
		// again.
		if (col.collider.name == "truckparking3" && parked == false) {
			
			Debug.Log ("truck parking3");
			col.collider.gameObject.SetActive (false);
			
			// Kinematic bodies ignore forces, so the snapped poses hold instead of being pushed by
			// physics.
			transform.rigidbody.isKinematic = true;
			
			transform.position = front_truck_parked.transform.position;
			transform.rotation = front_truck_parked.transform.rotation;
			
			back_truck.transform.position = back_truck_parked.transform.position;
			back_truck.transform.rotation = back_truck_parked.transform.rotation;
			
			back_truck.GetComponent<Rigidbody> ().isKinematic = true;
			back_truck.GetComponent<CarController>().enabled=false;
			
			// These components are fetched from whichever object carries the truck tag, which need
			// not be this one.
			GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=false;
			GameObject.FindWithTag("truck").GetComponent<CarController>().enabled=false;

			for(int a = 0; a <= controls.Length - 1; a++){
            controls[a].SetActive(false);
			}

			
			StartCoroutine("delay");
			parked = true;



			
		}
		
	}
	IEnumerator delay()
	{
		sale.SetActive (true);

		yield return new WaitForSeconds(5);
		sale.SetActive (false);
		fuel_btn2.SetActive (true);
	}
}
