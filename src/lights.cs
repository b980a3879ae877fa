using UnityEngine;

/// <summary>
/// A light toggle: OnPress arms p or q and Update applies it on the next frame; i is 0 when off and
/// 1 when on.
/// </summary>
public class lights : MonoBehaviour
{
    public int i;
    public GameObject light;
    bool p, q;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (p)
        {
            light.SetActive(true);
            i = i + 1;
            p = false;

        }

        if (q)
        {
            light.SetActive(false);
            if (i == 1)
            {
                i = 0;

            }
            q = false;
        }

	}

    /// <summary>
    /// A press while i is neither 0 nor 1 does nothing.
    /// </summary>
    public void OnPress()
    {
        if (i == 0)
        {
            p = true;
        }
        if (i == 1)
        {
            q = true;
        }


    }
}
