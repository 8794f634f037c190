/*
 * Every 0.1 s hides m_Render_Obj when the object's up axis tilts more than 54 degrees from world
 * up, and shows it otherwise.
 */
using UnityEngine;

public class MapPart : MonoBehaviour 
{
	public GameObject	m_Render_Obj;
	float	m_ftLastDetectTime;

	// Update is called once per frame
	void Update () 
	{
		if(m_ftLastDetectTime + 0.1f < Time.time)
		{
			m_ftLastDetectTime = Time.time;
			
			Vector3 v0 = gameObject.transform.up;
			if( 54f < Vector3.Angle(v0, Vector3.up))
			{
				m_Render_Obj.SetActive(false);
			}
			else
			{
				m_Render_Obj.SetActive(true);
			}
		}	
	}
}
