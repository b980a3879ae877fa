using UnityEngine;

/// <summary>
/// Drives its vehicle while enabled, not paused and its Rigidbody not kinematic: the "Vertical"
/// axis is the throttle and steer (the wheel's total / divider, set by Rotation) turns it.
/// </summary>
public class CarController : MonoBehaviour {

	public float steer;
	public float divider = 9;
	public float speed = 10;

	bool isPaused;
	bool isBraking;

	// Update is called once per frame
	void Update () {
		float throttle = Input.GetAxis("Vertical");
		// The brakes hold until the throttle is let go.
		if (throttle == 0)
			isBraking = false;
		if (isPaused || isBraking || rigidbody.isKinematic)
			return;
		// steer is in degrees a second at full throttle, so the vehicle turns only while it moves.
		transform.Rotate(0, steer * throttle * Time.deltaTime, 0);
		transform.position += transform.TransformDirection(Vector3.forward) * throttle * speed * Time.deltaTime;
	}

	public void Default()
	{
		steer = 0;
		isPaused = false;
		isBraking = false;
	}

	public void Pause(bool val)
	{
		isPaused = val;
	}

	void ApplyBreaks()
	{
		isBraking = true;
	}
}
