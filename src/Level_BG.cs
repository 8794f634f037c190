/*
 * Drags the background by the pointer delta, clamped to ±m_ftWidth and ±m_ftHeight.
 */
using UnityEngine;

public class Level_BG : MonoBehaviour {

    public float m_ftWidth = 10.0f;
    public float m_ftHeight = 10.0f;

	void DragEvent(Vector2 delta)
	{
	}

    void OnDrag(Vector2 delta)
    {
        Vector3 pos = transform.position;
		// Both axes are scaled by screen height: on a 720-pixel screen, a 360-pixel drag moves 1
		// unit.
		pos.x += delta.x/Screen.height*2;
		pos.y += delta.y/Screen.height*2;

        pos.x = Mathf.Clamp(pos.x, -m_ftWidth, m_ftWidth);
        pos.y = Mathf.Clamp(pos.y, -m_ftHeight, m_ftHeight);

        transform.position = pos;
    }
}
