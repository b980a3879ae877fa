/*
 * Controls which vehicles are active and drivable. Start makes dumper kinematic and hides each
 * entry of exc except the one indexed by the "choice" PlayerPrefs key. ChangeCar, SecondCar and
 * finalCar each hand control to one dumper: they make its body dynamic, then enable and reset its
 * CarController and enable its Rotation.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour
{

    public GameObject excavator1;
    public GameObject dumper1;
    public GameObject dumper2;
    public GameObject dumper;
    public GameObject[] exc;
    void Start()
    {
        dumper.rigidbody.isKinematic = true;
        ActiveExc();
        GetComponent<AudioListener>().enabled = true;
    }

    public void ActiveExc()
    {
        for (int i = 0; i < exc.Length; i++)
        {
            // If "choice" is outside the array, every entry is hidden.
            if (i != PlayerPrefs.GetInt("choice"))
            {
                exc[i].SetActive(false);
            }
        }
    }
    void Update()
    {
    }

    public void ChangeCar()
    {
        dumper.rigidbody.isKinematic = false;
        dumper.GetComponent<CarController>().enabled = true;
        dumper.GetComponent<CarController>().Default();
        dumper.GetComponent<Rotation>().enabled = true;
    }
    public void SecondCar()
    {
        dumper1.rigidbody.isKinematic = false;
        dumper1.GetComponent<CarController>().enabled = true;
        dumper1.GetComponent<CarController>().Default();
        dumper1.GetComponent<Rotation>().enabled = true;
    }
    public void finalCar()
    {
        dumper2.rigidbody.isKinematic = false;
        dumper2.GetComponent<CarController>().enabled = true;
        dumper2.GetComponent<CarController>().Default();
        dumper2.GetComponent<Rotation>().enabled = true;
    }

    public void ApplyBreaks(bool a)
    {
        excavator1.SendMessage("ApplyBreaks");
        dumper.SendMessage("ApplyBreaks");

    }

}
