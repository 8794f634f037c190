/*
 * Rotates the object each frame by m_vRate degrees per second about its own axes.
 */
using UnityEngine;

public class selfRotate : MonoBehaviour
{
    public Vector3 m_vRate = Vector3.zero;

    void Update()
    {
        transform.Rotate(m_vRate * Time.deltaTime);
    }
}
