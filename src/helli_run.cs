/*
 * Activates only the vehicle in selected_player whose index matches the stored "truckNo", hides
 * the rest, and points both joysticks' axis transforms at the active one. An Invoke sets
 * Time.timeScale back to 1 two seconds after Start.
 */
using UnityEngine;

public class helli_run : MonoBehaviour
{

    public GameObject[] selected_player;
    public EasyJoystick playerJoyStick;
    public EasyJoystick playerJoyStick2;
    int other;



    // Use this for initialization
    void Start() {


        Invoke("ResetTimeScale", 2);
        for (int i = 0; i < selected_player.Length; i++)
        {

            if (i == PlayerPrefs.GetInt("truckNo"))
            {
                selected_player[i].SetActive(true);
                playerJoyStick.XAxisTransform = selected_player[i].transform;
                playerJoyStick.YAxisTransform = playerJoyStick.XAxisTransform;
                playerJoyStick2.YAxisTransform = selected_player[i].transform;


            }
            else
            {
                selected_player[i].SetActive(false);
            }
        }
    
    
    }



    void ResetTimeScale()
    {
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
