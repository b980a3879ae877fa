/*
 * Activates the vehicle chosen by the truckNo PlayerPref (index 0 to 2) and tells the main camera
 * which target to follow. A button press toggles an interior view, and each frame the chosen
 * vehicle's height above ground_pos is written to the altitude label.
 */
using UnityEngine;
using UnityEngine.UI;

public class truck_select : MonoBehaviour
{
	
	public GameObject[] helli_copter;
	/// <summary>
	/// Stored as a float but only compared with whole numbers, which the int from PlayerPrefs
	/// converts to exactly.
	/// </summary>
	public float id;
	public Transform target;
	public GameObject ground_pos;
	
	public Text altitide;
	public float diff_ground;
	public float diff_aero;
	public float final_diff;
	public bool ispressed;
	public GameObject internal_view1;
	public GameObject internal_view2;
	public GameObject internal_view3;
	public GameObject inner_view;
	
	// Use this for initialization
	void Start ()
	{
		id = PlayerPrefs.GetInt ("truckNo");
		if (id == 0) {
			
			helli_copter [0].SetActive (true);
			// Each index sends a different message, and the camera or one of its parents needs a
			// matching method, or SendMessageUpwards logs an error.
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget");
		}

		if (id == 1) {
			
			helli_copter [1].SetActive (true);
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
		}
		if (id == 2) {
			
			helli_copter [2].SetActive (true);
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget1");
		}

	}
	
	public void OnButtonPressed()
	{
		// ispressed flips on every call, so presses alternate between showing and hiding the
		// current vehicle's view and inner_view; for an id outside 0 to 2 only the flag changes.
		if (ispressed == false) {
			if(id==0)
			{
				internal_view1.SetActive (true);
				inner_view.SetActive (true);
			}
			if(id==1)
			{
				internal_view2.SetActive (true);	
				inner_view.SetActive (true);
			}
			if(id==2)
			{
				internal_view3.SetActive (true);	
				inner_view.SetActive (true);
			}
			ispressed = true;
		} else if (ispressed == true) {
			if(id==0)
			{
				internal_view1.SetActive (false);
				inner_view.SetActive (false);
			}
			if(id==1)
			{
				internal_view2.SetActive (false);
				inner_view.SetActive (false);
			}
			if(id==2)
			{
				internal_view3.SetActive (false);
				inner_view.SetActive (false);
			}
			ispressed = false;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		diff_ground = ground_pos.transform.position.y;
		if (id == 0) {
			diff_aero = helli_copter [0].transform.position.y;
		}
		if (id == 1) {
			diff_aero = helli_copter [1].transform.position.y;
		}
		if (id == 2) {
			diff_aero = helli_copter [2].transform.position.y;
		}
		// Example: a helicopter at y 52.5 over a ground marker at y 2.5 gives "Altitude   50". For
		// an id outside 0 to 2, diff_aero keeps its last value, which is 0 at start.
		final_diff = diff_aero - diff_ground;	
		altitide.text = "Altitude   " + final_diff;
	}
}
