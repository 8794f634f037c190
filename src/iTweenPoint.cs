/*
 * Draws a wire sphere of radius size at this object in the editor.
 */
using UnityEngine;

public class iTweenPoint : MonoBehaviour {
	
	public float size = 0.1f;//控制点大小
	
	void OnDrawGizmos() //方法：画出控制点
	{
		Gizmos.DrawWireSphere(transform.position, size);
	}
}
