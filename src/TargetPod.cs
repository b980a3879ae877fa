/*
 * Turns this object each frame to face arrowTarget; each public method swaps arrowTarget for one
 * preset object, so callers point the arrow at the next goal.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour {


    public GameObject arrowTarget;
    public GameObject arrowmain;
    public GameObject first_Parking;
    public GameObject station;
    public GameObject truckparking;
    public GameObject crne_parkingFirst;
    public GameObject truck_parking_first;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // The rotation follows whichever preset the methods below last chose.
        transform.LookAt(arrowTarget.transform);

	}


    public void BackTomain()
    {
        arrowTarget = arrowmain;
    }


    public void backToFirst_Parking()
    {
        arrowTarget = first_Parking;
    }



    public void back_station()
    {
        arrowTarget = station;
    }

    public void back_toTruckparking()
    {
        arrowTarget = truckparking;
    }
    public void backTOcrane_firstParking()
    {
        arrowTarget = crne_parkingFirst;
    }
    public void backto_truckfirst_parking()
    {
        arrowTarget = truck_parking_first;
    }
}
