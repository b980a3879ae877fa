using UnityEngine;

public class helliCopter_Rotation2 : MonoBehaviour
{


    public float rotate;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Turns by rotate degrees about local x every frame, so the spin speed follows the frame
        // rate.
        transform.Rotate(rotate,0,0);

	}
}
