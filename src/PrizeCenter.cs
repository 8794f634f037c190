/*
 * Creates a pool of fifty prize rows under m_PosObj in Start. It refills them from
 * GameData.m_PrizeCenter, newest first, on every enable and on every RefreshElement message. It
 * sends the scroll limits through SendMessage to the other components on the same object as
 * SetMinTop, SetDest_Y and SetMaxTop.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

public class PrizeCenter : MonoBehaviour
{
    public GameObject   m_Element_Prefab;
    public GameObject   m_PosObj;

    private List<GameObject>    m_ElementList = new List<GameObject>();

    /// <summary>
    /// Layout values in unscaled units. Each one is multiplied by 0.001041667 before it is used.
    /// </summary>
    private float       m_ftLeft = -470.0f;
    private float       m_ftTop = 450.0f;
    private float       m_ftVSpace = 220.0f;

    private float       m_ftMinTop = 0.0f;     // unit = meter
    private float       m_ftMaxTop = 0.0f;
    private float       m_ftDest_Y = 0.0f;

	private int         m_nElementNum = 50;
    private int         m_nElementNumPerPage = 4;

	// Use this for initialization
	void Start ()
    {
        float ftLeft = m_ftLeft * 0.001041667f;
        float ftTop = m_ftTop * 0.001041667f;
        float ftVSpace = m_ftVSpace * 0.001041667f;

        m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0.0f);

        m_ftMinTop = m_ftTop * 0.001041667f;
		
		base.SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);

		m_ftDest_Y = m_ftTop * 0.001041667f;

		base.SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);

        for (int i = 0; i < m_nElementNum; ++i)
        {
            // Rows stack downward, with row i at top - i*space. For example, row 1 sits at 450 -
            // 220 = 230 before scaling.
            GameObject obj = (GameObject)Instantiate( m_Element_Prefab, new Vector3(ftLeft, ftTop, 0.0f), Quaternion.identity);
            obj.transform.parent = m_PosObj.transform;
            ftTop -= ftVSpace;
            m_ElementList.Add(obj);
        }

        RefreshElement();
	}

    void OnEnable()
    {
        // OnEnable runs before Start on the first activation. At that point the row list is still
        // empty and m_ftMinTop is zero, so only SetMaxTop goes out.
        RefreshElement();
    }

    void Reset()
    {
    }

    void RefreshElement()
    {
        List<LaidesPrize> list = new List<LaidesPrize>();
        for(int i = 0; i != GameData.m_PrizeCenter.Count; ++i)
        {
            list.Add(GameData.m_PrizeCenter[i]);
        }
        // Reversed so that the last entry in GameData appears at the top.
        list.Reverse();

        // The scroll range covers the rows beyond the four that are visible. With 10 prizes, max
        // top = min top + 220*0.001041667*6 ≈ min top + 1.375. With four or fewer prizes the value
        // is clamped to min top.
        m_ftMaxTop = m_ftMinTop + m_ftVSpace * 0.001041667f * (list.Count - m_nElementNumPerPage);
        if(m_ftMaxTop < m_ftMinTop)      m_ftMaxTop = m_ftMinTop;
        base.SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);

        for(int i = 0; i != m_ElementList.Count; ++i)
        {
            // Rows beyond the number of prizes are hidden. Prizes beyond the fifty rows get no
            // row.
            if(i >= list.Count)
            {
                m_ElementList[i].SetActive(false);
            }
            else
            {
                m_ElementList[i].SetActive(true);
                m_ElementList[i].SendMessage("SetData", list[i], SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
