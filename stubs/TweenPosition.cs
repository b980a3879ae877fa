// Stand-in for the tween package (not its code): while enabled it moves its object from one local
// position to another over duration seconds, then disables itself and sends finishMessage to
// receiver.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1;
    public GameObject receiver;
    public string finishMessage;
    float elapsed;

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.localPosition = Vector3.Lerp(from, to, elapsed / duration);
        if (elapsed < duration) return;
        enabled = false;
        if (receiver != null && !string.IsNullOrEmpty(finishMessage)) receiver.SendMessage(finishMessage);
    }
}
