/*
 * Builds a fixed grid of prize elements for the monthly login reward and fills them from
 * GameData.m_MonthPrize. Start creates fifty elements, four per row, under m_PosObj. Both Start
 * and OnEnable scroll back to the top and send the top scroll limit. RefreshElement then sets the
 * bottom limit from the prize count and shows one element per prize.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using LitJson;

public class MonthPrizeWindow : MonoBehaviour {
    public struct MonthPrize {
        public LadiesMonthlyAttendCtx ctx;
        public int nFlag;
        public int nCurDay;
    }

    public GameObject m_Label_Info;
    public GameObject m_Label_Close;
    public GameObject m_Element_Prefab;
    public GameObject m_PosObj;

    private List<GameObject> m_ElementList = new List<GameObject>();
    private float m_ftMinTop;
    private float m_ftMaxTop;
    private float m_ftDest_Y;

    // 从上往下的自己值
    private float m_ftLeft = -380f;
    private float m_ftTop = 280f;
    private float m_ftHSpace = 195f;
    private float m_ftVSpace = 250f;

    /// <summary>
    /// Only this many elements are created, so prizes beyond the fiftieth get no element.
    /// </summary>
    private int m_nElementNum = 50; //最大但是只有28

    private int m_nElementNumPerPage = 4;

    void Start()
    {
        m_Label_Info.GetComponent<UILabel>().text = "每天登录，得梦幻套装，好礼送不停。";
        m_Label_Close.GetComponent<UILabel>().text = "关闭";

        // Layout values are in UI units and are scaled by 1/960 into world units; e.g. m_ftTop 280
        // gives about 0.2917.
        float leftup_x = m_ftLeft * (1.0f / 960.0f);
        float leftup_y = m_ftTop * (1.0f / 960.0f);
        float span_x = m_ftHSpace * (1.0f / 960.0f);
        float span_y = m_ftVSpace * (1.0f / 960.0f);

        // 初始化列表至最上. 假设的最上面必须是3排
        m_PosObj.transform.position = new Vector3(m_ftLeft * (1.0f / 960.0f), m_ftTop * (1.0f / 960.0f), 0.0f);

        // 滑动范围
        m_ftMinTop = m_ftTop * (1.0f / 960.0f);
        SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);


        // direct the prize window to the top
        m_ftDest_Y = m_ftTop * (1.0f / 960.0f);
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);

        // 初始构建结构
        for (int i = 0; i < m_nElementNum; ++i)
        {
            // The grid has four columns: element i goes to column i % 4 and row i / 4, so element
            // 5 sits one column right of and one row below the first.
            GameObject go = (GameObject)Instantiate(m_Element_Prefab, new Vector3(leftup_x + (i % 4) * span_x, leftup_y - (i / 4) * span_y, 0.0f), Quaternion.identity);
            go.transform.parent = m_PosObj.transform;
            // Indices are sent one-based.
            go.SendMessage("SetIndex", i + 1, SendMessageOptions.DontRequireReceiver);

            m_ElementList.Add(go);
        }

        RefreshElement();
    }

    /// <summary>
    /// On first activation Unity calls OnEnable before Start, so that first RefreshElement finds an
    /// empty element list; Start then builds the list and fills it.
    /// </summary>
    void OnEnable()
    {
        // 初始化列表至最上. 假设的最上面必须是3排
        m_PosObj.transform.position = new Vector3(m_ftLeft * (1.0f / 960.0f), m_ftTop * (1.0f / 960.0f), 0.0f);

        // 滑动范围
        m_ftMinTop = m_ftTop * (1.0f / 960.0f);
        SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);


        // direct the prize window to the top
        m_ftDest_Y = m_ftTop * (1.0f / 960.0f);
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);

        SendMessage("ResetForce", SendMessageOptions.DontRequireReceiver);

        RefreshElement();
    }

    void RefreshElement()
    {
        // The scroll range grows by one row height for every four prizes past the first page,
        // computed as a float; e.g. 28 prizes give (28 - 4) / 4 = 6 rows, and 6 × 250 / 960 =
        // 1.5625 units.
        m_ftMaxTop = m_ftMinTop + m_ftVSpace * (1.0f / 960.0f) * (GameData.m_MonthPrize.Count - m_nElementNumPerPage) / 4f;
        // Fewer than four prizes would give a negative range, so the limit is clamped to the top.
        if (m_ftMaxTop < m_ftMinTop)
        {
            m_ftMaxTop = m_ftMinTop;
        }
        SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);

        // 刷出所有奖励
        for (int i = 0; i < m_ElementList.Count; ++i)
        {
            // Elements past the prize count are hidden, not destroyed, so a later refresh with
            // more prizes can show them again.
            if (i >= GameData.m_MonthPrize.Count)
            {
                m_ElementList[i].SetActive(false);
            }
            else
            {
                m_ElementList[i].SetActive(true);
                m_ElementList[i].SendMessage("SetData", GameData.m_MonthPrize[i], SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void Close() {
        gameObject.SetActive(false);
    }
}
