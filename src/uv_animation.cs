/*
 * Plays a sprite-sheet animation by showing one cell of an m_nX by m_nY grid through the main
 * texture's scale and offset, moving to the next cell every m_ftFrameTime seconds.
 */
using UnityEngine;

public class uv_animation : MonoBehaviour
{
	int m_nCurIndex ;
	float m_ftTime ; 

	public bool m_bLoop = true;
	public float m_ftFrameTime = 0.1f; 
	public int m_nX = 1;
	public int m_nY = 1;
	int m_nMax = 1; 

	Vector2 m_vScall= Vector2.zero;
	bool m_bActive = true;
	// Use this for initialization
	void Start ()
	{ 
		// A grid with zero rows or columns hides the renderer and stops Update.
		if(m_nX == 0 || m_nY == 0)
		{
			//no anitmation
			renderer.enabled=false;
			m_bActive = false;
			return ;
		}

		// A start time far in the past makes the first Update pass the time check and step to
		// frame 1.
		m_ftTime = -3600; 
		m_nCurIndex = 0; 
		m_nMax = m_nX * m_nY ;

		m_vScall = new Vector2(1.0f/m_nX,1.0f/m_nY); 
		renderer.material.SetTextureScale("_MainTex",m_vScall); 
		
		
		Vector2 vMoveValue = new Vector2();
		// Cells run left to right, then downward: a 4 by 2 grid scales by (0.25, 0.5), and index 5
		// gives offset (0.25, 0).
		vMoveValue.x = ( m_nCurIndex%m_nX ) * m_vScall.x ; 
		vMoveValue.y = 1.0f-m_vScall.y - (m_nCurIndex/m_nX) * m_vScall.y ;
		
		renderer.material.SetTextureOffset("_MainTex",vMoveValue); 
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		if(!m_bActive)
			return ;
		if(m_ftTime+m_ftFrameTime < Time.time)
		{
			m_ftTime = Time.time; 
			m_nCurIndex ++;
		}
		else
		return ;

		if(m_bLoop)
		{
			m_nCurIndex = m_nCurIndex%m_nMax; 
			
		}
		else
		{
			// Without looping, stepping past the last cell hides the renderer and stops Update for
			// good.
			if(m_nCurIndex >= m_nMax)
			{
				//hide
				renderer.enabled = false;
				m_bActive = false;
				return ;
			}


		}
		Vector2 vMoveValue = new Vector2();
		vMoveValue.x = ( m_nCurIndex%m_nX ) * m_vScall.x ;  
		vMoveValue.y = 1.0f-m_vScall.y - (m_nCurIndex/m_nX) * m_vScall.y ;
		
		renderer.material.SetTextureOffset("_MainTex",vMoveValue);

		

	} 

}
