/*
 * Detects the truck reaching a parking spot, traffic crossings and a fuel stop, and freezes it
 * while each scripted event plays. Update casts a ray down for the first parking spot, and
 * OnTriggerEnter reacts to named triggers, some only in certain level indices. Each event has its
 * own bool so it runs once. A coroutine started by name then waits a fixed time, restores controls
 * and physics, clears TimeController.isGamePaused and, at crossings, lights green signals that a
 * later coroutine hides.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Detection : MonoBehaviour {

	private RaycastHit hit;
	public GameObject back;
	public GameObject ApplyBrakes;
	public GameObject traffic1;
	public GameObject traffic2;
	public GameObject GuiObjects;
	public GameObject traffic3;
	public GameObject traffic4;
	public GameObject parking;
	public GameObject parkingRef;
	private bool parked;
	private bool parked1;
	public GameObject[] signal;
	public GameObject green_signal;
	public GameObject[] green_signal2;
	public GameObject[] new_green2;
	public GameObject TRAFFIC6;
	public GameObject TRAFFIC7;
	public GameObject station_parking;
	public GameObject ref_parking_station;
	public GameObject front_park1;
	public GameObject back_park1;
	private bool park3,park2,park41,park6;
	private Camera cam;bool stationParked;
	public GameObject[] new_signals;
	public GameObject alert;
	public GameObject fuel_btn;
	public GameObject health1,arrow_truck;

	void  Start(){

		// The camera is found once by tag, so an object tagged MainCamera must exist when Start
		// runs; Delay later takes GameDialogs from it.
		cam =  GameObject.FindWithTag ("MainCamera").camera;

	}

	void  Update (){

		// TransformDirection turns local up into world space, so the 20-unit ray follows the
		// truck's own down direction even when it tilts.
		Vector3 up = transform.TransformDirection (Vector3.up);

		if (Physics.Raycast (transform.position, -up, out hit, 20)) {

			Debug.Log (hit.collider.name);

			if(hit.collider.name =="Parking1" && !parked)
			{

				rigidbody.isKinematic = true;
				// Only x and z come from parkingRef, so the truck keeps its current height; the
				// rotation is copied whole.
				transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
				transform.rotation = parkingRef.transform.rotation;
				parked = true;
				parking.SetActive(true);
				// Coroutines here are started by string name, so the method name must match
				// exactly; the second argument is the wait in seconds.
				StartCoroutine("Delay",2);

			}}	

		}

	/// <summary>
	/// Stops the car through CarController and Rotation, sets the shared pause flag and opens the
	/// success dialog after t seconds; nothing here resumes play.
	/// </summary>
	IEnumerator Delay ( float t  ) {

		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled = false;
		TimeController.isGamePaused = true;
		yield return new WaitForSeconds(t);
		cam.GetComponent<GameDialogs>().Dia_Success();

	}

	public void OnTriggerEnter(Collider col){
		Debug.Log (col.collider.name);
		// First crossing: starts both cross-traffic tweens, swaps the driving GUI for the brake
		// prompt, freezes the truck and lights red signals. DelayforTraffic undoes this eight
		// seconds later.
		if(col.collider.name =="DelayforTraffic" && !parked1)
		{
			parked1 = true;
			traffic1.GetComponent<TweenPosition>().enabled = true;
			traffic2.GetComponent<TweenPosition>().enabled = true;
			GuiObjects.SetActive(false);
			ApplyBrakes.SetActive(true);
			rigidbody.isKinematic = true;
			// Indices 0 and 1 belong to this crossing and 2 and 3 to the second, so signal needs
			// at least four entries once the second crossing is reached.
			for(int i=0;i<=1;i++)
			{
				signal[i].SetActive(true);
			}
			TimeController.isGamePaused = true;
			StartCoroutine("DelayforTraffic",8);

		}

		if (Application.loadedLevel==4 || Application.loadedLevel == 6) {
						if (col.collider.name == "Stationparking" && !stationParked) {
								Debug.Log ("Staion Parking");
								rigidbody.isKinematic = true;
								// Unlike Parking1, the full position and rotation are copied, and
								// the trailer object back is snapped separately to back_park1.
								transform.position = front_park1.transform.position;
								transform.rotation = front_park1.transform.rotation;
								back.transform.position = back_park1.transform.position;
								back.transform.rotation = back_park1.transform.rotation;
								station_parking.SetActive (false);
								if (Application.loadedLevel == 4 || Application.loadedLevel == 6) {
										// Depends on hierarchy order: whatever child sits at index
										// 5 of the truck-tagged object is hidden.
										GameObject.FindWithTag ("truck").transform.GetChild (5).gameObject.SetActive (false);
								}
								fuel_btn.SetActive (true);
								GuiObjects.SetActive (false);
								GameObject.FindWithTag ("truck").GetComponent<Rotation> ().enabled = false;
								GameObject.FindWithTag ("truck_back").GetComponent<Rigidbody> ().isKinematic = true;
								// stationParked is never reset here, so station parking happens
								// once per scene load.
								stationParked = true;
						}
				}

				// Second crossing, not limited by level, with the same steps using traffic3,
				// traffic4 and signals 2 and 3.
				if (col.collider.name == "DelayforTraffic2" && !park2) {
			traffic3.GetComponent<TweenPosition>().enabled = true;
			traffic4.GetComponent<TweenPosition>().enabled = true;
			GuiObjects.SetActive(false);
			ApplyBrakes.SetActive(true);
			rigidbody.isKinematic = true;
			for(int i=2;i<=3;i++)
			{
				signal[i].SetActive(true);
			}
			TimeController.isGamePaused = true;
			park2 = true;
			StartCoroutine("DelayforTraffic2",8);
				
				}


				if (Application.loadedLevel == 3 || Application.loadedLevel == 4) {
						if (col.collider.name == "DelayforTraffic3" && !park3) {
								col.collider.gameObject.SetActive (false);
								TRAFFIC6.GetComponent<TweenPosition> ().enabled = true;
								TRAFFIC7.GetComponent<TweenPosition> ().enabled = true;
								GuiObjects.SetActive (false);
								ApplyBrakes.SetActive (true);
								rigidbody.isKinematic = true;
								for (int i=0; i<=new_signals.Length-1; i++) {
										new_signals [i].SetActive (true);
								}
								TimeController.isGamePaused = true;
								park3 = true;
								StartCoroutine ("DelayforTraffic3", 8);
						}
				}

				if (Application.loadedLevel == 4 || Application.loadedLevel == 6) {
						// Fuel stop: freezes the truck, shows alert and activates station_parking,
						// which the Stationparking branch hides again once the truck parks.
						if (col.collider.name == "petrol_signal" && !park41) {
								Debug.Log ("petrol_signal");
								col.collider.gameObject.SetActive (false);
								transform.rigidbody.isKinematic = true;
								GameObject.FindWithTag ("truck").GetComponent<Rotation> ().enabled = false;
								GuiObjects.SetActive (false);
				
								park41 = true;
								alert.SetActive (true);
								station_parking.SetActive (true);
								TimeController.isGamePaused = true;
								StartCoroutine ("delay6");
						}
				}
		}


		/// <summary>
		/// Fixed six-second wait that undoes the fuel-stop freeze, shows health1 and calls
		/// back_station on arrow_truck's TargetPod.
		/// </summary>
		IEnumerator delay6(){

		yield return new WaitForSeconds (6);
		alert.SetActive (false);
				health1.SetActive(true);
				transform.rigidbody.isKinematic = false;
				GameObject.FindWithTag ("truck").GetComponent<Rotation> ().enabled = true;
				GuiObjects.SetActive (true);
				arrow_truck.GetComponent<TargetPod>().back_station();
			TimeController.isGamePaused = false;

}


	/// <summary>
	/// Same steps as DelayforTraffic, but for signals 2 and 3 and the green_signal2 array.
	/// </summary>
	IEnumerator DelayforTraffic2 ( float t  ) {

		yield return new WaitForSeconds(t);
		GuiObjects.SetActive(true);
		ApplyBrakes.SetActive(false);
		rigidbody.isKinematic = false;
		for(int i = 2;i<=3;i++)
		{
			signal[i].SetActive(false);
		}
		for(int i=0;i<=green_signal2.Length-1;i++)
		{
			green_signal2[i].SetActive(true);
		}
		// Green lights stay on for 5 seconds, then stop1 turns them off.
		StartCoroutine("stop1");
		TimeController.isGamePaused = false;
		
	}
	IEnumerator DelayforTraffic3 ( float t  ) {
		
		yield return new WaitForSeconds(t);
		GuiObjects.SetActive(true);
		ApplyBrakes.SetActive(false);
		rigidbody.isKinematic = false;
		for(int i=0;i<=new_signals.Length-1;i++)
		{
			new_signals[i].SetActive(false);
		}
		for(int i = 0;i<=new_green2.Length-1;i++)
		{
			new_green2[i].SetActive(true);
		}
		// stop2 also removes TRAFFIC6/7, so that cross traffic disappears 5 seconds after the
		// light turns green.
		StartCoroutine("stop2");
		TimeController.isGamePaused = false;
		
	}
	/// <summary>
	/// Gives back controls and physics, turns red signals 0 and 1 off and green_signal on; stop
	/// hides it five seconds later.
	/// </summary>
	IEnumerator DelayforTraffic ( float t  ) {

		yield return new WaitForSeconds(t);
		GuiObjects.SetActive(true);
		ApplyBrakes.SetActive(false);
		rigidbody.isKinematic = false;
		for(int i = 0;i<=1;i++)
		{
			signal[i].SetActive(false);
		}
		green_signal.SetActive(true);
		StartCoroutine("stop");
		TimeController.isGamePaused = false;

	}
	public void  stopTraffic2 (){

		traffic2.SetActive(false);


	}
	public void  stopTraffic1 (){
		
		traffic1.SetActive(false);
		
		
	}

	IEnumerator stop(){
		yield return new WaitForSeconds (5);
		green_signal.SetActive (false);
		}
	
	IEnumerator stop1(){
		yield return new WaitForSeconds (5);
		for(int i=0;i<=green_signal2.Length-1;i++)
		{
			green_signal2[i].SetActive(false);
		}
	}
	IEnumerator stop2(){
		yield return new WaitForSeconds (5);
		for(int i = 0;i<=new_green2.Length-1;i++)
		{
			new_green2[i].SetActive(false);
		}
		TRAFFIC6.SetActive(false);
		TRAFFIC7.SetActive(false);
	}
	
}
