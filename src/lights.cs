using UnityEngine;

/// <summary>
/// A light toggle: OnPress arms turnOn or turnOff and Update applies it on the next frame; i is 0
/// when off and 1 when on.
/// </summary>
public class lights : MonoBehaviour
{
    public int i;
    public GameObject light;
    bool turnOn, turnOff;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (turnOn)
        {
            light.SetActive(true);
            i = i + 1;
            turnOn = false;

        }

        if (turnOff)
        {
            light.SetActive(false);
            if (i == 1)
            {
                i = 0;

            }
            turnOff = false;
        }

	}

    /// <summary>
    /// A press while i is neither 0 nor 1 does nothing.
    /// </summary>
    public void OnPress()
    {
        if (i == 0)
        {
            turnOn = true;
        }
        if (i == 1)
        {
            turnOff = true;
        }


    }
}
