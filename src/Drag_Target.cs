/*
 * Forwards drag deltas and press state from this widget to the assigned m_Target as DragEvent and
 * PressEvent messages.
 */
using UnityEngine;

public class Drag_Target : MonoBehaviour {

    public GameObject m_Target;

    void OnDrag(Vector2 delta)
    {
        m_Target.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
    }

    void OnPress(bool isDown)
    {
        m_Target.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
    }
}
