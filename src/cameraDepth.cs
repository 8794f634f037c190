using UnityEngine;

public class cameraDepth : MonoBehaviour {
	public Camera camera;
	public float depth;
	// Use this for initialization
	void Start () 
	{}
	
	public void Awake()
	{
		//查找场景中安灯特效摄像机
		GameObject proFlareCamera = GameObject.Find("ProFlareCamera");
		camera = proFlareCamera.camera;
		if(camera)
			camera.depth = depth;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(camera == null) return;
		// Reapplied each frame, so depth changes made elsewhere are overridden.
		if(camera.depth != depth)
			camera.depth = depth;
	}
}
