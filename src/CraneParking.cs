using UnityEngine;

/// <summary>
/// Snaps the crane onto a parking spot when it drives into one and switches camera and player
/// objects. atParking and atBackParking alternate so each spot only counts once before the other
/// is reached.
/// </summary>
public class CraneParking : MonoBehaviour {
	RaycastHit hit;
	public GameObject parking;
	public GameObject parkingRef;
	public GameObject loaderarrow;
	public GameObject gamecontrol;
	Camera cam;
	public GameObject main;
	public GameObject mainref;
	public GameObject Craneplayer;
	public GameObject Mainpositionplayer;

	SmoothFollow smoothFollowScript;

	bool atParking;
	bool atBackParking;
	int i;
	public bool end;
	// Use this for initialization
	void Start () {
		i=0;
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider col){

		// Matches by collider name, so renaming the trigger objects breaks parking.
		if(col.collider.name=="Parking" && !atParking)
		{
		col.collider.gameObject.SetActive (false);
			this.transform.rigidbody.isKinematic = true;
			loaderarrow.SetActive (false);

			this.transform.gameObject.GetComponent<Rotation>().enabled=false;

		gamecontrol.SetActive (false);
			
		// Keeps the current height and copies only x and z, so the crane isn't lifted or sunk to
		// the marker's y.
		this.transform.position=new Vector3(parkingRef.transform.position.x,this.transform.position.y,parkingRef.transform.position.z);
		this.transform.rotation=parkingRef.transform.rotation;
		
		// Sent after the snap so the camera targets the parked position.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
			
		Craneplayer.SetActive (true);

			atParking=true;
			atBackParking=false;
		}
		

		if(col.collider.name=="Back_Parking" && !atBackParking)
		{
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
			col.collider.gameObject.SetActive (false);
			this.transform.rigidbody.isKinematic = true;
			loaderarrow.SetActive (false);
			
			this.transform.gameObject.GetComponent<Rotation>().enabled=false;
			
			gamecontrol.SetActive (false);
			
			this.transform.position=new Vector3(mainref.transform.position.x,this.transform.position.y,mainref.transform.position.z);
			this.transform.rotation=mainref.transform.rotation;
			
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
			
			Mainpositionplayer.SetActive (true);
			atBackParking=true; atParking=false;
			i++;
		}
	
	}

		
}
