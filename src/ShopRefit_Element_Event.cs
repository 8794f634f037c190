/*
 * Forwards touch input on a refit list row. A click is passed to m_Root as SelectOne, while drag
 * deltas and press state go to the refit window's DragEvent and PressEvent, so dragging across a
 * row still scrolls the list.
 */
using UnityEngine;

public class ShopRefit_Element_Event : MonoBehaviour {
    public GameObject m_Root;
    private GameObject m_UI;

    void OnClick() {
        m_Root.SendMessage("SelectOne", SendMessageOptions.DontRequireReceiver);
    }

    void OnDrag(Vector2 delta) {
        if (null == m_UI)
        {
            m_UI = GameObject.FindWithTag("UI");
        }

        m_UI.GetComponent<Base>().m_ShopRefitWindow.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
    }

    void OnPress(bool isDown) {
        if (null == m_UI) {
            m_UI = GameObject.FindWithTag("UI");
        }

        m_UI.GetComponent<Base>().m_ShopRefitWindow.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
    }
}
