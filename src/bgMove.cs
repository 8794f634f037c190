using UnityEngine;

public class bgMove : MonoBehaviour {
	public GameObject obj;
	public Vector3 intPosition;
	public Vector3 startPosition;
	public Vector3 overPosition;
	public float speed;
	// Use this for initialization
	void Start () {
		obj.transform.position = intPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// Translate moves in local space, so rotation changes the direction.
		obj.transform.Translate(Vector3.left * (Time.deltaTime * speed));
		// Only x is compared; the whole position then jumps to startPosition.
		if(obj.transform.position.x < overPosition.x)
		{
			obj.transform.position = startPosition;
		}
	}
}
