/*
 * Ends a level when this object enters the trigger named end_level. It plays the idle clip, clears
 * a flag on the Detection3 for the selected vehicle, sends the camera to target5, hides the player
 * mesh and then runs Delay. The vehicle index comes from the truckNo PlayerPref read in Start, and
 * the same index later picks the rotors to stop and the player object to show. Delay takes one of
 * two branches by scene index: outside scenes 4, 6 and 7 it shows earnings and, after 3.4 s, stops
 * the rotors and opens the success dialog; in those scenes it shows a player object and, after
 * 2.05 s, moves the camera to its last target.
 */
using UnityEngine;
using System.Collections;

public class stop_aniamtion : MonoBehaviour {
	public Detection3 heli_copter;
	public Detection3 heli_copter2;
	public Detection3 heli_copter3;
	public AnimationClip idle;

	public GameObject earning;

	public GameObject front_helli1;
	public GameObject front_helli2;
	public GameObject front_helli3;
	
	public GameObject back_helli1;
	public GameObject back_helli2;
	public GameObject back_helli3;
	
	public GameObject user_btn;

	public GameObject[] players;

	public GameObject ladder1;
	public GameObject ladder2;
	public GameObject ladder3;

	public GameObject user_bt2;

	private Camera cam;

	public float speed = 293.43f;
	/// <summary>
	/// Read once in Start; for values other than 0, 1 and 2 the trigger only plays idle.
	/// </summary>
	private int id;

	private bool one1;
	private bool two1;
	private bool three1;

	// Use this for initialization
	void Start () {
		id = PlayerPrefs.GetInt ("truckNo");
		// Cached for Delay, which needs a GameDialogs component on the camera tagged MainCamera.
		cam = GameObject.FindWithTag ("MainCamera").camera;
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void OnTriggerEnter(Collider col){

		if(col.gameObject.name=="end_level"){
			Debug.Log ("end_level");
			GetComponent<Animation>().Play(idle.name);	
			if(id == 0){
				// Each vehicle's Detection3 uses a differently named flag (d, one, two), and only
				// the selected vehicle's flag is cleared.
				heli_copter.d=false;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("target5");
				GameObject.FindWithTag("Player").GetComponent<SkinnedMeshRenderer>().enabled=false;
				user_btn.SetActive(false);
				StartCoroutine("Delay");
			}
			else if(id==1){
				heli_copter2.one=false;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("target5");
				GameObject.FindWithTag("Player").GetComponent<SkinnedMeshRenderer>().enabled=false;
				user_btn.SetActive(false);
				StartCoroutine("Delay");
			}
			else if(id==2){
				heli_copter3.two = false;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("target5");
				GameObject.FindWithTag("Player").GetComponent<SkinnedMeshRenderer>().enabled=false;
				user_btn.SetActive(false);
				StartCoroutine("Delay");
			}	
		}
	}
	IEnumerator Delay(){
		// This test and the one below are exact complements, so exactly one branch runs per call.
		if(Application.loadedLevel!=4 && Application.loadedLevel != 6 && Application.loadedLevel!=7){		
			earning.SetActive(true);
			yield return new WaitForSeconds(3.4f);		
			if(id==0){
				front_helli1.GetComponent<Hellicopter_Rotation>().enabled=false;
				back_helli1.GetComponent<helliCopter_Rotation2>().enabled=false;
			}
			if(id==1){
				front_helli2.GetComponent<Hellicopter_Rotation>().enabled=false;
				back_helli2.GetComponent<helliCopter_Rotation2>().enabled=false;
			}
			if(id==2){
				front_helli3.GetComponent<Hellicopter_Rotation>().enabled=false;
				back_helli3.GetComponent<helliCopter_Rotation2>().enabled=false;
			}
			cam.GetComponent<GameDialogs>().Dia_Success();
			user_btn.SetActive(false);	
		}
		if(Application.loadedLevel==4 || Application.loadedLevel==6 || Application.loadedLevel == 7){
			if(id==0){
				// players is indexed by id, so it needs at least id + 1 entries, for example three
				// when id is 2.
				players [0].SetActive(true);
			}
			if(id==1){
				players [1].SetActive(true);
			}
			if(id==2){
				players [2].SetActive(true);
			}					
			yield return new WaitForSeconds(2.05f);	
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetLastTarget");	
			user_bt2.SetActive(true);
		}
	}
}
