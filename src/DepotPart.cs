/*
 * On click, resets the depot window to the category in m_ePart; only DRESS also advances three
 * depot covers. Drags and presses on this widget are relayed to m_Target_Obj as DragEvent and
 * PressEvent.
 */
using UnityEngine;

public class DepotPart : MonoBehaviour
{
    /// <summary>
    /// Receives the relayed drag and press messages, so it must be assigned before any drag or
    /// press arrives.
    /// </summary>
    public GameObject m_Target_Obj;
    public AttireTle.EAvtPart m_ePart;

    void OnClick()
    {
        Base.GetInit().m_DepotWindow.SendMessage("Reset", m_ePart, SendMessageOptions.DontRequireReceiver);

        // Only the DRESS part sends Cover_Next, to the first, second and third depot covers in
        // turn.
        if (m_ePart == AttireTle.EAvtPart.DRESS)
        {
            Base.GetInit().m_Cover_ToDepot.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
            Base.GetInit().m_Cover_ToDepot_2.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
            Base.GetInit().m_Cover_ToDepot_3.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnDrag(Vector2 delta)
    {
        m_Target_Obj.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
    }

    void OnPress(bool isDown)
    {
        m_Target_Obj.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
    }
}
