/*
 * Each time 0.9 seconds pass after m_ftStartTime, looks up the UI-tagged object and pushes the
 * next check an hour later.
 */
using UnityEngine;

public class CoverWindow : MonoBehaviour
{
    public GameObject m_Effect_Prefab;
    private float m_ftStartTime;

    private void Update()
    {
        if (m_ftStartTime + 0.9f < Time.time)
        {
            m_ftStartTime = Time.time + 3600f;

            GameObject uiObj = GameObject.FindWithTag("UI");
        }
    }

    void Reset()
    {
    }
}
