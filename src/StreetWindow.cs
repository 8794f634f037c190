/*
 * Shows the open material streets as a paged, draggable grid and lets the player view a street's
 * goods or enter it. Start builds a fixed pool of elements under m_PosObj. RefreshElement fills
 * one element per open street and recomputes the page count, while Update moves m_PosObj toward
 * m_vDestPos, which each page change shifts by one page width. DragEvent offsets the grid directly
 * until PressEvent reports the release, and a drag past a small threshold then turns the page.
 * Street data is requested from the server until a reply succeeds, and closing returns to the
 * window that m_nSrc names.
 */
using UnityEngine;
using System.Collections.Generic;

public class StreetWindow : MonoBehaviour {
    public GameObject m_Title_Label;    //素材街
    public GameObject m_Button_LookOver;   //查看详情
    public GameObject m_Button_Enter;   //进入

    public GameObject m_Element_Prefab;
    public GameObject m_PosObj;     //元素对应的父对象 负责拖动
    public GameObject m_PageLabel;

    /// <summary>
    /// Stays -1 until SetSource is called, and -1 matches no branch in MaterialStreet_Close.
    /// </summary>
    private int m_nSrc = -1;    //场景切换0 衣柜服装
    /// <summary>
    /// Stays street 1 until SelectStreet is called with another ID; Enter_Street and
    /// LookOver_Street act on this value.
    /// </summary>
    private int m_nCurStreet = 1;       //当前选择的素材街

    private List<GameObject> m_ElementList = new List<GameObject>();
    /// <summary>
    /// Start multiplies these by 0.001041667 before use: -410.4 becomes about -0.4275, 30 becomes
    /// 0.03125, the 487.2 column gap about 0.5075 and the 470 row gap about 0.4896.
    /// </summary>
    private float m_ftLeft = -410.4f;
    private float m_ftTop = 30f;
    private float m_ftHSpace = 487.2f;   //x方向间隔
    private float m_ftVSpace = 470f;   //y方向间隔
    /// <summary>
    /// The pool is fixed at 20, so open streets past the twentieth get no element.
    /// </summary>
    private int m_nElementNum = 20;       //创建总共数量
    private int m_nElementNumPerPage = 4; //每页显示数量
    /// <summary>
    /// Accumulates during a drag; once its size exceeds 0.01, Update pins the grid to m_vDestPos
    /// plus this offset.
    /// </summary>
    private float m_ftDragDistance = 0;   //鼠标左右拖动的距离
    private Vector3 m_vDestPos = Vector3.zero;

    private int m_nCurPageNum = 1;  //当前的页数
    private int m_nMaxPageNum = 1;  //总页数

    /// <summary>
    /// Set only after a successful reply, so a failed request is retried on the next enable.
    /// </summary>
    private bool m_bGetData = false;

    void Start() {
        m_Title_Label.GetComponent<UILabel>().text = "素材街";
        //创建
        float ftLeft = m_ftLeft * 0.001041667f;
        float ftTop = m_ftTop * 0.001041667f;
        float ftHSapce = m_ftHSpace * 0.001041667f;
        float ftVSpace = m_ftVSpace * 0.001041667f;

        int nCount = 0;
        // The starting position is also the first destination, so Update does not move the grid on
        // the first frame.
        m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0f);
        m_vDestPos = m_PosObj.transform.position;
        for (int i = 0; i < m_nElementNum; ++i) {
            //创建并设置
            GameObject objElement = (GameObject)GameObject.Instantiate(m_Element_Prefab, new Vector3(ftLeft + (nCount % 2) * ftHSapce, ftTop - (nCount / 2) * ftVSpace, 0f), Quaternion.identity);
            objElement.transform.parent = m_PosObj.transform;
            m_ElementList.Add(objElement);

            ++nCount;
            if (m_nElementNumPerPage == nCount)
            {
                nCount = 0;
                // After each group of four the left edge moves one page width to the right, the
                // same step that page changes apply to m_vDestPos.
                ftLeft += 1.1250004f;
            }
        }
        RefreshElement();
    }

    void Update() {
        Vector3 curPos = m_PosObj.transform.position;
        // While a drag offset is pending the grid follows it exactly; otherwise it slides toward
        // m_vDestPos at 3 units per second.
        if (Mathf.Abs(m_ftDragDistance) > 0.01f)
        {
            curPos = m_vDestPos;
            curPos.x += m_ftDragDistance;
        }
        else
        {
            curPos = Vector3.MoveTowards(curPos, m_vDestPos, Time.deltaTime * 3f);
        }
        m_PosObj.transform.position = curPos;
    }

    void OnEnable() {
        if (!m_bGetData)
        {
            Singleton<BusinessStreetHelper>.InStance().OnAskInitializeBusinessStreet(resp =>
                {
                    int nResult = (int)resp["result"];
                    if (nResult == (int)SERVER_ERR_CODE.SERVER_OK)
                    {
                        m_bGetData = true;
                        RefreshElement();
                    }
                    else
                    {
                        GameData.ShowNotice(nResult);
                    }
                });
        }
        else
        {
            RefreshElement();
        }
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    void RefreshElement() {
        //获取数据
        List<BusinessStreetHelper.BusinssStreetTle> pStreetsData = new List<BusinessStreetHelper.BusinssStreetTle>();
        // Open IDs with no table entry are skipped, so element i shows the i-th street that was
        // found, in mOpenBusinessStreet order.
        for (int i = 0; i < Singleton<BusinessStreetHelper>.InStance().mOpenBusinessStreet.Count; ++i)
        {
            BusinessStreetHelper.BusinssStreetTle temStreet = Singleton<BusinessStreetHelper>.InStance().FindBusinessStreet(Singleton<BusinessStreetHelper>.InStance().mOpenBusinessStreet[i]);
            if (temStreet != null)
            {
                pStreetsData.Add(temStreet);
            }
        }

        for (int i = 0; i < m_ElementList.Count; ++i)
        {
            if (i >= pStreetsData.Count)
            {
                m_ElementList[i].SetActive(false);
            }
            else
            {
                m_ElementList[i].SetActive(true);
                m_ElementList[i].SendMessage("SetStreetData", pStreetsData[i], SendMessageOptions.DontRequireReceiver);
            }
        }

        //总页数
        if (pStreetsData.Count % m_nElementNumPerPage == 0)
        {
            m_nMaxPageNum = pStreetsData.Count / m_nElementNumPerPage;
        }
        else
        {
            m_nMaxPageNum = pStreetsData.Count / m_nElementNumPerPage + 1;
        }

        if (m_nMaxPageNum < 1)
        {
            m_nMaxPageNum = 1;
        }

        //更新页号     
        PageNumInfo numInfo = new PageNumInfo();
        numInfo.nCurPage = m_nCurPageNum;
        numInfo.nMaxPage = m_nMaxPageNum;
        m_PageLabel.SendMessage("SetPage", numInfo, SendMessageOptions.DontRequireReceiver);

        //设置当前选择的素材街
        SelectStreet(m_nCurStreet);
    }

    void DragEvent(Vector2 delta) {
        // Scales drag pixels by screen height; a 100-pixel drag on a 1000-pixel-tall screen adds
        // 0.2.
        m_ftDragDistance += delta.x / Screen.height * 2f;
    }

    void PressEvent(bool isDown) {
        if (!isDown)
        {
            // A net drag within ±0.01 counts as no swipe. Past it, the offset is cleared and a
            // leftward drag moves to the next page, a rightward one to the previous page, unless
            // already at the last or first page.
            if (m_ftDragDistance < -0.01f)
            {
                m_ftDragDistance = 0;
                if (m_nCurPageNum < m_nMaxPageNum)
                {
                    m_nCurPageNum++;
                    m_vDestPos.x -= 1.1250004f;
                }
            }
            else if (m_ftDragDistance > 0.01f)
            {
                m_ftDragDistance = 0;
                if (m_nCurPageNum > 1)
                {
                    m_nCurPageNum--;
                    m_vDestPos.x += 1.1250004f;
                }
            }
            //更新页号
            PageNumInfo info = new PageNumInfo();
            info.nCurPage = m_nCurPageNum;
            info.nMaxPage = m_nMaxPageNum;
            m_PageLabel.SendMessage("SetPage", info, SendMessageOptions.DontRequireReceiver);
        }       
    }

    void PageNumAdd() {
        // Works like a leftward swipe; at the last page only the label is refreshed.
        if (m_nCurPageNum < m_nMaxPageNum)
        {
            m_nCurPageNum++;
            m_vDestPos.x -= 1.1250004f;
        }
        //更新页号
        PageNumInfo info = new PageNumInfo();
        info.nCurPage = m_nCurPageNum;
        info.nMaxPage = m_nMaxPageNum;
        m_PageLabel.SendMessage("SetPage", info, SendMessageOptions.DontRequireReceiver);
    }

    void PageNumReduce() {
        if (m_nCurPageNum > 1)
        {
            m_nCurPageNum--;
            m_vDestPos.x += 1.1250004f;
        }
        //更新页号
        PageNumInfo info = new PageNumInfo();
        info.nCurPage = m_nCurPageNum;
        info.nMaxPage = m_nMaxPageNum;
        m_PageLabel.SendMessage("SetPage", info, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 选择素材街
    /// </summary>
    /// <param name="nID">素材街ID</param>
    void SelectStreet(int nID) {
        m_nCurStreet = nID;
        // Every element receives the selected ID, so each one can show or hide its own selection
        // sign.
        for (int i = 0; i < m_ElementList.Count; ++i)
        {
            m_ElementList[i].SendMessage("SelectSign", m_nCurStreet, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// 进入素材街
    /// </summary>
    void Enter_Street() {
        BusinessStreetHelper.BusinssStreetTle pStreet = Singleton<BusinessStreetHelper>.InStance().FindBusinessStreet(m_nCurStreet);
        if (pStreet == null)
        {
            return;
        }

        //体力比较
        if (Singleton<PlayerHelper>.InStance().GetPower() < pStreet.nPower)
        {
            Base.GetInit().m_PayTipWindow.SetActive(true);
            Base.GetInit().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Power, SendMessageOptions.DontRequireReceiver);
        }
        else
        {//返回到素材街
            // Entering hides the street list, opens m_Dial reset to this street, and tells the
            // street scene GirlGetIn.
            Base.GetInit().m_Street.SetActive(false);
            Base.GetInit().m_Dial.SetActive(true);
            Base.GetInit().m_Dial.SendMessage("Reset", m_nCurStreet, SendMessageOptions.DontRequireReceiver);
            Base.GetInit().m_Street_Scene.SendMessage("GirlGetIn", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// 查看素材街详情
    /// </summary>
    void LookOver_Street() {
        BusinessStreetHelper.BusinssStreetTle pStreet = Singleton<BusinessStreetHelper>.InStance().FindBusinessStreet(m_nCurStreet);
        if (pStreet == null)
        {
            return;
        }

        // The list is hidden while the detail window shows the current street's goods; the detail
        // window's Close brings the list back.
        Base.GetInit().m_Street.SetActive(false);
        Base.GetInit().m_StreetDetail.SetActive(true);
        Base.GetInit().m_StreetDetail.SendMessage("Reset", m_nCurStreet, SendMessageOptions.DontRequireReceiver);
    }

    void SetSource(int nSrc) {
        // Records which window opened the street list so that MaterialStreet_Close can reopen it.
        m_nSrc = nSrc;
    }

    void MaterialStreet_Close() {
        GameObject ui = GameObject.FindWithTag("UI");
        ui.GetComponent<Base>().m_Street.SetActive(false);
        ui.GetComponent<Base>().m_Street_Scene.SetActive(false);
        // Values 0, 1 and 2 reopen the attire depot, the material depot or clothing compose; any
        // other value only hides the street windows.
        if (m_nSrc == 0)
        {//服装
            ui.GetComponent<Base>().m_DepotWindow.SetActive(true);
            ui.GetComponent<Base>().m_DepotWindow.SendMessage("Reset", AttireTle.EAvtPart.AVTMAX, SendMessageOptions.DontRequireReceiver);
        }
        else if (m_nSrc == 1)
        {//素材
            ui.GetComponent<Base>().m_MaterialDepotWindow.SetActive(true);
            ui.GetComponent<Base>().m_MaterialDepotWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        }
        else if (m_nSrc == 2)
        {//服饰合成
            ui.GetComponent<Base>().m_ClothingCompose.SetActive(true);
            ui.GetComponent<Base>().m_ClothingCompose.SendMessage("RefreshUI", SendMessageOptions.DontRequireReceiver);
        }
    }
}
