/*
 * Steps through a list of tutorial cover objects, showing only the current one and moving a guide
 * particle to the same step; the object hides once the list is used up or while Escape is held.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewbieCover : MonoBehaviour {
	public List<GameObject> m_Cover_Obj_List = new List<GameObject>();
	
	int m_nCover_Index = -1;

    public GameObject guidesParticleMove;
    private GuidesParticleMove guidesMove;

	float m_ftLastTime = 0.0f;
	
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
		if( Input.GetKey(KeyCode.Escape) )
        {
			gameObject.SetActive(false);
        }
            
	}

	void Reset()
    {
		m_nCover_Index = -1;
		
		Cover_Next();
	}
	
	/// <summary>
	/// Reset starts at index 0. At index Count every cover is inactive and the object deactivates,
	/// yet GuiderGoto is still called with that index.
	/// </summary>
	void Cover_Next()
    {
		m_nCover_Index++;
		m_ftLastTime = Time.time;
		
		for (int i = 0; i < m_Cover_Obj_List.Count; i++)
		{
			if( m_nCover_Index == i )
            {
				m_Cover_Obj_List[i].SetActive(true);
            }
			else
            {
				m_Cover_Obj_List[i].SetActive(false);
            }
		}
		
		//盖到最后
		if (  m_nCover_Index >= m_Cover_Obj_List.Count )
			gameObject.SetActive(false);

        if (null == guidesMove)
        {
            guidesMove = guidesParticleMove.GetComponent<GuidesParticleMove>();
        }
		
		guidesMove.GuiderGoto(m_nCover_Index);
		
		DebugLogManager.Log("新手引导阶段：" + m_nCover_Index);
	}
}
