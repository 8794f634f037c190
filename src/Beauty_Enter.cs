/*
 * Holds a text label reference, and its Reset handler does nothing.
 */
using UnityEngine;

public class Beauty_Enter : MonoBehaviour 
{
	public GameObject m_TextLabel;

	void Reset() 
	{

	}
}
