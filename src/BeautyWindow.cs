/*
 * Shows a paged grid of face options for one of three categories (eyes, mouths and decorations),
 * chosen by type 0, 1 or 2. Start builds a fixed pool of element objects laid out page by page
 * under m_PosObj. Reset fills that pool from the category's name list, hides the leftover elements
 * and reports the page counts to m_PageLabel. Paging moves a destination position by one page
 * width, and Update either pins the grid to that destination plus the live drag offset or eases it
 * toward the destination.
 */
using UnityEngine;
using System.Collections.Generic;

public class BeautyWindow : MonoBehaviour {
    public GameObject m_Title_Label;
    private int m_nType;
    public GameObject m_Element_Prefab;
    public GameObject m_PosObj;
    public List<GameObject> m_SelectOn = new List<GameObject>();
    public GameObject m_PageLabel;
    private List<string> m_Eye_NameList = new List<string>();
    private List<string> m_Mouth_NameList = new List<string>();
    private List<string> m_Tattoo_NameList = new List<string>();

    private List<GameObject> m_ElementList = new List<GameObject>();
    /// <summary>
    /// Layout values in the grid's own units; each use multiplies them by 0.001041667 to get
    /// positions, so m_ftLeft -480 becomes about -0.5.
    /// </summary>
    private float m_ftLeft = -480.0f;
    private float m_ftTop = -195.0f;
    private float m_ftHSpace = 254.400f;
    private float m_ftVSpace = 324.0f;
    /// <summary>
    /// Size of the element pool built once in Start; with 8 per page, 30 elements fill 4 page
    /// columns of 8, 8, 8 and 6.
    /// </summary>
    private int m_nElementNum = 30;
    private int m_nElementNumPerPage = 8;

    /// <summary>
    /// m_vDestPos is where the grid settles; m_ftDragDistance is the horizontal offset gathered
    /// during a drag, cleared on release once it passes the 0.01 threshold.
    /// </summary>
    private Vector3 m_vDestPos = Vector3.zero;
    private float m_ftDragDistance = 0.0f;
    private int m_nCurPageNum = 1;
    private int m_nMaxPageNum = 1;
    
	void Start () {
        m_Title_Label.GetComponent<UILabel>().text = string.Format("美容院");

        float ftTopPosX = m_ftLeft * 0.001041667f;
        float ftTopPosY = m_ftTop * 0.001041667f;

        float ftHSpace = m_ftHSpace * 0.001041667f;
        float ftVSpace = m_ftVSpace * 0.001041667f;
        
        // i counts slots within the current page: column i%4 and row i/4 give a 4 by 2 grid, so i
        // = 5 sits in column 1 of the second row.
        int i = 0;
        m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0.0f);
        
        for(int t = 0; t < m_nElementNum; ++t){
            GameObject pElement = (GameObject)Instantiate(m_Element_Prefab, new Vector3(ftTopPosX + (i%4)*ftHSpace, ftTopPosY - (i/4)*ftVSpace, 0.0f), Quaternion.identity);
            pElement.transform.parent = m_PosObj.transform;
            m_ElementList.Add(pElement);
            
            i++;
            // After 8 elements the slot counter restarts and X moves one page width (1.1250004) to
            // the right, the same step the paging code applies to m_vDestPos.
            if(m_nElementNumPerPage == i){
                i = 0;
                ftTopPosX += 1.1250004f;
            }
        }

        // m_nType is assigned only in Reset, so this first fill uses the default 0 (eyes) unless
        // Reset has already run.
        Reset(m_nType);
	}
	
	void Update () {
        Vector3 vPos = m_PosObj.transform.position;

        // While a drag is in progress, the grid follows it directly from the destination.
        // Otherwise it moves toward m_vDestPos at 3 units per second, which also slides it back
        // after a drag that did not change page.
        if (Mathf.Abs(m_ftDragDistance) > 0.01f) {
            vPos = m_vDestPos;
            vPos.x += m_ftDragDistance;
        }
        else
            vPos = Vector3.MoveTowards(vPos, m_vDestPos, Time.deltaTime * 3);

        m_PosObj.transform.position = vPos;
	}

    private void InitData(){
        // Cleared first so that each Reset rebuilds the lists instead of appending another nine
        // names.
        m_Eye_NameList.Clear();
        m_Mouth_NameList.Clear();
        m_Tattoo_NameList.Clear();

        // Each category gets 9 names.
        string strName = string.Format("眼睛1");
        string strName1 = string.Format("眼睛2");
        string strName2 = string.Format("眼睛3");
        string strName3 = string.Format("眼睛4");
        string strName4 = string.Format("眼睛5");
        string strName5 = string.Format("眼睛6");
        string strName6 = string.Format("眼睛7");
        string strName7 = string.Format("眼睛8");
        string strName8 = string.Format("眼睛9");
        m_Eye_NameList.Add(strName);
        m_Eye_NameList.Add(strName1);
        m_Eye_NameList.Add(strName2);
        m_Eye_NameList.Add(strName3);
        m_Eye_NameList.Add(strName4);
        m_Eye_NameList.Add(strName5);
        m_Eye_NameList.Add(strName6);
        m_Eye_NameList.Add(strName7);
        m_Eye_NameList.Add(strName8);

        string strName9 = string.Format("嘴巴1");
        string strName10 = string.Format("嘴巴2");
        string strName11 = string.Format("嘴巴3");
        string strName12 = string.Format("嘴巴4");
        string strName13 = string.Format("嘴巴5");
        string strName14 = string.Format("嘴巴6");
        string strName15 = string.Format("嘴巴7");
        string strName16 = string.Format("嘴巴8");
        string strName17 = string.Format("嘴巴9");
        m_Mouth_NameList.Add(strName9);
        m_Mouth_NameList.Add(strName10);
        m_Mouth_NameList.Add(strName11);
        m_Mouth_NameList.Add(strName12);
        m_Mouth_NameList.Add(strName13);
        m_Mouth_NameList.Add(strName14);
        m_Mouth_NameList.Add(strName15);
        m_Mouth_NameList.Add(strName16);
        m_Mouth_NameList.Add(strName17);

        string strName18 = string.Format("装饰1");
        string strName19 = string.Format("装饰2");
        string strName20 = string.Format("装饰3");
        string strName21 = string.Format("装饰4");
        string strName22 = string.Format("装饰5");
        string strName23 = string.Format("装饰6");
        string strName24 = string.Format("装饰7");
        string strName25 = string.Format("装饰8");
        string strName26 = string.Format("装饰9");
        m_Tattoo_NameList.Add(strName18);
        m_Tattoo_NameList.Add(strName19);
        m_Tattoo_NameList.Add(strName20);
        m_Tattoo_NameList.Add(strName21);
        m_Tattoo_NameList.Add(strName22);
        m_Tattoo_NameList.Add(strName23);
        m_Tattoo_NameList.Add(strName24);
        m_Tattoo_NameList.Add(strName25);
        m_Tattoo_NameList.Add(strName26);
    }

    private void SetSelectFlag(int nIndex) {
        // Tabs are indexed like the types. The tab matching nIndex gets its collider disabled so
        // the current category cannot be picked again, and all others are enabled; toggling each
        // tab off and on makes its enable callbacks run again.
        for (int i = 0; i < m_SelectOn.Count; ++i)
        {
            if (nIndex == i)
            {
                m_SelectOn[i].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                m_SelectOn[i].GetComponent<BoxCollider>().enabled = true;
            }
            m_SelectOn[i].SetActive(false);
            m_SelectOn[i].SetActive(true);
        }
    }

    private void Reset(int nType) {
        // Snaps both the position and the destination to the start, so the grid opens on page 1
        // with no leftover slide target.
        m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0.0f);
        m_vDestPos = m_PosObj.transform.position;

        InitData();

        m_nType = nType;

        SetSelectFlag(m_nType);

        List<Beauty_Info> pList = new List<Beauty_Info>();
        // Each category becomes Beauty_Info entries whose nID is the list index 0 to 8; any other
        // type leaves the list empty.
        switch (nType)
        {
            case 0:
                for (int i = 0; i < m_Eye_NameList.Count; ++i)
                {
                    Beauty_Info info = new Beauty_Info();
                    info.nType = 0;
                    info.nID = i;
                    info.strName = m_Eye_NameList[i];
                    pList.Add(info);
                }
                break;
            case 1:
                for (int i = 0; i < m_Mouth_NameList.Count; ++i)
                {
                    Beauty_Info info = new Beauty_Info();
                    info.nType = 1;
                    info.nID = i;
                    info.strName = m_Mouth_NameList[i];
                    pList.Add(info);
                }
                break;
            case 2:
                for (int i = 0; i < m_Tattoo_NameList.Count; ++i)
                {
                    Beauty_Info info = new Beauty_Info();
                    info.nType = 2;
                    info.nID = i;
                    info.strName = m_Tattoo_NameList[i];
                    pList.Add(info);
                }
                break;
            default:
                break;
        }

        // Pool elements past the list length are hidden, so 9 names activate elements 0 to 8 and
        // hide the other 21.
        for (int i = 0; i < m_ElementList.Count; ++i)
        {
            if (i >= pList.Count)
            {
                m_ElementList[i].SetActive(false);
            }
            else
            {
                m_ElementList[i].SetActive(true);
                m_ElementList[i].SendMessage("SetBeautyData", pList[i], SendMessageOptions.DontRequireReceiver);
            }
        }

        // This is a ceiling division. For example, 9 eyes give 2 pages and 3 items give 1.
        if (pList.Count % m_nElementNumPerPage == 0)
        {
            m_nMaxPageNum = pList.Count / m_nElementNumPerPage;
        }
        else
        {
            m_nMaxPageNum = pList.Count / m_nElementNumPerPage + 1;
        }
        // An empty list gives 0 pages, so this keeps at least one page for the page label.
        if (m_nMaxPageNum < 1)
        {
            m_nMaxPageNum = 1;
        }
        m_nCurPageNum = 1;

        PageNumInfo Info = new PageNumInfo();
        Info.nCurPage = m_nCurPageNum;
        Info.nMaxPage = m_nMaxPageNum;
        m_PageLabel.SendMessage("SetPage", Info, SendMessageOptions.DontRequireReceiver);
    }

    private void DragEvent(Vector2 delta) {
        // Scales the pixel drag by screen height. For example, a 108 pixel drag on a 1080 pixel
        // tall screen adds 0.2.
        m_ftDragDistance += delta.x / Screen.height * 2;
    }

    private void PressEvent(bool isDown) {
        // On release, a left drag beyond 0.01 moves to the next page and a right drag moves back,
        // each bounded by the page range. In both cases the offset is cleared even when the page
        // cannot change, so Update slides the grid back. The label is refreshed on every release.
        if (!isDown)
        {
            if (m_ftDragDistance < -0.01f)
            {
                m_ftDragDistance = 0;
                if (m_nCurPageNum < m_nMaxPageNum)
                {
                    ++m_nCurPageNum;
                    m_vDestPos.x -= 1.1250004f;
                }
            }
            else if (m_ftDragDistance > 0.01f)
            {
                m_ftDragDistance = 0;
                if (m_nCurPageNum > 1)
                {
                    --m_nCurPageNum;
                    m_vDestPos.x += 1.1250004f;
                }
            }
            PageNumInfo Info = new PageNumInfo();
            Info.nCurPage = m_nCurPageNum;
            Info.nMaxPage = m_nMaxPageNum;
            m_PageLabel.SendMessage("SetPage", Info, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void PageNumAdd() {
        // Button form of a left swipe, with the same upper bound and the same page-width step as
        // PressEvent.
        if (m_nCurPageNum < m_nMaxPageNum)
        {
            ++m_nCurPageNum;
            m_vDestPos.x -= 1.1250004f;
        }
        PageNumInfo Info = new PageNumInfo();
        Info.nCurPage = m_nCurPageNum;
        Info.nMaxPage = m_nMaxPageNum;
        m_PageLabel.SendMessage("SetPage", Info, SendMessageOptions.DontRequireReceiver);
    }

    private void PageNumReduce() {
        // Mirror of PageNumAdd, stopping at page 1.
        if (m_nCurPageNum > 1)
        {
            --m_nCurPageNum;
            m_vDestPos.x += 1.1250004f;
        }
        PageNumInfo Info = new PageNumInfo();
        Info.nCurPage = m_nCurPageNum;
        Info.nMaxPage = m_nMaxPageNum;
        m_PageLabel.SendMessage("SetPage", Info, SendMessageOptions.DontRequireReceiver);
    }
}
