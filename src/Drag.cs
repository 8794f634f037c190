/*
 * Relays drag deltas and press state from this widget to an ancestor chosen by m_nLevel, as
 * DragEvent and PressEvent messages.
 */
using UnityEngine;

public class Drag : MonoBehaviour {

    /// <summary>
    /// 1 targets the parent and 2 the grandparent; any other value forwards nothing, and the needed
    /// ancestor must exist.
    /// </summary>
    public int m_nLevel = 1;

    void OnDrag(Vector2 delta)
    {
        if (m_nLevel == 1)
        {
            transform.parent.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
        }
        else if (m_nLevel == 2)
        {
            transform.parent.parent.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnPress(bool isDown)
    {
        if (m_nLevel == 1)
        {
            transform.parent.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
        }
        else if (m_nLevel == 2)
        {
            transform.parent.parent.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
        }
    }
}
