/*
 * Relays input on a row's claim button. A click sends GetPrize to m_Root. Drags and presses go to
 * Base's prize center as DragEvent and PressEvent, so touches on the button also reach the list.
 */
using UnityEngine;
using LitJson;

public class Prize_Element_GetPrize : MonoBehaviour
{
    public GameObject m_Root;
    /// <summary>
    /// Found by tag on the first drag or press and cached, so the search runs only once.
    /// </summary>
    private GameObject m_UI;

    void OnClick()
    {
        m_Root.SendMessage("GetPrize", SendMessageOptions.DontRequireReceiver);
    }

    void OnDrag(Vector2 delta)
    {
        if(null == m_UI)    m_UI = GameObject.FindWithTag("UI");
        m_UI.GetComponent<Base>().m_PrizeCenter.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
    }

	void OnPress(bool isDown)
	{
		 if (null == m_UI)    m_UI = GameObject.FindWithTag("UI");
         m_UI.GetComponent<Base>().m_PrizeCenter.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
	}

}
