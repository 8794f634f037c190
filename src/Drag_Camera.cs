/*
 * Relays drag and press input to the main camera as DragEvent and PressEvent messages.
 */
using UnityEngine;

public class Drag_Camera : MonoBehaviour {

    void OnDrag(Vector2 delta)
    {
        Camera.main.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
    }

    void OnPress(bool isDown)
    {
        Camera.main.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
    }
}
