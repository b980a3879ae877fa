using UnityEngine;

public class Hellicopter_Rotation : MonoBehaviour {
	public float rotate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns by rotate degrees every frame, so the spin speed follows the frame rate.
		transform.Rotate(0,rotate,0);
	}
}
