/*
 * Keeps the card on m_PosObj's position every frame; Reset puts m_tNull on the item object's
 * material.
 */
using UnityEngine;

public class MagicCard : MonoBehaviour 
{
	public GameObject	m_PosObj;
	public GameObject	m_ItemObj;
	public Texture		m_tNull;
	
	public Vector3	m_vItemScale = new Vector3(0.4f, 0.4f, 1f);
	
	void Update()
	{
		transform.position = m_PosObj.transform.position;
	}
	
	void Reset()
	{
		m_ItemObj.renderer.material.mainTexture = m_tNull;
	}
	
	void SetAttireID(int nID)
	{
	}
}
