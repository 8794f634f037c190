/*
 * Each frame moves partile toward the current target at speed units per second, starting at
 * targets[0]; GuiderGoto switches the target by index.
 */
using UnityEngine;

public class GuidesParticleMove : MonoBehaviour {
	public float speed = 1;
	
	public Transform[] targets;
	private Transform target;
	
	public GameObject partile;
	// Use this for initialization
	void Start () {
		if(targets.Length > 0)
		{
			target = targets[0];		
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(target)
		{
			partile.transform.position = Vector3.MoveTowards(partile.transform.position, target.position, Time.deltaTime * speed);
		}
	}
	
	public void GuiderGoto(int Index)
	{
		// Too-large indexes keep the current target.
		if(Index < targets.Length)
		{
			target = targets[Index];
			DebugLogManager.Log("引导步："+ Index);
		}
	}
}
