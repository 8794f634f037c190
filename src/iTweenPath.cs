/*
 * Moves this object along the path transforms in a linear loop, taking m_time per lap, and draws
 * the path in the editor.
 */
using UnityEngine;

public class iTweenPath : MonoBehaviour {
	
	public Transform[] path;
	public float m_time = 1.0f;
	
	void OnDrawGizmos(){
		iTween.DrawPath(path); //画出轨迹
	}
	
	void Start () {
		
		//平滑轨迹移动
		iTween.MoveTo(gameObject, iTween.Hash("path",path,"time",m_time,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop,"movetopath",false ));
		
	}
}
