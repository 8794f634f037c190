/*
 * Scrollable clothing list with a long-press info panel. Start pools 150 element instances down a
 * column and gives the scroll bounds to sibling components on the same object. SetClothingData
 * sorts the items, fills the pooled elements and recomputes the bottom scroll bound. PressOne
 * fills the info panel and stamps the press time. Each frame, ShowAttireInfo shows the panel once
 * 0.5 s have passed, and a drag or a release pushes the stamp an hour ahead, which hides it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class Clothing : MonoBehaviour
{
    public GameObject m_Label_Title;
    public GameObject m_Label_Tip_0;
    public GameObject m_Label_Tip_1;
    public GameObject m_AttireInfo_Obj;
    
    public GameObject m_IconObj;
    public GameObject m_NameLabel;
    public GameObject m_InfoLabel;
    public GameObject m_PriceLabel;
    public GameObject m_SalePrizeLabel;

    public GameObject m_GoldObj;
    public GameObject m_GemObj;

    /// <summary>
    /// Time of the last PressOne; a value 3600 s ahead means no pending press.
    /// </summary>
    private float m_ftPressTime = 0.0f;
    public GameObject m_Score_Tip_Label;
    public GameObject m_Score_Label;

    public GameObject m_Element_Prefab;
    public GameObject m_PosObj;
    
    public List<GameObject> m_Lv_List = new List<GameObject>(); 

    private List<AttireTle> m_Data = new List<AttireTle>();
    private List<GameObject> m_ElementList = new List<GameObject>();

    /// <summary>
    /// Pool size; the loops only walk m_ElementList, so items past the 150th are never shown.
    /// </summary>
    private int m_nElementNum = 150;
    private float m_ftVSpace = 320.0f;
    private float m_ftMaxTop = 0.0f;
    /// <summary>
    /// Rows per page, used so the last page ends at the final item.
    /// </summary>
    private int m_nElementNumPerPage = 5;
    private float m_ftDest_Y;
    /// <summary>
    /// Given here in list units and scaled once in Start: 820 × 0.001041667 ≈ 0.854.
    /// </summary>
    private float m_ftMinTop = 820.0f;

    void Start() 
    {
        m_Label_Title.GetComponent<UILabel>().text = "物品信息";
        m_Label_Tip_0.GetComponent<UILabel>().text = "饰品分数：";
        m_Label_Tip_1.GetComponent<UILabel>().text = "购买价格：";

        Vector3 vCreatePos = m_PosObj.transform.position;
        // Per-row step: 320 × 0.001041667 ≈ 0.3333 world units.
        float ftVSpace = m_ftVSpace * 0.001041667f;

        for ( int i = 0; i < m_nElementNum; ++i )
        {
            GameObject game = (GameObject)Object.Instantiate(m_Element_Prefab,
                vCreatePos, Quaternion.identity);
            game.transform.parent = m_PosObj.transform;
            // Elements are numbered from 1, not 0.
            game.SendMessage("SetIndex", i + 1, SendMessageOptions.DontRequireReceiver);
            vCreatePos.y -= ftVSpace;
            m_ElementList.Add(game);
        }

        for ( int i = 0; i < m_ElementList.Count; ++i ) { m_ElementList[i].SetActive(false); }

        m_ftMinTop *= 0.001041667f;
        // Sent to this GameObject, so sibling components receive the scroll bounds.
        SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);
        m_ftDest_Y = m_ftMinTop;
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);

        m_ftPressTime = Time.time + 3600.0f;
        m_AttireInfo_Obj.SetActive(false);
    }

    void Update() 
    {
        ShowAttireInfo();
    }

    void SetClothingData(List<AttireTle> data)
    {
        m_Data = data;

        // Exchange sort, ascending by nMissionAcitve. Since m_Data is the caller's list, the
        // caller's list is reordered in place.
        for ( int i = 0; i < m_Data.Count; ++i )
        {
            for ( int j = i;j < m_Data.Count; ++j )
            {
                if ( m_Data[i].nMissionAcitve > m_Data[j].nMissionAcitve )
                {
                    AttireTle buff = m_Data[i];
                    m_Data[i] = m_Data[j];
                    m_Data[j] = buff;
                }
            }
        }

        // Every new data set scrolls back to the top and resets the force.
        m_ftDest_Y = m_ftMinTop;
        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);
        SendMessage("ResetForce", SendMessageOptions.DontRequireReceiver);
        Vector3 vecPos = m_PosObj.transform.position;
        vecPos.y = m_ftDest_Y;
        m_PosObj.transform.position = vecPos;
        for ( int i = 0; i < m_ElementList.Count; ++i ) 
        {
            if ( i >= m_Data.Count ) { m_ElementList[i].SetActive(false); continue; }
            m_ElementList[i].SetActive(true);

            m_ElementList[i].SendMessage("SetClothingData", m_Data[i], SendMessageOptions.DontRequireReceiver);
        }

        // For 12 items, 0.854 + 0.3333 × 7 ≈ 3.187. For 5 or fewer items the result is at or below
        // the top, and the clamp keeps it at the top.
        m_ftMaxTop = m_ftMinTop + m_ftVSpace * 0.001041667f * (m_Data.Count - m_nElementNumPerPage);
        if ( m_ftMaxTop < m_ftMinTop )
        {
            m_ftMaxTop = m_ftMinTop;
        }

        SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);
        m_ftPressTime = Time.time + 3600.0f;
        m_AttireInfo_Obj.SetActive(false);
    }
    void DragEvent(Vector2 delta)
    {
        // Any drag cancels a pending info display.
        m_ftPressTime = Time.time + 3600.0f;
    }
    void PressEvent(bool isDown)
    {
        // Only a release cancels; a press down leaves the time PressOne set.
        if ( isDown == false )
            m_ftPressTime = Time.time + 3600.0f; 
    }
    void PressOne(int nID)
    {
        UIAtlas atlas = null;
        string szSprite = string.Empty;
        GameObject game = GameObject.FindWithTag("GameData");
        game.GetComponent<GameData>().GetClothingAtlas(nID,
            out atlas, out szSprite);
        m_IconObj.GetComponent<UISprite>().atlas = atlas;
        m_IconObj.GetComponent<UISprite>().spriteName = szSprite;

        AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(nID);
        string strData = string.Empty;
        m_NameLabel.GetComponent<UILabel>().text = tle.strName;
        strData += tle.strDesc;
        
        m_InfoLabel.GetComponent<UILabel>().text = strData;
        strData = string.Empty;
        // For any money type other than Money or Bonds, the price label is empty and the gold and
        // gem objects keep their previous state.
        if ( tle.nDBuyMoneyType == (int)AttireTle.EMoneyType.Money )
        {
            m_GoldObj.SetActive(true);
            m_GemObj.SetActive(false);
            strData = string.Format("×{0}", tle.nDbuyPrice);
        }
        else if ( tle.nDBuyMoneyType == (int)AttireTle.EMoneyType.Bonds )
        {
            m_GoldObj.SetActive(false);
            m_GemObj.SetActive(true);
            strData = string.Format("×{0}", tle.nDbuyPrice);
        }
        m_PriceLabel.GetComponent<UILabel>().text = strData;

        AttireInst inst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(tle.nItemID);
        string strAchieve = "销售奖励：";
        // Known reward types show the amount, then sold/required progress while nPrize is 0 or the
        // claimed text otherwise. An unknown type replaces the whole string.
        switch ( (EAttireAchieveRw)tle.nAchieveRwType )
        {
            case EAttireAchieveRw.EAAR_TYPE_MONEY:
                strAchieve += string.Format("{0}金币,", tle.nAchieveRwNum);
                if ( inst.nPrize == 0)
                {
                    strAchieve += string.Format("完成度:{0}/{1}", inst.nHasSaledNum, tle.nAchieve);
                }
                else
                {
                    strAchieve += "已领取";
                }
                    
                break;
            case EAttireAchieveRw.EAAR_TYPE_GEM:
                strAchieve += string.Format("{0}宝石,", tle.nAchieveRwNum);
                if ( inst.nPrize == 0 )
                {
                    strAchieve += string.Format("完成度:{0}/{1}", inst.nHasSaledNum, tle.nAchieve);
                }
                else
                {
                    strAchieve += "已领取";
                }
                    
                break;
            case EAttireAchieveRw.EAAR_TYPE_POWERMAX:
                strAchieve += string.Format("体力上限+{0},", tle.nAchieveRwNum);
                if ( inst.nPrize == 0 )
                {
                    strAchieve += string.Format("完成度:{0}/{1}", inst.nHasSaledNum, tle.nAchieve);
                }
                else
                {
                    strAchieve += "已领取";
                }
                    
                break;
            default:
                strAchieve = "销售奖励：无";
                break;
        }
        m_SalePrizeLabel.GetComponent<UILabel>().text = strAchieve;

        // Entry i is shown for level i + 1: nLv 3 shows only entry 2, while nLv 0 or a level above
        // the list count hides all of them.
        for ( int i = 0; i < m_Lv_List.Count; ++i )
        {
            if ( i + 1 == tle.nLv ) { m_Lv_List[i].SetActive(true); continue; }
            m_Lv_List[i].SetActive(false);
        }
        // The score appears only for parts at or after AVTMARK; earlier parts blank both labels.
        if ( tle.nPart >= (int)AttireTle.EAvtPart.AVTMARK )
        {
            m_Score_Tip_Label.GetComponent<UILabel>().text = "饰品分数：";
            m_Score_Label.GetComponent<UILabel>().text = string.Format("{0}", tle.nCMark);
        }
        else 
        {
            m_Score_Tip_Label.GetComponent<UILabel>().text = string.Empty;
            m_Score_Label.GetComponent<UILabel>().text = string.Empty;
        }

        // Starts the 0.5 s wait checked by ShowAttireInfo.
        m_ftPressTime = Time.time;
    }

    void ShowAttireInfo()
    {
        // A press at t = 10 shows the panel once Time.time passes 10.5. Cover_Next is then sent
        // every frame while the panel stays visible.
        if ( m_ftPressTime + 0.5f < Time.time)
        {
            m_AttireInfo_Obj.SetActive(true);
            GameObject ui = GameObject.FindWithTag("UI");
            ui.GetComponent<Base>().m_Cover_ChangeAttire_2.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
        }
        else 
        {
            m_AttireInfo_Obj.SetActive(false);

        }
    }
}
