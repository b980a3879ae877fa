using UnityEngine;

public class rotationexcavator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A fixed 18 degrees per second about Y, one full turn every 20 seconds.
		transform.Rotate (0,18 * Time.deltaTime, 0);
	}
}
