/*
 * Forwards a click on this object to m_Root as SelectOne, which the prize row turns into a try-on.
 */
using UnityEngine;

public class PrizePreview_Element_Event : MonoBehaviour
{
	public    GameObject   m_Root;
	
	void OnClick ()
	{
		m_Root.SendMessage("SelectOne",SendMessageOptions.DontRequireReceiver);
	}                                                      
}
