/*
 * Shows a weekly list of TaxisData entries in the same way. Start builds a pool of 50 rows spaced
 * 216 layout units apart under m_PosObj, hides them, sends the scroll limits and calls SetData
 * with the empty list. SetData scrolls back to the top, fills one row per entry up to the pool
 * size and recomputes the bottom limit.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchUserList_Week : MonoBehaviour
{

    public GameObject m_Element_Prefab;

     public GameObject m_PosObj;

    private float m_ftMaxTop = 0f;
    private float m_ftDest_Y = 0f;

    private List<WeekTaxisWindow.TaxisData> m_Data = new List<WeekTaxisWindow.TaxisData>();

    private List<GameObject> m_ElementList = new List<GameObject>();

    private int m_nElementNum = 50;
    private float m_ftVSpace = 216f;
    private int m_nElementNumPerPage = 8;

    private float m_ftMinTop = 880f - 60f;

    void Start()
    {
        Vector3 pos = m_PosObj.transform.position;
        float fVSpace = m_ftVSpace  * 0.001041667f;

        for (int i = 0; i < m_nElementNum ; i ++ )
        {
            GameObject oo = (GameObject)Instantiate(m_Element_Prefab,pos ,Quaternion.identity);
            oo.transform.parent = m_PosObj.transform;

            oo.SendMessage("SetIndex", (i + 1), SendMessageOptions.DontRequireReceiver);

            pos.y = pos.y - fVSpace;

            m_ElementList.Add(oo);
        }

        for (int i = 0; i < m_ElementList.Count; i++)
        {
            m_ElementList[i].SetActive(false);
        }

        // Scaled once here from 820 to about 0.8542; SetData reads the scaled value.
        m_ftMinTop = m_ftMinTop * 0.001041667f;
        SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);
        m_ftDest_Y = m_ftMinTop;
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);

        SetData(m_Data);
    }

    void SetData(List<WeekTaxisWindow.TaxisData> data)
    {
        // Keeps the caller's list itself; it is not copied.
        m_Data = data;

        m_ftDest_Y = m_ftMinTop;
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);
        // Scroll position and force are reset before the rows are refilled, so a new list always
        // starts at its top.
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

        // Eight rows fit a page and rows are about 0.225 apart; 20 entries give 0.8542 + 0.225 ×
        // 12 ≈ 3.554, and eight or fewer clamp to the minimum.
        m_ftMaxTop = m_ftMinTop + m_ftVSpace * 0.001041667f * (m_Data.Count - m_nElementNumPerPage);
        if (m_ftMaxTop < m_ftMinTop)
            m_ftMaxTop = m_ftMinTop;

        SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);
    }

}
