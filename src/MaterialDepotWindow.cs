/*
 * Lists the materials the player owns. Start positions m_PosObj, sends the top scroll limit,
 * creates 100 rows under it and then calls OnEnable itself. Each OnEnable reads the depot
 * container afresh, recomputes the bottom limit and fills one row per material, hiding the rest.
 * Materials past the hundredth get no row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MaterialDepotWindow : MonoBehaviour {

    public GameObject m_Title_Label;
    public GameObject m_Element_Prefab;

    public GameObject m_PosObj;

    private float m_ftMinTop = 0f;
    private float m_ftMaxTop = 0f;
    private float m_ftDest_Y = 0f;

    private List<GameObject> m_ElementList = new List<GameObject>();

    private float m_ftLeft = -500.0f;
    private float m_ftTop = 80f + 616f;
    private float m_ftVSpace = 12f + 216f;
    private int m_nElementNum = 100;
    private int m_nElementNumPerPage = 6;

    void Start()
    {
        m_Title_Label.GetComponent<UILabel>().text = "素材仓库";

        float pos_x = m_ftLeft * 0.001041667f;
        float pos_y = m_ftTop * 0.001041667f;
        float fVSpace = m_ftVSpace * 0.001041667f;

        // 696 × 0.001041667 ≈ 0.725 is both the list's start height and its top limit, and -500
        // gives an x of about -0.5208.
        m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0f);
        m_ftMinTop = m_ftTop * 0.001041667f;
        SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);
        m_ftDest_Y = m_ftTop * 0.001041667f;
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);

        for (int i = 0; i < m_nElementNum; i++)
        {
            GameObject oo = (GameObject)Instantiate(m_Element_Prefab, new Vector3(pos_x, pos_y, 0f), Quaternion.identity);
            oo.transform.parent = m_PosObj.transform;
            pos_y = pos_y - fVSpace;

            m_ElementList.Add(oo);
        }

        // Unity runs OnEnable before Start on first activation, when there are no rows yet and
        // m_ftMinTop is still 0, so it is called again here.
        OnEnable();
    }

    void OnEnable()
    {
        List<LadiesAsset> data = new List<LadiesAsset>((IEnumerable<LadiesAsset>)Singleton<MaterialDepotHelper>.InStance().mMaterialContainer.Values);
        // Rows are 228 units, about 0.2375, apart with six per page; 10 materials give 0.725 +
        // 0.2375 × 4 = 1.675, and six or fewer clamp to the top.
        m_ftMaxTop = m_ftMinTop + m_ftVSpace * 0.001041667f * (data.Count - m_nElementNumPerPage);
        if (m_ftMaxTop < m_ftMinTop)
            m_ftMaxTop = m_ftMinTop;

        SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);

        for (int i = 0; i < m_ElementList.Count; i++)
        {
            if (i >= data.Count)
            {
                m_ElementList[i].SetActive(false);
            }
            else
            {
                m_ElementList[i].SetActive(true);
                m_ElementList[i].SendMessage("SetMaterialData", data[i], SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
