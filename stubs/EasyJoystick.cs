// Stand-in for the touch joystick package (not its code): the stick's value, which the host sets as
// a touch would, moves XAxisTransform along x and YAxisTransform along y.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public Transform XAxisTransform;
    public Transform YAxisTransform;
    public Vector2 stick;
    public float speed = 10;

    void Update()
    {
        if (XAxisTransform != null) XAxisTransform.position += new Vector3(stick.x * speed * Time.deltaTime, 0, 0);
        if (YAxisTransform != null) YAxisTransform.position += new Vector3(0, stick.y * speed * Time.deltaTime, 0);
    }
}
