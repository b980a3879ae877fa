// Stand-in for the waypoint mover package (not its code): while enabled it moves its object through
// the child points of path at speed units a second; Pause() stops it.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform path;
    public float speed = 5;
    bool paused;
    int next;

    public void Pause() => paused = true;

    void Update()
    {
        if (paused || path == null || next >= path.childCount) return;
        Vector3 target = path.GetChild(next).position;
        Vector3 toTarget = target - transform.position;
        float step = speed * Time.deltaTime;
        if (toTarget.magnitude <= step) { transform.position = target; next++; }
        else transform.position += toTarget.normalized * step;
    }
}
