/*
 * Runs a crane sequence from two clickable scene objects: one click lifts the next wall piece, the
 * other sets the next piece down, and each then returns driving control after a short wait.
 * pickIndex and dropIndex start at -1 and are raised before each coroutine starts, so they index
 * Wallhide and WallShow from 0. After a drop, the scene index and the drop count decide what
 * follows. Either the level ends with a success dialog, or play is frozen and, through delay,
 * handed five seconds later to the objects tagged truck and truck_back.
 */
using UnityEngine;
using System.Collections;

public class CraneButton : MonoBehaviour {
public	Camera cam;
	RaycastHit hit;
	Ray ray;
	public GameObject craneanimator;
	public GameObject craneunanimator;
	public GameObject Crane;
	public GameObject HookWall;
	public GameObject CraneArrow;
	public GameObject Cranemainparking;

	public GameObject[] Wallhide;
	public GameObject[] WallShow;
	public	GameObject Gameplay;
	public GameObject craneparking;
	public int levelSelected;
	public GameObject[] controls;
	SmoothFollow smoothFollowScript;
	int pickIndex;
	int dropIndex;

	// Use this for initialization
	void Start () {
		// Starting at -1 means the first click raises the index to 0, the first element of
		// Wallhide or WallShow.
		pickIndex=-1;
		dropIndex=-1;
		levelSelected= PlayerPrefs.GetInt ("LevelNo");
		smoothFollowScript = GetComponent<SmoothFollow>();
	}
	
	// Update is called once per frame
	void Update () {
		// The ray is rebuilt every frame but cast only on the frame the left button goes down.
		ray = cam.ScreenPointToRay (Input.mousePosition);

		if(Input.GetMouseButtonDown(0))
		{

			if (Physics.Raycast (ray, out hit) && hit.collider.gameObject == craneanimator) {

				// Increment before starting Pick, which reads pickIndex after a 3 second wait; a
				// second pick before then would skip an element.
				pickIndex++;
				Crane.animation.Play ();
				craneanimator.SetActive (false);


				StartCoroutine ("Pick");

		} 

			// This casts again with the same ray and is tested on its own, so one click is checked
			// against both buttons in turn.
			if (Physics.Raycast (ray, out hit) && hit.collider.gameObject == craneunanimator ) {

				dropIndex++;


				// Plays the clip named "Drop", where a pick plays the crane's default clip.
				Crane.animation.Play ("Drop");
				craneunanimator.SetActive (false);
				StartCoroutine ("Drop");

			}
		}

	


	
	}

	IEnumerator Pick() {
		yield return new WaitForSeconds (3);
		Debug.Log (pickIndex);
		// pickIndex must stay below Wallhide.Length; each pick consumes one entry.
		Wallhide [pickIndex].SetActive (false);
		HookWall.SetActive (true);
		yield return new WaitForSeconds (2);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
			// Driving resumes: this object's rigidbody stops being kinematic and its CarController
			// and Rotation scripts are enabled. The same block follows each drop.
			this.transform.rigidbody.isKinematic = false;
			this.transform.GetComponent<CarController> ().enabled = true;
			this.transform.GetComponent<Rotation> ().enabled = true;
			Gameplay.SetActive (true);
			craneparking.SetActive (true);

			CraneArrow.SetActive (true);
			CraneArrow.GetComponent<TargetPod> ().BackTomain ();
	}

	/// <summary>
	/// Counterpart of Pick: after 1s shows WallShow[dropIndex], then after 2s gives driving back.
	/// dropIndex counts drops from 0, so dropIndex==2 is the third drop and dropIndex==3 the fourth.
	/// </summary>
	IEnumerator Drop() {
		Debug.Log ("init");
		yield return new WaitForSeconds (1);
		HookWall.SetActive (false);
		Debug.Log (dropIndex);
		// dropIndex must stay below WallShow.Length; the first drop shows element 0.
		WallShow [dropIndex].SetActive (true);


		yield return new WaitForSeconds (2);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
		this.transform.rigidbody.isKinematic = false;
		this.transform.GetComponent<CarController> ().enabled = true;
		this.transform.GetComponent<Rotation> ().enabled = true;
		Gameplay.SetActive (true);
		CraneArrow.SetActive (true);
		CraneArrow.GetComponent<TargetPod> ().backTOcrane_firstParking ();

		//Delay for level2 
		if (Application.loadedLevel == 2 && dropIndex==2){
			Debug.Log ("level");
			CraneArrow.GetComponent<TargetPod>().crne_parkingFirst.SetActive(false);
			this.transform.rigidbody.isKinematic =true;
			this.transform.GetComponent<CarController>().enabled = false;
			this.transform.GetComponent<Rotation>().enabled=false;
			CraneArrow.SetActive(false);
			Gameplay.SetActive(false);
			StartCoroutine("delay");

		}
		//end

		//success level 3
	
		if (Application.loadedLevel == 3 && dropIndex==2){
			Debug.Log ("level 2 end");

			CraneArrow.SetActive(false);
			this.transform.rigidbody.isKinematic =true;
			this.transform.GetComponent<CarController>().enabled = false;
			this.transform.GetComponent<Rotation>().enabled=false;
			Gameplay.SetActive(false);
			// After six seconds every entry in controls is hidden and the dialog is shown.
			// Time.timeScale is then set to 0, which pauses physics and any coroutine waiting on
			// WaitForSeconds.
			yield return new WaitForSeconds(6);
			int i =0;
			while(i<=controls.Length-1){
				controls[i].SetActive (false);
				i++;
			}
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			Time.timeScale=0;
			
			
		}
		//End
		//Success level 5
		if (Application.loadedLevel == 5 && dropIndex==3){
			Debug.Log ("level 2 end");
			
			CraneArrow.SetActive(false);
			this.transform.rigidbody.isKinematic =true;
			this.transform.GetComponent<CarController>().enabled = false;
			this.transform.GetComponent<Rotation>().enabled=false;
			Gameplay.SetActive(false);
			yield return new WaitForSeconds(6);
			int i =0;
			while(i<=controls.Length-1){
				controls[i].SetActive (false);
				i++;
			}
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			Time.timeScale=0;
			
			
		}

		// dELAY FOR CRANE4 START

		if (Application.loadedLevel == 4 && dropIndex==3){
			Debug.Log ("level4");
			CraneArrow.GetComponent<TargetPod>().crne_parkingFirst.SetActive(false);
			this.transform.rigidbody.isKinematic =true;
			this.transform.GetComponent<CarController>().enabled = false;
			this.transform.GetComponent<Rotation>().enabled=false;
			CraneArrow.SetActive(false);
			Gameplay.SetActive(false);
			StartCoroutine("delay");
			
		}
		// DELAY FOR CRANE 4 END
		/// dELAY FOR CRANE6 START
		if (Application.loadedLevel == 6 && dropIndex==2){
			Debug.Log ("level4");
			CraneArrow.GetComponent<TargetPod>().crne_parkingFirst.SetActive(false);
			this.transform.rigidbody.isKinematic =true;
			this.transform.GetComponent<CarController>().enabled = false;
			this.transform.GetComponent<Rotation>().enabled=false;
			CraneArrow.SetActive(false);
			Gameplay.SetActive(false);
			StartCoroutine("delay");
			
		}

		// dELAY FOR CRANE6 END

		// lEVEL 7 END

		if (Application.loadedLevel == 7 && dropIndex==2){
			Debug.Log ("level 2 end");
			
			CraneArrow.SetActive(false);
			this.transform.rigidbody.isKinematic =true;
			this.transform.GetComponent<CarController>().enabled = false;
			this.transform.GetComponent<Rotation>().enabled=false;
			Gameplay.SetActive(false);
			yield return new WaitForSeconds(6);
			int i =0;
			while(i<=controls.Length-1){
				controls[i].SetActive (false);
				i++;
			}
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			Time.timeScale=0;
			
			
		}

	}

	IEnumerator delay()
	{
		// Five seconds after a freezing drop, the camera gets ChangeTarget and the on-screen
		// controls come back.
		yield return new WaitForSeconds(5);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");

		if(Application.loadedLevel != 4)
		{
		int i =0;
		while(i<=controls.Length-1)
			{
				controls[i].SetActive(true);
				i++;
			}
		}
		// On scene 4 only controls[1] and controls[2] are shown, so the array needs at least three
		// entries; the loop repeats the same two calls.
		if(Application.loadedLevel == 4)
		{
			int i =0;
			while(i<=controls.Length-1)
			{
				controls[1].SetActive(true);
				controls[2].SetActive(true);
				i++;
			}
		}
		// Scene 6 also passes the != 4 test above, so its controls are switched on by both blocks.
		if(Application.loadedLevel == 6)
		{
			int i =0;
			while(i<=controls.Length-1)
			{
				controls[i].SetActive(true);
				i++;
			}
		}
		// FindWithTag returns an active object with the tag, or null if there is none, so objects
		// tagged truck and truck_back must be active here. Each gets physics and driving scripts
		// back.
		GameObject.FindWithTag("truck").GetComponent<Rigidbody>().isKinematic=false;
		GameObject.FindWithTag("truck_back").GetComponent<Rigidbody>().isKinematic=false;
		GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=true;
		GameObject.FindWithTag("truck").GetComponent<CarController>().enabled=true;
		GameObject.FindWithTag("truck_back").GetComponent<CarController>().enabled=true;
		
		// Of the scenes that start delay, 2 and 4 send the arrow back toward the truck parking,
		// and scene 6 does not.
		if (Application.loadedLevel == 2 || Application.loadedLevel == 4 || Application.loadedLevel == 5)
				{ 
			CraneArrow.GetComponent<TargetPod>().back_toTruckparking();
				}
	}

}
