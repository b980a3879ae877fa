/*
 * On the first trigger contact with a collider named "truckparking", hides that collider's object,
 * freezes this body, disables the Rotation on the object tagged "truck" and hides controls; six
 * seconds later alert is hidden. check keeps this to a single run.
 */
using UnityEngine;
using System.Collections;

public class detection_Petrol : MonoBehaviour
{
    public GameObject controls;
    public TimeController time;
    bool check;

    public GameObject alert;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}


    public void OnTriggerEnter(Collider col)
    {
  

        if(col.collider.name=="truckparking" && !check)
        {
            Debug.Log("petrol_signal");
            col.collider.gameObject.SetActive(false);
            transform.rigidbody.isKinematic = true;
            GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled = false;
            controls.SetActive(false);
            StartCoroutine("delay");
            check = true;

          

        }

    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(6.0f);
        alert.SetActive(false);

       

    }


}
