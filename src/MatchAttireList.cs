/*
 * Shows the attire pieces of one TaxisData entry as a vertically scrolled list. Start creates a
 * fixed pool of rows under m_PosObj, hides them and sends the scroll limits to this object's
 * components. SetAttire collects the positive part IDs, fills that many rows in order and
 * recomputes the bottom scroll limit. Start must run before SetAttire, since it both builds the
 * rows and scales m_ftMinTop.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchAttireList : MonoBehaviour {

    public GameObject m_Element_Prefab;

    public GameObject m_PosObj;

    private float m_ftMaxTop = 0f;
    private float m_ftDest_Y = 0f;

    private List<int> m_Data = new List<int>();

    private List<GameObject> m_ElementList = new List<GameObject>();

    private int m_nElementNum = 20;
    /// <summary>
    /// Row pitch in layout units; Start and SetAttire multiply it by 0.001041667, giving about
    /// 0.3333 per row.
    /// </summary>
    private float m_ftVSpace = 240f + 80f;
    private int m_nElementNumPerPage = 5;

    /// <summary>
    /// Start scales this in place from 820 to about 0.8542, so it must be scaled only once.
    /// </summary>
    private float m_ftMinTop = 880f - 60f;

    void Start()
    {
        Vector3 pos = m_PosObj.transform.position;
        float fVSpace = m_ftVSpace * 0.001041667f;

        for (int i = 0; i < m_nElementNum; i++)
        {
            GameObject oo = (GameObject)Instantiate(m_Element_Prefab, pos, Quaternion.identity);
            oo.transform.parent = m_PosObj.transform;

            // Each row receives its 1-based index.
            oo.SendMessage("SetIndex", (i + 1), SendMessageOptions.DontRequireReceiver);

            // Rows stack downward from m_PosObj's starting position, one scaled pitch apart.
            pos.y = pos.y - fVSpace;

            m_ElementList.Add(oo);
        }

        for (int i = 0; i < m_ElementList.Count; i++)
        {
            m_ElementList[i].SetActive(false);
        }

        m_ftMinTop = m_ftMinTop * 0.001041667f;
        SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);
        m_ftDest_Y = m_ftMinTop;
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);
    }

    void SetAttire(WeekTaxisWindow.TaxisData data)
    {
        // Every new entry scrolls back to the top and resets the scroll force before the rows are
        // refilled.
        m_ftDest_Y = m_ftMinTop;
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);
        SendMessage("ResetForce", SendMessageOptions.DontRequireReceiver);
        
        Vector3 pos = m_PosObj.transform.position;
        pos.y = m_ftDest_Y;
        m_PosObj.transform.position = pos;

        m_Data.Clear();

        // Parts are listed in this fixed order and an ID of 0 or less is skipped, so at most 15
        // IDs are collected and pool rows beyond them stay hidden.
        if (data.avtData.nHair_ID > 0)
            m_Data.Add(data.avtData.nHair_ID);

        if (data.avtData.nOnePieceDress_ID > 0)
            m_Data.Add(data.avtData.nOnePieceDress_ID);

        if (data.avtData.nCoat_ID > 0)
            m_Data.Add(data.avtData.nCoat_ID);

        if (data.avtData.nUpDress_ID > 0)
            m_Data.Add(data.avtData.nUpDress_ID);

        if (data.avtData.nDownDress_ID > 0)
            m_Data.Add(data.avtData.nDownDress_ID);

        if (data.avtData.nStocking_ID > 0)
            m_Data.Add(data.avtData.nStocking_ID);

        if (data.avtData.nShoes_ID > 0)
            m_Data.Add(data.avtData.nShoes_ID);

        if (data.avtData.nDeck_Head_ID > 0)
            m_Data.Add(data.avtData.nDeck_Head_ID);

        if (data.avtData.nDeck_Ear_ID > 0)
            m_Data.Add(data.avtData.nDeck_Ear_ID);

        if (data.avtData.nDeck_Neck_ID > 0)
            m_Data.Add(data.avtData.nDeck_Neck_ID);

        if (data.avtData.nDeck_Hand_ID > 0)
            m_Data.Add(data.avtData.nDeck_Hand_ID);

        if (data.avtData.nDeck_Middle_ID > 0)
            m_Data.Add(data.avtData.nDeck_Middle_ID);

        if (data.avtData.nDeck_Leg_ID > 0)
            m_Data.Add(data.avtData.nDeck_Leg_ID);

        if (data.avtData.nDeck_Other_ID > 0)
            m_Data.Add(data.avtData.nDeck_Other_ID);

        if (data.avtData.nDeck_Bag_ID > 0)
            m_Data.Add(data.avtData.nDeck_Bag_ID);

        for( int i = 0 ; i < m_ElementList.Count ; i ++ )
        {
            if (i >= m_Data.Count)
            {
                m_ElementList[i].SetActive(false);
            }
            else
            {
                m_ElementList[i].SetActive(true);
                m_ElementList[i].SendMessage("SetAttireID", m_Data[i], SendMessageOptions.DontRequireReceiver);
            }
        }

        // Example: 9 parts give 0.8542 + 0.3333 × (9 − 5) ≈ 2.1875; with five parts or fewer the
        // value falls to or below the minimum and is clamped to it.
        m_ftMaxTop = m_ftMinTop + m_ftVSpace * 0.001041667f * (m_Data.Count - m_nElementNumPerPage);
        if (m_ftMaxTop < m_ftMinTop)
            m_ftMaxTop = m_ftMinTop;

        SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);
    }
}
