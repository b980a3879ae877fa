/*
 * Runs a per-level countdown, shows it on timeTM, and opens the pause and time-up dialogs. Start
 * loads the level's time by scene index and sets isGamePaused true. The countdown runs only while
 * isGamePaused is false. The static flags are read by Rotation to hide the wheel.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour
{
    public GameObject excavator1;
    public GameObject dumper;
    public TextMesh timeTM;

    public float timeToCompleteLevel;
    public static bool isTimeOver;
    public static bool isGamePaused;

    public GameObject buttonPaused;
    public Camera cam;
    RaycastHit hit;

    bool ispressed;

 
  
    Ray ray;
    /// <summary>
    /// Indexed by Application.loadedLevel, so each scene this runs in needs an entry; scenes 0 and
    /// 1 get 0.
    /// </summary>
    int[] timeToCompleteLevels = new int[] { 0,0,400, 80, 150, 100, 160, 150, 100, 120, 300, 150, 70, 160, 150, 140, 130, 120, 150, 150, 250, 250, 250 };
    void Start()
    {
        timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
        checkIt = false;
        isTimeOver = false;
        isGamePaused = true;
    }
    bool checkIt;

    void Update()
    {
         // On Android the Escape (back) key opens the same pause dialog as the pause button, but
         // only when the game is not already paused.
         if(Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android && !isGamePaused)
            {
                buttonPaused.SetActive(false);
                GetComponent<GameDialogs>().Dia_Paused(true);
                isGamePaused = true;
                Time.timeScale = 0;
            }
        }
       


        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
        
            if (Physics.Raycast(ray, out hit))
            {
                // A click on the pause button hides it, opens the pause dialog, shows a banner and
                // stops time with timeScale 0; the ray comes from cam, so the button needs a
                // collider.
                if (hit.collider.gameObject == buttonPaused)
                {
                    buttonPaused.SetActive(false);
                    GetComponent<GameDialogs>().Dia_Paused(true);
                    isGamePaused = true;
                   MoPubAds.showBanner();
                    Time.timeScale = 0;

                }
               

            }
           

        }

        // Counts down in seconds: at 60 fps about 0.0167 is taken off each frame, and once the
        // value goes below zero the time-up check below fires.
        if (timeToCompleteLevel >= 0 && !isGamePaused)
            timeToCompleteLevel -= Time.deltaTime;




        // isTimeOver is static, so the time-up dialog opens once; Rotation also reads it to hide
        // the wheel.
        if (timeToCompleteLevel < 0  && !isTimeOver)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
            isTimeOver = true;
        }



        // The cast truncates toward zero, so 79.6 of an 80-second level shows as 79/80.
        timeTM.text = (int)timeToCompleteLevel + "/" + timeToCompleteLevels[Application.loadedLevel];





    }

    IEnumerator Delay(float t)
    {
        yield return new WaitForSeconds(t);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
    }

}
