/*
 * Holds an index field and takes no action when pressed down.
 */
using UnityEngine;

public class OpenCounter : MonoBehaviour {

    void OnPress(bool isDown)
    {
        if (isDown)
        {
        }
    }

    public int m_nIndex;
}
