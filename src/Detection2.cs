/*
 * Counts the player's crashes against a life display and starts scripted cars when the player
 * drives through named triggers. Each collision with a ground- or car-tagged object plays a crash
 * sound, hides one life icon and halts the car that was hit. Play ends in the failure dialog when
 * the last life goes. Each start trigger fires once: its flag is set and the trigger object is
 * switched off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Detection2 : MonoBehaviour {
	public GameObject cars1, car2, car3, car4, car5, car6, car9, car10, car13;
	private RaycastHit hit;
	public GameObject controls;
	private bool parked;
	private bool started2;
	private Camera cam;
	private bool started3,started4,started5,started6,started1,started7;
	public GameObject[] jalnotraLife;
	public GameObject front_body, back_body,speed;
	private AudioClip crash;
	public int i=0;
	public int lifeCount;
	private bool isCollided = false;
	
	void  Start()
	{
		cam = GameObject.FindWithTag("MainCamera").camera;
		// The clip is loaded by name, so a clip called CRASH must be in a Resources folder.
		crash =Resources.Load<AudioClip>("CRASH");
	}
	
	void  Update (){
	}
	
	void OnCollisionEnter (Collision col)
	{
		
		if(col.collider.tag == "ground"   || col.collider.tag == "car")
		{	audio.PlayOneShot(crash);
			// lifeCount is used as a 1-based index, so it must stay between 1 and
			// jalnotraLife.Length, or this throws.
			jalnotraLife[lifeCount - 1].SetActive(false);
			
			if(col.collider.tag == "car") 
			{
				jalnotraLife[lifeCount - 1].SetActive(false);
				// The hit car is looked up again by name, so its name must be unique among active
				// objects for the right car to be paused.
				GameObject.Find(col.collider.name).GetComponent<hoMove>().Pause();
				if(Application.loadedLevel !=4 && (col.collider.name == "car1")){
				GameObject.Find(col.collider.name).GetComponent<TweenPosition>().enabled = false;}
				if(col.collider.name == "car4" || col.collider.name == "car9" || col.collider.name == "car13"){
					GameObject.Find(col.collider.name).GetComponent<TweenPosition>().enabled = false;
				}
				// i counts hits on cars only; ground hits still cost a life but do not raise it.
				i++;
			}
			
			
			// With lifeCount 3: the first hit hides icon 2 and leaves 2, the second hides icon 1
			// and leaves 1, and the third hides icon 0 and fails.
			if(lifeCount>1)
			{
				lifeCount--;
			}
			else
			{
				cam.GetComponent<GameDialogs>().Dia_Failed();
				rigidbody.isKinematic = true;
				// A time scale of 0 also stalls any coroutine waiting on WaitForSeconds until it
				// is reset.
				Time.timeScale = 0.0f;					
			}
		}

	}
	
	void OnCollisionExit(Collision col) {						
		if(col.collider.tag != "ground"    )
		{
			isCollided = false;
		}
	}
	
	void OnTriggerEnter(Collider col){


		// Cars 1 to 3 and car6 start through hoMove, and the rest start through TweenPosition.
		if (col.collider.name == "start1" && !started1) {
				cars1.GetComponent<hoMove>().enabled = true;
				col.gameObject.SetActive(false);
				started1 = true;
		}
		if (col.collider.name == "start2" && !started2) {
			car2.GetComponent<hoMove>().enabled = true;
			col.gameObject.SetActive(false);
			started2 = true;
				} 
		if (col.collider.name == "start3" && !started3) {
			car3.GetComponent<hoMove>().enabled = true;
			col.gameObject.SetActive(false);
			started3 = true;

			} 

				if (col.collider.name == "start4" && !started4) {
						car4.GetComponent<TweenPosition> ().enabled = true;
						col.gameObject.SetActive (false);
						started4 = true;
						
				} 


				if (Application.loadedLevel == 4 || Application.loadedLevel == 6) {
						if (col.collider.name == "start5" && !started5) {
								col.gameObject.SetActive (false);
								car9.GetComponent<TweenPosition> ().enabled = true;
								started5 = true;
			
						}
				}
				if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7) {
						if (col.collider.name == "start6" && !started6) {
								col.gameObject.SetActive (false);
								car6.GetComponent<hoMove> ().enabled = true;
								started6 = true;
						}
				}
				if (Application.loadedLevel == 6 || Application.loadedLevel == 7) {
		
						if (col.collider.name == "start7" && !started7) {
								col.gameObject.SetActive (false);
								car13.GetComponent<TweenPosition> ().enabled = true;
								started7 = true;
						}
				}

						
				}


	/// <summary>
	/// After four seconds, sends ChangeTarget up from the camera, then gives back controls,
	/// steering and physics.
	/// </summary>
	IEnumerator delay4(){
						
						yield return new WaitForSeconds (4);
		
						GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
						controls.SetActive(true);
						GetComponent<Rotation>().enabled = true;
						rigidbody.isKinematic = false;
		
		
					}

}
