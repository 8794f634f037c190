using UnityEngine;

/// <summary>
/// The activities window; shows one of its pages at a time.
/// </summary>
public class ActivitiesWindow : MonoBehaviour
{
    public GameObject[] m_PageList;

    void SetIndex(int nIndex)
    {
        for (int i = 0; i < m_PageList.Length; ++i)
        {
            m_PageList[i].SetActive(i == nIndex);
        }
    }

    /// <summary>
    /// Sent upwards by the pages' back buttons; 0 closes the window.
    /// </summary>
    void OpenWindow(int nIndex)
    {
        if (nIndex == 0)
        {
            gameObject.SetActive(false);
        }
    }
}
