using UnityEngine;

public class CheckParticleState : MonoBehaviour {
	private ParticleSystem	ps;		//特效系统 
	// Use this for initialization
	void Start () {
		ps = particleSystem;
	}
	
	// Update is called once per frame
	void Update () {
		//特效播放完成，而且在 Hierarchy 中还存在
		if((ps && !ps.isPlaying))
		{
			// Sent every frame while stopped; a missing receiver is ignored without error.
			gameObject.SendMessageUpwards("DeleteEffect",gameObject,
						SendMessageOptions.DontRequireReceiver);
		}
	}
}
