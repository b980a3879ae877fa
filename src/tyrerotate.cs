using UnityEngine;

public class tyrerotate : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	// speed is degrees per frame, not per second, so the spin rate changes with frame rate.
	transform.Rotate (speed,0,0);	
		
	}
}
