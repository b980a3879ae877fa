using UnityEngine;

/// <summary>
/// Sits on the main camera and follows its target from behind and above. Each camera message the
/// scripts send switches it to that scene's object for the message.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public Transform changeTarget;
	public Transform changeTarget0;
	public Transform changeTarget1;
	public Transform setTar;
	public Transform setTar2;
	public Transform target5Target;
	public Transform lastTarget;
	public Transform truckFrontTarget;

	public float distance = 10;
	public float height = 5;
	public float damping = 3;

	void LateUpdate () {
		if (target == null)
			return;
		Vector3 wanted = target.position - target.TransformDirection(Vector3.forward) * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt(target);
	}

	void ChangeTarget () { target = changeTarget; }
	void ChangeTarget0 () { target = changeTarget0; }
	void ChangeTarget1 () { target = changeTarget1; }
	void SetTar () { target = setTar; }
	void SetTar2 () { target = setTar2; }
	void target5 () { target = target5Target; }
	void SetLastTarget () { target = lastTarget; }
	void truckFront () { target = truckFrontTarget; }
}
