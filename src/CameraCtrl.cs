/*
 * Moves the camera within a rectangle of ±m_ftWidth by ±m_ftHeight around the origin. Drag deltas
 * or SetDestPos change the target position, and Update applies it each frame, always keeping the
 * camera's own z.
 */
using UnityEngine;
using gs.engine;
using FactoryExternal;

public class CameraCtrl : MonoBehaviour {

    bool m_bPress = false;
    Vector3 m_vDestPos = new Vector3();

    float m_ftWidth = 10f; // 10
    float m_ftHeight = 10f; // 10

    // Update is called once per frame
    void Update ()
    {
        m_vDestPos.x = Mathf.Clamp(m_vDestPos.x, -m_ftWidth, m_ftWidth);
        m_vDestPos.y = Mathf.Clamp(m_vDestPos.y, -m_ftHeight, m_ftHeight);
        m_vDestPos.z = this.transform.position.z;
        this.transform.position = m_vDestPos;
    }
    
    void SetDestPos(Vector3 vPos)
    {
        m_vDestPos = vPos;
        m_vDestPos.x = Mathf.Clamp(m_vDestPos.x, -m_ftWidth, m_ftWidth);
        m_vDestPos.y = Mathf.Clamp(m_vDestPos.y, -m_ftHeight, m_ftHeight);
        m_vDestPos.z = this.transform.position.z;
        this.transform.position = m_vDestPos;
    }

    void DragEvent(Vector2 delta)
    {
        // Moves opposite to the drag and scales by screen height only, so dragging one full screen
        // height moves 30 units. Example: with a height of 1080, a 108-pixel drag moves the camera
        // 3 units.
        m_vDestPos.x -= delta.x / Screen.height * 30.0f;
        m_vDestPos.y -= delta.y / Screen.height * 30.0f;
    }

    void PressEvent(bool isDown)
    {
        m_bPress = isDown;
    }

    /// <summary>
    /// Sets the half-extents of the allowed area. The new limits are first applied on the next
    /// Update, or on the next SetDestPos call.
    /// </summary>
    void SetCameraMoveArea(Vector2 v0)
    {
        m_ftWidth = v0.x;
        m_ftHeight = v0.y;
    }
}
