/*
 * Runs the helicopter rescue: landing at two named trigger points, a ladder that extends, and a
 * civilian who climbs out. PlayerPrefs "truckNo" sets id, which picks the ladder length, the climb
 * flag and which rescue helicopter and arrow are used. Animation2 starts the ladder in Update; at
 * full length a Mission coroutine enables the civilian and sets the flag that raises them each
 * frame. Touching the ground fails the level after 2.7 seconds, and reaching Parkingref2 leads to
 * the success dialog.
 */
using UnityEngine;
using System.Collections;

public class Detection3 : MonoBehaviour {

	public AudioClip failSound1;
	public AudioSource horn_sound;
	private Camera cam;
	public GameObject joyStick;
	public GameObject arrow;
	public Hellicopter_Rotation rotate;
	public GameObject Parking_Ref;
	public GameObject rotation_Front;
	public GameObject rotation_Back;
	public GameObject destination;
	public GameObject[] totallife;
	public int lifeCount = 0;
	public GameObject reference2;
	public GameObject destination2;
	public GameObject MESSAGE3;
	public GameObject horn,laddder,civilian,user_btn;
	public GameObject[] helli_copters;
	public float speed = 0f;
	public stop_aniamtion civilain;
	public GameObject[] arrows ;
	public GameObject ladder_test,heli_copter_test;
	public float speed2 = 0f;
	public bool c = false, d = false,one = false,two = false;
	private int id = 0;

	void  Start(){

		cam = GameObject.FindWithTag("MainCamera").camera;
		// GetInt returns 0 when the key is missing, so the id 0 path is the default.
		id = PlayerPrefs.GetInt ("truckNo");
	}
	
	void  Update (){

	
	
		if (c == true) {
			// The step grows by 0.001 each frame, so the scale rises faster over time: after 3
			// frames it has gained 0.001 + 0.002 + 0.003 = 0.006. The rate depends on frame rate,
			// not on time.
			speed+=0.001F;
			laddder.transform.localScale =new Vector3(laddder.transform.localScale.x+speed,
			                                          laddder.transform.localScale.y,
			                                          laddder.transform.localScale.z);

			if(id == 0){
			// The stop test adds the current step to the scale that was just updated, so it ends
			// one step ahead; each id has its own length.
			if(laddder.transform.localScale.x+speed >= 293.43f){
				c = false;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("truckFront");
				StartCoroutine("Mission");
			}
			}
			if(id == 1){
				if(laddder.transform.localScale.x+speed >= 30.0f){
					c = false;
					GameObject.FindWithTag("MainCamera").SendMessageUpwards("truckFront");
					StartCoroutine("Mission1");
				}
			}
			if(id == 2){
				if(laddder.transform.localScale.x+speed >= 300.43f){
					c = false;
					GameObject.FindWithTag("MainCamera").SendMessageUpwards("truckFront");
					StartCoroutine("Mission2");
				}
			}
		
			}
		// speed2 is shared by all three climb branches and only grows, so the civilian speeds up
		// for as long as a flag stays true.
		if (d == true) {
			speed2 = speed2 + 0.0001f;
			civilian.transform.position = new Vector3 (civilian.transform.position.x, civilian.transform.position.y + speed2, civilian.transform.position.z);
		}
		if (id == 1 && one == true) {
			speed2 = speed2 + 0.0001f;
			civilian.transform.position = new Vector3 (civilian.transform.position.x, civilian.transform.position.y + speed2, civilian.transform.position.z);
		}
		if (id == 2 && two == true) {
			speed2 = speed2 + 0.0001f;
			civilian.transform.position = new Vector3 (civilian.transform.position.x, civilian.transform.position.y + speed2, civilian.transform.position.z);
		}
				}
	
	public void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "ground")
		{
			Debug.Log ("Hellicopter Hit");

			audio.PlayOneShot(failSound1);
			// Stopping delay5 by name before restarting it makes repeated ground hits restart the
			// 2.7-second countdown rather than stack failures.
			StopCoroutine("delay5");
			StartCoroutine("delay5");
		}
	}

	public void  OnTriggerEnter (Collider col){

		if (col.collider.name == "Parkingref") {
						Debug.Log ("HelliCopter dESTINATION");
						transform.position = heli_copter_test.transform.position;
						transform.rotation = heli_copter_test.transform.rotation;
						// The helicopter is frozen at heli_copter_test and the ladder is placed at
						// ladder_test, so it is in position before delay3 shows it.
						transform.rigidbody.isKinematic = true;
						joyStick.SetActive (false);
						if (Application.loadedLevel == 5 || Application.loadedLevel == 6) {
								arrow.SetActive (false);
						}
						destination.SetActive (false);
						laddder.transform.position = ladder_test.transform.position;
						laddder.transform.rotation = ladder_test.transform.rotation;
						StartCoroutine ("delay3");
				}

		if(col.gameObject.name == "Parkingref2")
		{
			Debug.Log ("destination2");
			transform.position=new Vector3(reference2.transform.position.x, transform.position.y,
			                               reference2.transform.position.z);
			transform.rotation=reference2.transform.rotation;
			col.gameObject.SetActive(false);
			transform.rigidbody.isKinematic=true;
			joyStick.SetActive (false);
			destination2.SetActive(false);

			// id selects which helicopter pair in civilain stops its rotors and which arrows entry
			// is hidden, so arrows needs three entries on levels 5 and 6.
			if(id == 0){
				civilain.front_helli1.GetComponent<Hellicopter_Rotation>().enabled = false;
				civilain.back_helli1.GetComponent<helliCopter_Rotation2>().enabled = false;
				if(Application.loadedLevel == 5 || Application.loadedLevel == 6){
					arrows[0].SetActive(false);
				}

			}
			if(id == 1){
				civilain.front_helli2.GetComponent<Hellicopter_Rotation>().enabled = false;
				civilain.back_helli2.GetComponent<helliCopter_Rotation2>().enabled = false;
				if(Application.loadedLevel == 5 || Application.loadedLevel == 6){
					arrows[1].SetActive(false);
				}
				
			}
			if(id == 2){
				civilain.front_helli3.GetComponent<Hellicopter_Rotation>().enabled = false;
				civilain.back_helli3.GetComponent<helliCopter_Rotation2>().enabled = false;
				if(Application.loadedLevel == 5 || Application.loadedLevel == 6){
					arrows[2].SetActive(false);
				}
				
			}
			StartCoroutine("ANIMATION");
		}
	}
						


	IEnumerator Mission1()
	{
		yield return new WaitForSeconds(2);
		civilian.GetComponent<Animation>().enabled =true;
		one = true;
	}
	IEnumerator Mission2()
	{
		yield return new WaitForSeconds(2);
		civilian.GetComponent<Animation>().enabled =true;
		two = true;
	}
	IEnumerator delay3(){
		// Levels 5 to 7 show MESSAGE3 for four seconds and then the horn button, and the ladder
		// appears later through end_tween. Other levels retarget the camera and show the ladder
		// and user button straight away.
		if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7) {
						MESSAGE3.SetActive (true);
				}
		yield return new WaitForSeconds (4);
		if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7) {
						MESSAGE3.SetActive (false);
				}
		if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7) {
						horn.SetActive (true);

				}
		if (Application.loadedLevel != 5 && Application.loadedLevel != 6 && Application.loadedLevel != 7) {
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetLastTarget");
						laddder.SetActive(true);
						user_btn.SetActive(true);
				}

	}

	/// <summary>
	/// Swaps the camera's audio for the horn, turns the camera toward the truck front and starts
	/// the civilian's tween; on level 7 the walk animation is also played.
	/// </summary>
	public void OnPress(){

		horn_sound.enabled = true;
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = false;
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("truckFront");
		civilian.GetComponent<TweenPosition> ().enabled = true;
		if (Application.loadedLevel == 7) {
						civilian.GetComponent<Animation> ().enabled = true;
						civilain.GetComponent<Animation> ().Play ("walk");
				}

		}

	/// <summary>
	/// Undoes OnPress's audio swap and then shows the ladder and user button as delay3 does on
	/// other levels; on level 7 it switches walk to walking up.
	/// </summary>
	public void end_tween(){
		horn.SetActive (false);
		horn_sound.enabled = false;
		if (Application.loadedLevel == 7) {
						civilian.GetComponent<Animation> ().enabled = false;
						civilain.GetComponent<Animation> ().Stop ("walk");
						civilain.GetComponent<Animation> ().Play ("walking up");
						
				}
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetLastTarget");
		laddder.SetActive(true);
		user_btn.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
		}


	IEnumerator Mission()
	{
		yield return new WaitForSeconds(2);
		civilian.GetComponent<Animation>().enabled =true;
		d = true;
	}

   /// <summary>
   /// Shows the earning object at once and the success dialog 4.2 seconds later.
   /// </summary>
   IEnumerator ANIMATION(){
		civilain.earning.SetActive(true);
		yield return new WaitForSeconds(4.2f);
		cam.GetComponent<GameDialogs>().Dia_Success();
	}
	IEnumerator delay5()
	{
		yield return new WaitForSeconds(2.7f);
		cam.GetComponent<GameDialogs>().Dia_Failed();
		GetComponent<Rigidbody>().isKinematic = true;
		joyStick.SetActive (false);
		rotation_Front.GetComponent<Hellicopter_Rotation>().enabled = false;
		rotation_Back.GetComponent<helliCopter_Rotation2>().enabled = false;

	}


	IEnumerator success(){
		yield return new WaitForSeconds(4.2f);
		cam.GetComponent<GameDialogs>().Dia_Success();
	}
	/// <summary>
	/// Public entry that starts the ladder extension; Update turns it off again when the length for
	/// the current id is reached.
	/// </summary>
	public void Animation2(){
		c = true;
	}
		}
