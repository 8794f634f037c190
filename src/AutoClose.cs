/*
 * Hides its object once more than four seconds have passed since the latest Reset.
 */
using UnityEngine;

public class AutoClose : MonoBehaviour
{
	float m_ftStartTime = 0;
	
	void Update ()
	{
		// Without a Reset the start time stays 0, so the object hides as soon as the game has been
		// running for more than four seconds.
		if(m_ftStartTime + 4 < Time.time)
		{
			gameObject.SetActive(false);
		}
	}
	
	
	void Reset()
	{
		m_ftStartTime = Time.time;
	}
}
