using UnityEngine;

public class rotate : MonoBehaviour {
	public float speed = 100f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about local X at speed degrees per second; the default 100 gives one turn in 3.6
		// seconds.
		transform.Rotate (speed * Time.deltaTime, 0,0);
	}
}
