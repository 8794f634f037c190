using UnityEngine;

/// <summary>
/// Moves in world space at a constant velocity, frame-rate independent.
/// </summary>
public class StarLightMove : MonoBehaviour
{
    public Vector3 m_vSpeed = Vector3.zero;

	// Update is called once per frame
	void Update()
    {
        Vector3 position = transform.position;

        position += m_vSpeed * Time.deltaTime;

        transform.position = position;
	}
}
