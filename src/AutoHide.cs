/*
 * Shows or hides m_Obj by how far this object is from m_vCenter on one axis: x when m_bHCompare is
 * set, otherwise y when m_bVCompare is set. HideElement or ShowElement goes to this object only
 * when the state flips, not on every frame.
 */
using UnityEngine;
using Mono.Xml;
using LitJson;


public class AutoHide:MonoBehaviour
{
	public bool m_bHCompare = false;
	public bool m_bVCompare = true;

	public GameObject m_Obj;

	bool m_bShow;

	public Vector3 m_vCenter = Vector3.zero;

	public float m_ftDistance = 1.2f;

	void Update ()
	{ 
		float a = 0;
		float b = 0;

		if(m_bHCompare) 
		{
			a = transform.position.x;
			b = m_vCenter.x; 

		}
		else if(m_bVCompare)
		{
			a = transform.position.y;
			b = m_vCenter.y;
		}
		else
		{
			return;
		}

		// Example: a y of 3.0 against a centre y of 1.5 gives 1.5, which is more than 1.2, so the
		// element hides.
		if(Mathf.Abs(a - b) > m_ftDistance)
		{
			if(m_bShow)
			{
				m_bShow = false;
				SendMessage("HideElement",SendMessageOptions.DontRequireReceiver);
				m_Obj.SetActive(false);
			}
		}	
		else
		{
			if(!m_bShow)
			{
				m_bShow = true;
				SendMessage("ShowElement",SendMessageOptions.DontRequireReceiver);
				m_Obj.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Clearing m_bShow means the next Update inside the distance shows m_Obj again.
	/// </summary>
	void Close()
	{
		m_bShow = false;
		m_Obj.SetActive(false);
	}
}
