/*
 * Runs the achievement screens: a scrolling list of task achievements, the suit achievement entry
 * and category pages, a suit detail popup and a timed tip popup. Windows reach each other through
 * Base.GetInit() fields and SendMessage with DontRequireReceiver, so a misspelled or renamed
 * target method fails silently instead of at compile time. AchieveWindow builds Achieve_Element
 * rows once and fills them from AchieveHelper data in RefreshElement. A row's GetPrize asks
 * AchieveHelper for the reward and, on success, sends RefreshElement back to the window. Each
 * screen change deactivates the current window, activates the next one and then sends it Reset, in
 * that order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Forwards input on a suit achievement element: a click goes to GetPrize on m_Root, while drag
/// deltas and press state go to DragEvent and PressEvent on the suit achieve window held by Base.
/// </summary>
public class SuitAchieve_Element_Event : MonoBehaviour
{
    public GameObject m_Root;

    void OnClick()
    {
        m_Root.SendMessage("GetPrize", SendMessageOptions.DontRequireReceiver);
    }

    void OnDrag( Vector2 delta )
    {
        Base.GetInit().m_SuitAchieveWindow.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
    }

    void OnPress( bool isDown )
    {
        Base.GetInit().m_SuitAchieveWindow.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
    }
}

public class SuitAchieve_Entry : MonoBehaviour
{
    public GameObject m_Label_Title;
    public GameObject m_Label_ToNormal;
    // Use this for initialization
    void Start()
    {
        m_Label_Title.GetComponent<UILabel>().text = "套装成就";
        m_Label_ToNormal.GetComponent<UILabel>().text = "<<任务成就";
    }

    /// <summary>
    /// Returns to the world map: hides the entry page, shows and resets the map window, then sends
    /// ChangeLevel to Base.
    /// </summary>
    void Close()
    {
        Base.GetInit().m_SuitAchieve_Entry.SetActive(false);
        Base.GetInit().m_WorldMapWindow.SetActive(true);
        Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Goes back to the task achievement list, activating it before sending Reset.
    /// </summary>
    void SuitAchieve_Entry_Return()
    {
        Base.GetInit().m_SuitAchieve_Entry.SetActive(false);
        Base.GetInit().m_Achievement.SetActive(true);
        Base.GetInit().m_Achievement.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }
}

public class SuitAchieve_Type : MonoBehaviour
{
    /// <summary>
    /// Compared against ESuitType values cast to int, and passed on as the Reset argument of the
    /// suit achieve window.
    /// </summary>
    public int m_nType;
	// Use this for initialization
	void Start ()
    {
        string name = string.Empty;

        switch (m_nType)
        {
            case (int)ESuitType.ESUIT_TYPE_THEME:
                name = "主题套装";
            break;

            case (int)ESuitType.ESUIT_TYPE_PRE:
                name = "前世之旅";
            break;

            case (int)ESuitType.ESUIT_TYPE_SEASON:
                name = "四季私语";
            break;

            case (int)ESuitType.ESUIT_TYPE_DREAM:
                name = "梦幻国度";
            break;

            case (int)ESuitType.ESUIT_TYPE_ATHM:
                name = "异国风情";
            break;

            case (int)ESuitType.ESUIT_TYPE_FLOWER:
                name = "花神祭";
            break;

            default:
            break;
        }
	}
	
    /// <summary>
    /// The loading overlay is opened for 1.30 seconds and EventFun runs at 1.25, so the window swap
    /// happens while the overlay is still showing.
    /// </summary>
    void OnClick()
    {
        SmallLoading.GetInit().Open(1.30f, false, true);
        Invoke("EventFun", 1.25f);
    }

    /// <summary>
    /// Swaps the entry page for the suit achieve window, passing m_nType to its Reset so it opens
    /// on that category, then advances m_Cover_Achieve.
    /// </summary>
    void EventFun()
    {
        Base.GetInit().m_SuitAchieve_Entry.SetActive(false);
        Base.GetInit().m_SuitAchieveWindow.SetActive(true);
        Base.GetInit().m_SuitAchieveWindow.SendMessage("Reset", m_nType, SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Cover_Achieve.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
    }
}

public class SuitDetailWindow : MonoBehaviour
{
    public GameObject m_Label_Title;
    public GameObject m_Label_Close;
    public GameObject m_Label_Tip_0;
    public GameObject m_Label_Tip_1;
    public GameObject m_Icon_Gold;
    public GameObject m_Icon_Gem;
    public GameObject m_Icon_Material;
    public GameObject m_Icon_Attire;
    public GameObject m_Label_Info;

    SuitHornor m_Data = new SuitHornor();
    /// <summary>
    /// Fixed set of slot objects: Reset shows one per entry of data.ctx and hides the rest, so a
    /// suit with more pieces than slots shows only the first m_Require_List.Count of them.
    /// </summary>
    public List<GameObject> m_Require_List = new List<GameObject>();
    /// <summary>
    /// Level markers; at most the one whose position matches the attire level is shown.
    /// </summary>
    public List<GameObject> m_Lv_List = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        m_Label_Title.GetComponent<UILabel>().text = "套装成就详情";
        m_Label_Close.GetComponent<UILabel>().text = "关闭";
        m_Label_Tip_0.GetComponent<UILabel>().text = "收集全下面的这些衣物：";
        m_Label_Tip_1.GetComponent<UILabel>().text = "可以领取以下奖励：";
    }

    void Reset( SuitHornor data )
    {
        m_Data = data;

        for (int i = 0; i < m_Require_List.Count; i++ )
        {
            if (i >= m_Data.ctx.Count)
            {
                m_Require_List[i].SetActive(false);
                continue;
            }
            else
            {
                m_Require_List[i].SetActive(true);
                m_Require_List[i].SendMessage("SetAttireID", m_Data.ctx[i], SendMessageOptions.DontRequireReceiver);
            }
        }

        // Every reward icon and level marker is hidden first, so only the one for the new reward
        // type is visible even if the previous data used another type.
        m_Icon_Gold.SetActive(false);
        m_Icon_Gem.SetActive(false);
        m_Icon_Material.SetActive(false);
        m_Icon_Attire.SetActive(false);

        for (int i = 0; i < m_Lv_List.Count; i++)
        {
            m_Lv_List[i].SetActive(false);
        }

        string strTemp = string.Empty;

        // data.type picks the reward kind: for money and gems p1 is the amount, for material and
        // attire p1 is the item ID and p2 the count. An unknown type leaves every icon hidden and
        // the label empty.
        EGameItemType nType = (EGameItemType)m_Data.type;
        switch (nType)
        {
            case EGameItemType.EITEM_TYPE_MONEY:
            strTemp = string.Format("{0} 金币", m_Data.p1);
            m_Icon_Gold.SetActive(true);
            break;

            case EGameItemType.EITEM_TYPE_GEM:
            strTemp = string.Format("{0} 宝石", m_Data.p1);
            m_Icon_Gem.SetActive(true);
            break;

            case EGameItemType.EITEM_TYPE_MATERIAL:
            {
                MaterialTle cfgAttire = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_Data.p1);
                // If the material ID is missing from the config the text stays empty, but the icon
                // is still shown under the sprite name "material-" plus the ID, e.g. "material-12"
                // for p1 = 12.
                if (cfgAttire != null)
                {
                    strTemp = string.Format("{0} {1} 个", cfgAttire.strName, m_Data.p2);
                }
                m_Icon_Material.SetActive(true);
                m_Icon_Material.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
                m_Icon_Material.GetComponent<UISprite>().spriteName = string.Format("material-{0}", m_Data.p1);
            }
            break;

            case EGameItemType.EITEM_TYPE_ATTIRE:
                {
                    AttireTle cfgAttire = Singleton<AttireTleHelper>.InStance().FindAttireTle(m_Data.p1);

                    if (cfgAttire != null)
                    {
                        strTemp = string.Format("{0} {1} 件", cfgAttire.strName, m_Data.p2);

                        // Marker i stands for level i + 1: nLv 3 turns on index 2 and hides the
                        // others; a level of 0 or above the list size shows none.
                        for (int i = 0; i < m_Lv_List.Count; i++)
                        {
                            if ((i + 1) == cfgAttire.nLv)
                            {
                                m_Lv_List[i].SetActive(true);
                            }
                            else
                            {
                                m_Lv_List[i].SetActive(false);
                            }
                        }
                    }

                    // The sprite lookup runs even when the config entry is missing, and it needs
                    // an object tagged GameData in the scene.
                    GameObject obj = GameObject.FindWithTag("GameData");
                    UIAtlas atlas = null;
                    string SpriteFrame = string.Empty;
                    obj.GetComponent<GameData>().GetClothingAtlas(m_Data.p1, out atlas, out SpriteFrame);
                    m_Icon_Attire.SetActive(true);
                    m_Icon_Attire.GetComponent<UISprite>().atlas = atlas;
                    m_Icon_Attire.GetComponent<UISprite>().spriteName = SpriteFrame;
                }
                break;

            default:
            break;
        }

        m_Label_Info.GetComponent<UILabel>().text = strTemp;
    }
}

/// <summary>
/// One required-attire slot in the suit detail popup: SetAttireID fills it, and a click opens the
/// try-on window with that piece.
/// </summary>
public class SuitDetail_Element : MonoBehaviour
{
    public GameObject m_IconObj;
    public GameObject m_NameLabel;

    /// <summary>
    /// Stays 0 until SetAttireID runs; OnClick treats 0 as an empty slot and does nothing.
    /// </summary>
    int m_nID;
    public List<GameObject> m_Lv_List = new List<GameObject>();

    void SetAttireID( int nID )
    {
        m_nID = nID;

        GameObject obj = GameObject.FindWithTag("GameData");
        UIAtlas atlas = null;
        string SpriteFrame = string.Empty;
        obj.GetComponent<GameData>().GetClothingAtlas(nID, out atlas, out SpriteFrame);
        m_IconObj.GetComponent<UISprite>().atlas = atlas;
        m_IconObj.GetComponent<UISprite>().spriteName = SpriteFrame;

        // If the attire is not in the config, the name label keeps its previous text while the
        // icon is replaced, and the loop below hides every level marker.
        AttireTle cfgAttire = Singleton<AttireTleHelper>.InStance().FindAttireTle(nID);
        if (cfgAttire != null)
        {
            m_NameLabel.GetComponent<UILabel>().text = cfgAttire.strName;
        }

        for (int i = 0; i < m_Lv_List.Count; i++)
        {
            if (cfgAttire != null && (i + 1) == cfgAttire.nLv)
            {
                m_Lv_List[i].SetActive(true);
            }
            else
            {
                m_Lv_List[i].SetActive(false);
            }
        }
    }

    void OnClick()
    {
        if (m_nID == 0)
        {
            return;
        }

        GameObject objUI = GameObject.FindWithTag("UI");

        // The avatar is built from a one-item ID list, then eyes, mouth and adorn are copied from
        // PlayerHelper, so those parts come from the player rather than from the conversion.
        List<int> ConvertIDs = new List<int>();
        ConvertIDs.Add(m_nID);


        AvtData ctx = GameData.ConvertToAvtDataFromArray(ConvertIDs);
        ctx.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes;
        ctx.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;
        ctx.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;

        // The try-on window is activated first, then cleared with HideAll, given the avatar by
        // Reset, and finally sent the attire ID.
        objUI.GetComponent<Base>().m_TryOnWindow.SetActive(true);
        objUI.GetComponent<Base>().m_TryOnWindow.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        objUI.GetComponent<Base>().m_TryOnWindow.SendMessage("Reset", ctx, SendMessageOptions.DontRequireReceiver);
        objUI.GetComponent<Base>().m_TryOnWindow.SendMessage("SetAttireID", m_nID, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>
/// Clears every PlayerPrefs key as soon as this component starts and writes the emptied store to
/// disk; each load of an object carrying it wipes the saved settings.
/// </summary>
public class PlayerPrefs_Delete : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }
	
	// Update is called once per frame
	void Update ()
    {
	}
}

public class AchieveTipWindow : MonoBehaviour
{
    public GameObject m_InfoLabel;

    /// <summary>
    /// Countdown in seconds; a negative value means no close is pending.
    /// </summary>
    float m_ftCloseDelay = -1.0f;

    // Update is called once per frame
    void Update ()
    {
        Close_Delay();
    }

    /// <summary>
    /// Example: Reset sets 3.0; at 60 frames per second each frame subtracts about 0.0167, so after
    /// about 180 frames the value drops below zero, the object is deactivated and the timer returns
    /// to -1. While the object is inactive Update does not run, so the countdown pauses.
    /// </summary>
    void Close_Delay()
    {
        if (m_ftCloseDelay >= 0.0f)
        {
            m_ftCloseDelay -= Time.deltaTime;

            if (m_ftCloseDelay < 0.0f)
            {
                m_ftCloseDelay = -1.0f;
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Calling Reset again while the tip is shown restarts the full 3 seconds.
    /// </summary>
    void Reset( string strTemp )
    {
        m_InfoLabel.GetComponent<UILabel>().text = strTemp;
        m_ftCloseDelay = 3.0f;
    }
}

public class AchieveWindow : MonoBehaviour
{
    public GameObject m_Title_Label;
    public GameObject m_Label_ToSuit;
    public GameObject m_Element_Prefab;

    public GameObject m_PosObj;
    List<GameObject> m_ElementList = new List<GameObject>();

    /// <summary>
    /// Layout values; each use multiplies them by 0.001041667, so the start position, the row
    /// spacing and the scroll limits share one scale.
    /// </summary>
    float m_ftLeft = -480.0f;
    float m_ftTop = 650.0f + 46.0f;
    float m_ftVSpace = 320.0f;

    /// <summary>
    /// Number of rows created in Start, which caps how many achievements the list can show.
    /// </summary>
    int m_nElementNum = 400;
    int m_nElementNumPerPage = 4;

    /// <summary>
    /// Scroll limits and the scroll target, handed by message to other components on this
    /// GameObject.
    /// </summary>
    float m_ftMinTop;
    float m_ftMaxTop;
    float m_ftDest_Y;

    // Use this for initialization
    void Start ()
    {
        m_Title_Label.GetComponent<UILabel>().text = "成就";
        m_Label_ToSuit.GetComponent<UILabel>().text = "套装成就>>";

        // Worked example: top 696 gives y ≈ 0.725 and spacing 320 gives ≈ 0.333, so row n
        // (counting from 1) starts at 0.725 − 0.333 × (n − 1).
        float x = m_ftLeft * 0.001041667f;
        float y = m_ftTop * 0.001041667f;
        float space = m_ftVSpace * 0.001041667f;

        m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0.0f);

        m_ftMinTop = m_ftTop * 0.001041667f;

        // SendMessage with no target object goes to every component on this GameObject, so
        // whatever handles SetMinTop, SetDest_Y and SetMaxTop must sit beside this script.
        SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);

        m_ftDest_Y = m_ftTop * 0.001041667f;

        SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);

        for (int i = 0; i < m_nElementNum; i++)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(m_Element_Prefab, new Vector3(x, y, 0.0f), Quaternion.identity);
            obj.transform.parent = m_PosObj.transform;

            obj.SendMessage("SetIndex", i + 1, SendMessageOptions.DontRequireReceiver);

            y -= space;

            m_ElementList.Add(obj);
        }

        RefreshElement();
	}

    /// <summary>
    /// Unity calls OnEnable before Start on the first activation, so this first RefreshElement
    /// finds m_ElementList empty and m_ftMinTop at 0; the call at the end of Start does the real
    /// fill. Later activations refresh the rows that already exist.
    /// </summary>
    void OnEnable()
    {
        RefreshElement();
        StatAgent.EntryScene("Chengjiu");
    }

    void RefreshElement()
    {
        List<Achieve> ctxAchieve = new List<Achieve>();

        int nTypePre = -1;
        // Keys are copied to a list and walked in dictionary enumeration order, so which entry
        // counts as the first of its type depends on that order.
        List<int> WillRemoveAttIDList = new List<int>(Singleton<AchieveHelper>.InStance().mAchieves.Keys);
        for (int i = 0; i < WillRemoveAttIDList.Count; i++)
        {
            Achieve achieveData = Singleton<AchieveHelper>.InStance().mAchieves[WillRemoveAttIDList[i]];

            // nTypePre holds the type of the last achievement kept, not the last one seen. Claimed
            // entries are skipped without updating it, so in a run of same-type entries the first
            // unclaimed one is shown. Example: types A (claimed), A, A, B yield the second A and
            // the B. A type that comes back after another type is shown again.
            if (nTypePre == achieveData.nAchieveExpType)
            {
                continue;
            }

            if (achieveData.status.prize != 0)
            {
                continue;
            }

            ctxAchieve.Add(achieveData);
            nTypePre = achieveData.nAchieveExpType;
        }
        
        // Two passes reorder the list: completed entries (progress ≥ target) come first, then
        // unfinished ones, each group keeping its earlier order.
        List<Achieve> TempctxAchieve = new List<Achieve>();
        for (int i = 0; i < ctxAchieve.Count; i++)
        {
            if (ctxAchieve[i].nProgress >= ctxAchieve[i].nAchieveExpParam)
            {
                TempctxAchieve.Add(ctxAchieve[i]);
            }
        }
        for (int i = 0; i < ctxAchieve.Count; i++)
        {
            if (ctxAchieve[i].nProgress < ctxAchieve[i].nAchieveExpParam)
            {
                TempctxAchieve.Add(ctxAchieve[i]);
            }
        }
        ctxAchieve = TempctxAchieve;
        
        // The scroll range grows by one spacing for each entry beyond a page. Example: 10 entries
        // at 4 per page give 0.725 + 0.333 × 6 ≈ 2.725; with 3 entries the result falls below the
        // minimum and is clamped to it.
        m_ftMaxTop = m_ftMinTop + (m_ftVSpace) * 0.001041667f * (float)(ctxAchieve.Count - m_nElementNumPerPage);
        if (m_ftMaxTop < m_ftMinTop)
        {
            m_ftMaxTop = m_ftMinTop;
        }
        SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);

        // Row i gets entry i; rows past the entry count are hidden.
        for (int i = 0; i < m_ElementList.Count; i++)
        {
            if (i >= ctxAchieve.Count)
            {
                m_ElementList[i].SetActive(false);
                continue;
            }
            else
            {
                m_ElementList[i].SetActive(true);
                m_ElementList[i].SendMessage("SetData", ctxAchieve[i], SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnDisable()
    {
        StatAgent.QuitScene("Chengjiu");
    }

    /// <summary>
    /// Same overlay timing as the suit category click: a 1.30-second overlay, with the swap at 1.25
    /// seconds.
    /// </summary>
    void Close()
    {
        SmallLoading.GetInit().Open(1.30f, false, true);
        Invoke("ToWorldMap", 1.25f);
    }

    void ToWorldMap()
    {
        Base.GetInit().m_Achievement.SetActive(false);
        Base.GetInit().m_WorldMapWindow.SetActive(true);
        Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Switches to the suit entry page directly, without the loading overlay.
    /// </summary>
    void AchieveWindow_ToSuit()
    {
        Base.GetInit().m_Achievement.SetActive(false);
        Base.GetInit().m_SuitAchieve_Entry.SetActive(true);
        Base.GetInit().m_SuitAchieve_Entry.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Cover_Achieve.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
    }
}

public class Achieve_Element : MonoBehaviour
{
    public GameObject m_Icon_Gold;
    public GameObject m_Icon_Gem;
    public GameObject m_Icon_Material;
    public GameObject m_Icon_Attire;
    public GameObject m_NameLabel;
    public GameObject m_Info_Label;
    public GameObject m_Progress_Label;
    public GameObject m_Label_State;
    public GameObject m_Sign_Tip;

    Achieve m_Data = new Achieve();

    void SetData( Achieve data )
    {
        // Rows are reused with different data, so every icon is hidden before the matching one is
        // enabled.
        m_Data = data;

        // icon
        m_Icon_Gold.SetActive(false);
        m_Icon_Gem.SetActive(false);
        m_Icon_Material.SetActive(false);
        m_Icon_Attire.SetActive(false);

        m_NameLabel.GetComponent<UILabel>().text = m_Data.strAchieveName;        
        string strTemp = string.Empty;
        strTemp += m_Data.strAchieveDesc;
        strTemp += "\n";

        // nAchievePrizeType picks the reward line: Param1 is the amount for money and gems, and
        // the item ID for material and attire, with Param2 the count.
        EGameItemType nType = (EGameItemType)m_Data.nAchievePrizeType;
        switch (nType)
        {
            case EGameItemType.EITEM_TYPE_MONEY:
                strTemp += string.Format("奖励 {0} 金币", m_Data.nAchievePrizeParam1);
                m_Icon_Gold.SetActive(true);
                break;

            case EGameItemType.EITEM_TYPE_GEM:
            strTemp += string.Format("奖励 {0} 宝石", m_Data.nAchievePrizeParam1);
            m_Icon_Gem.SetActive(true);
            break;

            case EGameItemType.EITEM_TYPE_MATERIAL:
            {
                MaterialTle cfgAttire = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_Data.nAchievePrizeParam1);
                if (cfgAttire != null)
                {
                    strTemp += string.Format("奖励 {0} {1} 个", cfgAttire.strName, m_Data.nAchievePrizeParam2);
                }
                m_Icon_Material.SetActive(true);
                m_Icon_Material.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
                m_Icon_Material.GetComponent<UISprite>().spriteName = string.Format("material-{0}", m_Data.nAchievePrizeParam1);
            }
            break;

            case EGameItemType.EITEM_TYPE_ATTIRE:
            {
                AttireTle cfgAttire = Singleton<AttireTleHelper>.InStance().FindAttireTle(m_Data.nAchievePrizeParam1);
                if (cfgAttire != null)
                {
                    strTemp += string.Format("奖励 {0} {1} 件", cfgAttire.strName, m_Data.nAchievePrizeParam2);
                }

                GameObject obj = GameObject.FindWithTag("GameData");
                UIAtlas atlas = null;
                string SpriteFrame = string.Empty;
                obj.GetComponent<GameData>().GetClothingAtlas(m_Data.nAchievePrizeParam1, out atlas, out SpriteFrame);
                m_Icon_Attire.SetActive(true);
                m_Icon_Attire.GetComponent<UISprite>().atlas = atlas;
                m_Icon_Attire.GetComponent<UISprite>().spriteName = SpriteFrame;
            }
            break;

            default:
            break;
        }
        
        m_Info_Label.GetComponent<UILabel>().text = strTemp;

        // Shows progress against the target, e.g. "3/10".
        m_Progress_Label.GetComponent<UILabel>().text = string.Format("{0}/{1}", m_Data.nProgress, m_Data.nAchieveExpParam);

        m_Sign_Tip.SetActive(false);

        // Three states are checked in order: unfinished, finished but unclaimed (which also shows
        // m_Sign_Tip), and claimed. Each text is wrapped in colour tags, with "[-]" closing the
        // colour.
        if (m_Data.nProgress < m_Data.nAchieveExpParam)
        {
            m_Label_State.GetComponent<UILabel>().text = string.Format("{0}未完成{1}", "[3D2839]", "[-]");
        }
        else if (m_Data.status.prize == 0)
        {
            m_Label_State.GetComponent<UILabel>().text = string.Format("{0}点击领取{1}", "[FF6D3B]", "[-]");
            m_Sign_Tip.SetActive(true);
        }
        else
        {
            m_Label_State.GetComponent<UILabel>().text = string.Format("{0}已领取{1}", "[48B4D7]", "[-]");
        }
    }

    void SelectOne()
    {
    }

    void GetPrize()
    {
        // Cover_Next is sent before any check, so it advances on every click, even when nothing
        // can be claimed.
        Base.GetInit().m_Cover_Achieve.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
        // Only an achievement that is complete and still unclaimed goes on to the request.
        if (m_Data.nProgress < m_Data.nAchieveExpParam)
        {
            return;
        }

        if (m_Data.status.prize == 0)
        {

        }
        else
        {
            return;
        }

        // Result 2 counts as success: the reward item from the reply is shown, and the list window
        // is told to RefreshElement, which drops the now-claimed entry. Any other result is passed
        // to ShowNotice.
        Singleton<AchieveHelper>.InStance().OnAskAchievePrize(m_Data.nAchieveID,
        (LitJson.JsonData resp) =>
        {
            int result = (int)resp["result"];
            if (2 == result)
            {
                int nAchieveID = (int)resp["aid"];
                GameData.ShowItemGet(new ItemDesc()
                {
                    param = (int)resp["item"]["param"],
                    type = (int)resp["item"]["type"]
                });

                Base.GetInit().m_Achievement.SendMessage("RefreshElement", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameData.ShowNotice(result);
            }
        }
        );
    }
}

public class Aide_OtherPlayer : MonoBehaviour
{
    void Reset()
    {
    }
}

public class Aide_Window : MonoBehaviour
{
    void Reset()
    {
    }
}
