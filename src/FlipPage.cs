/*
 * On click, sends PageNumAdd or PageNumReduce to m_DestObj, depending on m_bAdd.
 */
using UnityEngine;

public class FlipPage : MonoBehaviour {
	
	public GameObject m_DestObj;
	public bool m_bAdd;
	
	private void OnClick()
	{
		if(m_bAdd)
		{
			m_DestObj.SendMessage("PageNumAdd", SendMessageOptions.DontRequireReceiver);
		}
		else{
			m_DestObj.SendMessage("PageNumReduce", SendMessageOptions.DontRequireReceiver);
		}
	}
}
