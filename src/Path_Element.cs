/*
 * Switches a path node's visuals by state: -1 hides everything, 0 shows only m_Star_0, 1 shows
 * only m_Star_1, and 2 shows m_Star_1 plus the effect.
 */
using UnityEngine;

using LitJson;

public class Path_Element : MonoBehaviour {
    public GameObject m_Star_0; // 0未激活，绿色填充
    public GameObject m_Star_1; // 1激活可用，灰色填充
    public GameObject m_Effect; // 2特效

    void SetStar(int nState)
    {
        if (nState == -1)
        {
            m_Star_0.SetActive(false);
            m_Star_1.SetActive(false);
            m_Effect.SetActive(false);
            return;
        }
        if (nState == 0)
        {
            m_Star_0.SetActive(true);
            m_Star_1.SetActive(false);
            m_Effect.SetActive(false);
            return;
        }
        if (nState == 1)
        {
            m_Star_0.SetActive(false);
            m_Star_1.SetActive(true);
            m_Effect.SetActive(false);
            return;
        }
        // Any other value leaves the current visuals unchanged.
        if (nState == 2)
        {
            m_Star_0.SetActive(false);
            m_Star_1.SetActive(true);
            m_Effect.SetActive(true);
            return;
        }
    }
}
