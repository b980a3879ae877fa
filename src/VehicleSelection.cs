/*
 * Lets the player page through GOList one vehicle at a time at GOLocationSpot. The index shown is
 * stored under the "truckNo" PlayerPrefs key, which helli_run and climb_animation read. Arrow keys
 * or ShowNext and ShowPrevious move the selection with wraparound. ButtonBack and ButtonNext load
 * other scenes.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour
{
    public GameObject[] GOList;
    private int _currentID = 0;
    public TextMesh pricetruck;
    public TextMesh BuyMsg;
    public Transform GOLocationSpot;
    public float score1;
    public GameObject buy_btn;
    public GameObject next_btn;
    public int count;
    public int priceYellow = 100;


    public int priceorange = 400;

    void Start()
    {
        PlayerPrefs.SetInt("truckNo", 0);
        if (GOLocationSpot == null)
        {
            // Without a spot assigned, the vehicles are placed at this object's position.
            GOLocationSpot = transform;
        }

        foreach (GameObject GO in GOList)
        {
            GO.transform.position = GOLocationSpot.position;
            GO.active = false;
        }

        ShowID(0);
    }


    public void ButtonBack()
    {
        Application.LoadLevel("Main");
    }
    public void ButtonNext()
    {
        Application.LoadLevel("LevelSelection");
    }
    void Update()
    {
       
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                ShowNext();
            }

            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                ShowPrevious();
            }
      
    }

    public void ShowNext()
    {
        ShowID(_currentID + 1);
    }

    public void ShowPrevious()
    {
        ShowID(_currentID - 1);
    }

    private void ShowID(int ID)
    {
        // Wraps around: with 3 vehicles, 3 becomes 0 and -1 becomes 2. The old entry is hidden
        // before the new one is shown and stored.
        if (ID == GOList.Length)
        {
            ID = 0;
        }

        else if (ID <= -1)
        {
            ID = GOList.Length - 1;
        }

        GOList[_currentID].active = false;

        _currentID = ID;

        GOList[_currentID].active = true;
        PlayerPrefs.SetInt("truckNo", _currentID);



    }




}
