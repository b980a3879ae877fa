/*
 * Moves crane, truck and container objects between preset poses by copying position and rotation
 * from marker objects in the scene. Each public method is a separate stage called from elsewhere:
 * change places the crane and its two parking markers, change1 does the same for a second layout
 * in scenes 5 and 6 only, and change2 swaps which container copy is shown. In change2 the floor
 * copy takes the truck marker's pose and the truck copy takes the floor marker's pose.
 */
using UnityEngine;

public class position_changes : MonoBehaviour {

	public GameObject crane_FirstParking;
	public GameObject crane_Firstpar_obj;
	public GameObject cahngePosition;
	public GameObject crane;
	public Transform crane_obj;
	public GameObject CraneBackParkingg;
	public GameObject crane_2ndpark_obj;


	public GameObject level4_change2;


	public GameObject crane_obj2;
	public GameObject truck_parking2;
	public GameObject truck_parking2_obj;
	public GameObject crane_firstParking2;

	public GameObject floor_container;
	public Transform truck_obj2;
	public GameObject truck_container2;
	public GameObject floor_obj2;
	public GameObject crane_parking2_obj;
	
	public GameObject truck_park1;
	public Transform truck_posObjl;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// The crane takes only the marker's position and keeps its own rotation, while both parking
	/// markers take position and rotation.
	/// </summary>
	public void change(){
		crane.transform.position = crane_obj.transform.position;
		crane_FirstParking.transform.position = crane_Firstpar_obj.transform.position;
		crane_FirstParking.transform.rotation = crane_Firstpar_obj.transform.rotation;
		
		CraneBackParkingg.transform.position = crane_2ndpark_obj.transform.position;
		CraneBackParkingg.transform.rotation = crane_2ndpark_obj.transform.rotation;
	
	}
	
	public void change1(){
		// Only scenes 5 and 6 use the second truck parking; in any other scene this call changes
		// nothing.
		if(Application.loadedLevel == 5 || Application.loadedLevel == 6 ){
		truck_parking2.SetActive(true);
			
			crane.transform.position = crane_obj2.transform.position;
			crane.transform.rotation = crane_obj2.transform.rotation;
			
			truck_parking2.transform.position = truck_parking2_obj.transform.position;
			truck_parking2.transform.rotation = truck_parking2_obj.transform.rotation;
			
			crane_FirstParking.transform.position = crane_firstParking2.transform.position;
			crane_FirstParking.transform.rotation = crane_firstParking2.transform.rotation;
		}
	}
	
	public void change2(){
		// The truck copy is hidden before it is moved and stays hidden, so it is never seen at the
		// floor marker.
		truck_container2.SetActive(false);
		floor_container.SetActive(true);
		
		floor_container.transform.position = truck_obj2.transform.position ;
		floor_container.transform.rotation = truck_obj2.transform.rotation;
		
		truck_container2.transform.position = floor_obj2.transform.position;
		truck_container2.transform.rotation = floor_obj2.transform.rotation;
		
		
		CraneBackParkingg.transform.position = crane_parking2_obj.transform.position;
		CraneBackParkingg.transform.rotation = crane_parking2_obj.transform.rotation;
		
	}

	/// <summary>
	/// Empty, so calling it has no effect.
	/// </summary>
	public void change3(){

	}
}
