/*
 * Sets renderQueue on the renderer's shared material, so every object sharing it changes; with
 * runOnlyOnce in play mode, Start applies it once and then disables the component.
 */
using UnityEngine;

[AddComponentMenu("Effects/RenderQueue")]
public class RenderQueue : MonoBehaviour {

	public bool runOnlyOnce = false; 
	public int renderQueue= 3000;	
	
	// Use this for initialization
	void Start () 
	{
		Update();
	}
	
	void Update () 
	{
		if (renderer != null && renderer.sharedMaterial != null)
			renderer.sharedMaterial.renderQueue = renderQueue;
		if (runOnlyOnce && Application.isPlaying)
			enabled = false;
	}
}
