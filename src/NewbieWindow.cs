/*
 * Holds only an info label reference; there is no behaviour.
 */
using UnityEngine;


public class NewbieWindow : MonoBehaviour {
	
	public GameObject m_InfoLabel;
}
