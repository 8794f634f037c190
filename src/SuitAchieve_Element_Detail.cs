/*
 * Input relay on a card: a click opens the card's detail through m_Root, while drags and presses
 * go to the suit achievement window as DragEvent and PressEvent.
 */
using UnityEngine;

public class SuitAchieve_Element_Detail : MonoBehaviour
{
	public    GameObject     m_Root;
	
	void OnClick ()
	{
		m_Root.SendMessage("ShowDetail",SendMessageOptions.DontRequireReceiver);
	}
	
	void OnDrag(Vector2 delta)
	{
		Base.GetInit().m_SuitAchieveWindow.SendMessage("DragEvent",delta,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnPress(bool isDown)
	{
		Base.GetInit().m_SuitAchieveWindow.SendMessage("PressEvent",isDown,SendMessageOptions.DontRequireReceiver);
	}
}
