/*
 * Forwards input on a depot row: clicks go to m_Root's SelectOne, while drags and presses go to
 * the material depot window, so the window also receives input that starts on a row.
 */
using UnityEngine;

public class Material_Element_Event : MonoBehaviour {

    public GameObject m_Root;

    void OnClick()
    {
        m_Root.SendMessage("SelectOne", SendMessageOptions.DontRequireReceiver);
    }

    void OnDrag(Vector2 delta)
    {
        Base.GetInit().m_MaterialDepotWindow.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
    }

    void OnPress(bool isDown)
    {
        Base.GetInit().m_MaterialDepotWindow.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
    }
}
