/*
 * Scales layout values given for an 800 by 480 screen to the current screen size; for example,
 * getX(400) on a 1600-pixel-wide screen returns 800. percX and percY return the same values as
 * getX and getY.
 */
using UnityEngine;

public class Utils
{

    public Utils()
    {
    }


    public static float getX(float valX)
    {
        float perc = valX / 800f * 100;
        return (perc / 100) * Screen.width;
    }


    public static float getY(float valY)
    {
        float perc = valY / 480f * 100;
        return (perc / 100) * Screen.height;
    }

    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }

    public static float percX(float valX)
    {
        float perc = valX / 800f * 100;
        return (perc / 100) * Screen.width;
    }


    public static float percY(float valY)
    {
        float perc = valY / 480f * 100;
        return (perc / 100) * Screen.height;
    }
}
