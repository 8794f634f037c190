/*
 * Emits a star at this object's position every 0.2 seconds, parents it here and destroys it after
 * 3 seconds.
 */
using UnityEngine;

public class CreateStar : MonoBehaviour {	

    public GameObject m_StarPrefab;
	
	float m_ftLastTime;
	
	void Update()
	{
		CreateStarObj();
	}
	
	void ScaleStart()
	{
		// Delays the next star to 0.5 s out.
		m_ftLastTime = Time.time + 0.3f;
    }
	
	void CreateStarObj()
	{
		if(m_ftLastTime + 0.2f < Time.time)
		{
			m_ftLastTime = Time.time;
			GameObject InstantObj = (GameObject)Instantiate(m_StarPrefab, transform.position, Quaternion.identity);
			InstantObj.transform.parent = gameObject.transform;
			Destroy(InstantObj, 3);
		}
	}
	
}
