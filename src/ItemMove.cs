using UnityEngine;

public class ItemMove : MonoBehaviour 
{
	Vector3 m_vDir = Vector3.zero;

	// Use this for initialization
	void Start () 
	{
		m_vDir.x = Random.Range(-4f, 4f);
		m_vDir.y = Random.Range(15f, 20f);
		m_vDir.z = 0f;
	}

	// Update is called once per frame
	void Update () 
	{
		// Vertical speed drops by 30 per second from its 15 to 20 start, so the item arcs up and
		// then falls.
		m_vDir.y = Mathf.MoveTowards(m_vDir.y, -1000f, Time.deltaTime * 30f);
		Vector3 v0 = transform.position;
		v0 += m_vDir * Time.deltaTime;
		transform.position = v0;
	}
}
