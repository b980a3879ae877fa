/*
 * Turns mouse, keyboard or touch input into a steering wheel angle and passes it to the
 * CarController on the same object. Update sends input to OnDown, OnDrag and OnUp. OnDrag turns
 * the change in pointer angle around the wheel centre into degrees added to total, and steer is
 * total divided by carScript.divider. After release, Update eases total back to zero. OnGUI draws
 * the wheel rotated by total, and hides it when stopsteer is false or TimeController reports time
 * over or pause.
 */
using System;
using UnityEngine;

public class Rotation : MonoBehaviour {

    /// <summary>
    /// Static, so every Rotation shares it; OnGUI draws the wheel only while it is true.
    /// </summary>
    static public bool stopsteer = true;

    bool flag;
    bool isMouseUp;
    /// <summary>
    /// steeringRect is where the wheel is drawn, in GUI coordinates with the origin at the
    /// top-left; steeringRect2 is the wider touch area and starts at the left screen edge.
    /// </summary>
    private Rect steeringRect;
    private Rect steeringRect2;

    public Texture2D texture_steering;
    float stx;
    float sty;
    private CarController carScript;

    Vector2 p1, p2;
    /// <summary>
    /// total is the wheel rotation in degrees that drives steer; angle1 and angle2 are pointer
    /// angles around the wheel centre, carried from one OnDrag call to the next.
    /// </summary>
    float angle2, angle1, total, prevtotal;

    bool isClockwise;
    bool isPaused;

    RuntimePlatform Platform;

    RaycastHit hit;
    RaycastHit hit2;

    void Pause(bool val)
    {
        isPaused = val;
    }


    // Use this for initialization
    void Start()
    {
        texture_steering = Resources.Load<Texture2D>("steering");
        sty = Utils.getY(315f);
        stx = Utils.getX(280f);
        flag = false;
        carScript = GetComponent<CarController>();
        // Width and height are both scaled with getX, so the drawn wheel keeps its texture's
        // proportions; the touch area below scales its height with getY.
        steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width+5), Utils.getX(texture_steering.height+5));
        steeringRect2 = new Rect(0, sty-30, Utils.getX(texture_steering.width+6), Utils.getY(texture_steering.height+100));
        Platform = Application.platform;
    }

    // Update is called once per frame
    void Update()
    {

     
        if (!isPaused)
        {


            // The OS X and Windows editors take keyboard axis and mouse input; every other
            // platform takes touches.
            if (Platform == RuntimePlatform.OSXEditor || Platform == RuntimePlatform.WindowsEditor)
            {
                if (Input.GetAxis("Horizontal") > 0)
                {
                    isMouseUp = false;
                    // Each frame the key is held adds the axis value times 8, so a full axis of 1
                    // turns the wheel 8 degrees per frame; only OnGUI bounds this path.
                    total += Input.GetAxis("Horizontal") * 8;
                    carScript.steer = (total / carScript.divider);
                }
                if (Input.GetAxis("Horizontal") < 0)
                {
                    isMouseUp = false;
                    total += Input.GetAxis("Horizontal") * 8;
                    carScript.steer = (total / carScript.divider);
                }

                if (Input.GetMouseButtonDown(0))
                {
                    OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }

                // GetMouseButton is also true on the press frame, so OnDrag runs right after
                // OnDown in that same frame.
                if (Input.GetMouseButton(0))
                {
                    OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    OnUp();
                }
            }


            else
            {
                // With no touches at all, OnUp runs every frame and keeps the spring-back active.
                if (Input.touchCount == 0)
                {
                    OnUp();
                }

                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    // Only a touch that begins inside steeringRect2 grabs the wheel. Its index is
                    // stored so that only that touch ending or being cancelled releases the wheel.
                    if (touch.phase == TouchPhase.Began && isInBounds(touch.position))
                    {

                        OnDown(touch.position);
                        steeringTouchPoint = i;
                    }

                    // A move outside the touch area matches none of these branches, so the wheel
                    // holds its angle while the finger is off it.
                    if (touch.phase == TouchPhase.Moved && isInBounds(touch.position))
                    {
                        OnDrag(touch.position);
                    }
                    else if (touch.phase == TouchPhase.Ended)
                    {
                        if (i == steeringTouchPoint)
                        {
                            OnUp();
                        }
                    }

                    else if (touch.phase == TouchPhase.Canceled)
                    {
                        if (i == steeringTouchPoint)
                        {
                            OnUp();
                        }
                    }
                }
            }


            // Spring-back steps total toward zero by getX(14) each frame and sets it to 0 when it
            // overshoots. At 800 px wide the step is 14, so 30 goes to 16, then 2, then -12, which
            // becomes 0 and ends the spring-back.
            if (isMouseUp)
            {
                if (total > 0)
                {
                    total -= Utils.getX(14);
                    if (total < 0)
                    {
                        total = 0;
                        isMouseUp = false;
                    }
                    carScript.steer = (total / carScript.divider);
                }

                else if (total < 0)
                {
                    total += Utils.getX(14);
                    if (total > 0)
                    {
                        total = 0;
                        isMouseUp = false;
                    }
                    carScript.steer = (total / carScript.divider);
                }
            }

        }

    }


    bool isInBounds(Vector2 position)
    {
        // Touch and mouse positions have their origin at the bottom-left and GUI rects at the
        // top-left, so y is flipped before the test.
        Vector2 target = new Vector2(position.x,Screen.height-position.y);

        return steeringRect2.Contains(target);
    }



    int steeringTouchPoint;

    void OnDown(Vector2 touch)
    {
        isMouseUp = false;
        p1 = touch;
        // The wheel centre is converted from GUI to screen coordinates with Screen.height minus y,
        // so it matches the input position.
        angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
    }
    void OnDrag(Vector2 touch)
    {

        // angle2 is measured at p1, the point saved by the previous OnDown or OnDrag; p1 takes the
        // new touch only at the end of this method.
        angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);

        // total is held within -270 to 270 before this frame's change is added.
        if (total > 270)
        {
            total = 270;
        }

        if (total < -270)
        {

            total = -270;
        }

        // Truncating to whole degrees ignores changes under one degree, but angle1 still moves on
        // to angle2 below, so that motion is not added to total.
        int wholeAngle1 = (int)angle1;
        int wholeAngle2 = (int)angle2;

        if (wholeAngle1 != wholeAngle2)
        {

            // Lower half: moving from -30 to -40 adds 10. Upper half: moving from 30 to 20 adds
            // 10. In both, clockwise motion raises total. When the two angles lie on opposite
            // sides of the horizontal axis, or either one is zero, total is unchanged.
            if (wholeAngle1 < 0 && wholeAngle2 < 0)
            {
                total = total + Mathf.Abs(wholeAngle2) - Mathf.Abs(wholeAngle1);
                carScript.steer = (total / carScript.divider);

            }

            if (wholeAngle1 > 0 && wholeAngle2 > 0)
            {
                total = total + Mathf.Abs(wholeAngle1) - Mathf.Abs(wholeAngle2);
                carScript.steer = (total / carScript.divider);
            }

            // Equal totals count as clockwise.
            if (total >= prevtotal)
            {
                isClockwise = true;
            }
            else if (total <= prevtotal)
            {
                isClockwise = false;
            }
            prevtotal = total; // Wheel current rotation total

        }

        angle1 = angle2;
        p1 = touch;
    }

    void OnUp()
    {
        angle1 = angle2;
        // Setting isMouseUp starts the spring-back in Update.
        isMouseUp = true;
    }

    private float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
    {

        float xDiff = p2.x - p1.x;
        float yDiff = p2.y - p1.y;
        // Returns degrees from -180 to 180: a point right of the centre gives 0, one above gives
        // 90, and one below gives -90.
        return Mathf.Atan2(yDiff, xDiff) * Mathf.Rad2Deg;

    }

    void OnGUI()
    {
        if (transform != null)
        {

            // The keyboard path in Update changes total with no bound, so total is clamped again
            // before drawing.
            if (total > 270)
                total = 270;

            if (total < -270)
                total = -270;

            GUI.color = new Color32(255, 255, 255, 150);
            GUI.depth = 2;
            GUI.color = Color.white;
            // The pivot is the wheel centre in GUI coordinates, and the rotation applies to the
            // DrawTexture call below.
            GUIUtility.RotateAroundPivot(total, new Vector2(stx + steeringRect.width / 2, sty + steeringRect.height / 2));
            if (stopsteer && !TimeController.isTimeOver && !TimeController.isGamePaused)
                GUI.DrawTexture(steeringRect, texture_steering);
        }
    }
}
