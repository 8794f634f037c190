/*
 * ScaleEnd plays the "end" animation and arms a 0.25 s countdown. Update decrements it each frame
 * and deactivates the object when it drops below zero. -1 means idle, and ScaleEnd is ignored
 * while a countdown is running.
 */
using UnityEngine;

public class CloseDelay : MonoBehaviour 
{
    public GameObject m_Scale_Obj;

    private float m_ftCloseDelay = -1.0f;

	void Update () 
    {
        Close_Delay();
	}

    void Close_Delay()
    {
        if ( m_ftCloseDelay >=0 )
        {
            m_ftCloseDelay -= Time.deltaTime;
            if ( m_ftCloseDelay < 0.0f )
            {
                m_ftCloseDelay = -1.0f; 
                gameObject.SetActive(false);
                
            }
        }
    }

    void ScaleEnd()
    {
        if ( m_ftCloseDelay >=0.0f ) { return; }
        m_ftCloseDelay = 0.25f;
        m_Scale_Obj.GetComponent<Animator>().Play("end");
    }
}
