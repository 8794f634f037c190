/*
 * Shows a daily list of TaxisData entries as a vertically scrolled list. Start creates a pool of
 * 50 rows under m_PosObj, hides them, sends the scroll limits to this object's components and
 * calls SetData with the still-empty list. Each SetData call scrolls back to the top, fills one
 * row per entry and recomputes the bottom limit. Entries past the fiftieth get no row.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchUserList_Day : MonoBehaviour
{

    public GameObject m_Element_Prefab;

    public GameObject m_PosObj;

    private float m_ftMaxTop = 0f;
    private float m_ftDest_Y = 0f;

    private List<WeekTaxisWindow.TaxisData> m_Data = new List<WeekTaxisWindow.TaxisData>();

    private List<GameObject> m_ElementList = new List<GameObject>();

    private int m_nElementNum = 50;
    private float m_ftVSpace = 150f;
    private int m_nElementNumPerPage = 10;

    private float m_ftMinTop = 880f - 60f;

    void Start()
    {
        Vector3 pos = m_PosObj.transform.position;
        float fVSpace = m_ftVSpace * 0.001041667f;

        for (int i = 0; i < m_nElementNum; i++)
        {
            GameObject oo = (GameObject)Instantiate(m_Element_Prefab, pos, Quaternion.identity);
            oo.transform.parent = m_PosObj.transform;

            oo.SendMessage("SetIndex", (i + 1), SendMessageOptions.DontRequireReceiver);

            pos.y = pos.y - fVSpace;

            m_ElementList.Add(oo);
        }

        for (int i = 0; i < m_ElementList.Count; i++)
        {
            m_ElementList[i].SetActive(false);
        }

        // 820 becomes about 0.8542; SetData relies on this having run already.
        m_ftMinTop = m_ftMinTop * 0.001041667f;
        SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);
        m_ftDest_Y = m_ftMinTop;
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);

        // With the initial empty list every row stays hidden and the bottom limit equals the top.
        SetData(m_Data);
    }

    void SetData(List<WeekTaxisWindow.TaxisData> data)
    {
        // The caller's list itself is kept, not a copy.
        m_Data = data;
        
        m_ftDest_Y = m_ftMinTop;
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);
        SendMessage("ResetForce", SendMessageOptions.DontRequireReceiver);

        Vector3 pos = m_PosObj.transform.position;
        pos.y = m_ftDest_Y;
        m_PosObj.transform.position = pos;

        for (int i = 0; i < m_ElementList.Count; i++)
        {
            if (i >= m_Data.Count)
            {
                m_ElementList[i].SetActive(false);
            }
            else
            {
                m_ElementList[i].SetActive(true);
                m_ElementList[i].SendMessage("SetData", m_Data[i], SendMessageOptions.DontRequireReceiver);
            }
        }

        // Rows are 150 × 0.001041667 ≈ 0.15625 apart with ten per page; 25 entries give 0.8542 +
        // 0.15625 × 15 ≈ 3.198, while ten or fewer clamp to the minimum.
        m_ftMaxTop = m_ftMinTop + m_ftVSpace * 0.001041667f * (m_Data.Count - m_nElementNumPerPage);
        if (m_ftMaxTop < m_ftMinTop)
            m_ftMaxTop = m_ftMinTop;

        SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);
    }
}
