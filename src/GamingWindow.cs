/*
 * Drives a three-mode draw window. Reset, sent by Gaming_Switch, picks the mode and calls SetInfo.
 * SetInfo unlocks the mode buttons, shows the matching tip and button group, and works out prices
 * and free-draw counts from MagicRoomHelper. The first successful Reset also fetches initial data
 * from the server. EnterCurMode, sent by Gaming_Enter, checks the balance against the price and
 * locks the buttons. ExecGaming, sent by Gaming_Play or Gaming_CrazyGold, sends the draw request,
 * and every reply to it ends in SetInfo.
 */
using UnityEngine;




public class GamingWindow : MonoBehaviour {

    //抽选窗口

    public GameObject m_Title_Label;

    public GameObject m_Button_Mode_0;
    public GameObject m_Button_Mode_1;
    public GameObject m_Button_Mode_2 ;

    public GameObject m_Button_Tip_0;
    public GameObject m_Button_Tip_1;
    public GameObject m_Button_Tip_2;

    public GameObject m_ButtonGroup_0;
    public GameObject m_ButtonGroup_1;
    public GameObject m_ButtonGroup_2;

    public GameObject m_Label_Tip_0;
    public GameObject m_Label_Tip_1;
    public GameObject m_Label_Tip_2;

    /// <summary>
    /// Selected mode that SetInfo, EnterCurMode and ExecGaming all branch on; any other value makes
    /// SetInfo hide every tip and group, while the other two return without doing anything.
    /// </summary>
    private EUI_Type m_eType = EUI_Type.Gaming_Gold;

    /// <summary>
    /// Prices cached by the last SetInfo and checked by EnterCurMode: gold for the single draw,
    /// gems for the gem draw.
    /// </summary>
    private int m_nMi_Price = 0;
    private int m_nHuan_Price = 0;

    public GameObject m_Cover_Obj;

    public GameObject m_Label_Free_0;
    public GameObject m_Label_Free_2;

    /// <summary>
    /// Set only after a successful init reply, so Reset keeps asking the server until one succeeds
    /// and never asks again after that.
    /// </summary>
    bool isAskServer = false;

	
	
	void Start () {
        m_Title_Label.GetComponent<UILabel>().text = "童话镇";
	}
	
	/// <summary>
	/// Reads every counter fresh on each call, which is why each server reply calls it again to
	/// refresh prices, counts and buttons.
	/// </summary>
	void SetInfo()
    {
        //魔镜屋按钮
        m_Button_Mode_0.GetComponent<BoxCollider>().enabled = true;
        m_Button_Mode_0.SetActive(false);
        m_Button_Mode_0.SetActive(true);
        //梦境之镜
        m_Button_Mode_1.GetComponent<BoxCollider>().enabled = true;
        m_Button_Mode_1.SetActive(false);
        m_Button_Mode_1.SetActive(true);
        //幻变之镜
        m_Button_Mode_2.GetComponent<BoxCollider>().enabled = true;
        m_Button_Mode_2.SetActive(false);
        m_Button_Mode_2.SetActive(true);

        m_Cover_Obj.SetActive(true);

        //提示和开始
        switch (m_eType)
        {
            case EUI_Type.Gaming_Gold:
                {
                    m_Button_Tip_0.SetActive(true);
                    m_Button_Tip_1.SetActive(false);
                    m_Button_Tip_2.SetActive(false);

                    m_ButtonGroup_0.SetActive(true);
                    m_ButtonGroup_1.SetActive(false);
                    m_ButtonGroup_2.SetActive(false);
                }
                break;
            case EUI_Type.Gaming_CrazyGold:
                {
                    m_Button_Tip_0.SetActive(false);
                    m_Button_Tip_1.SetActive(true);
                    m_Button_Tip_2.SetActive(false);

                    m_ButtonGroup_0.SetActive(false);
                    m_ButtonGroup_1.SetActive(true);
                    m_ButtonGroup_2.SetActive(false);
                }
                break;
            case EUI_Type.Gaming_Gem:
                {
                    m_Button_Tip_0.SetActive(false);
                    m_Button_Tip_1.SetActive(false);
                    m_Button_Tip_2.SetActive(true);

                    m_ButtonGroup_0.SetActive(false);
                    m_ButtonGroup_1.SetActive(false);
                    m_ButtonGroup_2.SetActive(true);
                }
                break;
            default:
                {
                    m_Button_Tip_0.SetActive(false);
                    m_Button_Tip_1.SetActive(false);
                    m_Button_Tip_2.SetActive(false);

                    m_ButtonGroup_0.SetActive(false);
                    m_ButtonGroup_1.SetActive(false);
                    m_ButtonGroup_2.SetActive(false);
                }
                break;
        }

        string strTip = string.Empty;
        // Count of free draws used today. Once it reaches the daily free count, a draw costs the
        // ticket gold; before that it costs 0.
        int nMiTimes = Singleton<MagicRoomHelper>.InStance().mMiHouseFreeTime;
        if (nMiTimes >= Singleton<MagicRoomHelper>.InStance().mMiRoomDailyFreeTimes)
        {
            // The free case below still formats the tip with 0, so the text always matches the
            // price stored in m_nMi_Price.
            strTip = string.Format("只需 {0} 金币就能抽选一次哟~", Singleton<MagicRoomHelper>.InStance().mMiRoomTicketGold);
            m_nMi_Price = Singleton<MagicRoomHelper>.InStance().mMiRoomTicketGold;
        }
        else
        {
            strTip = string.Format("只需 {0} 金币就能抽选一次哟~", 0);
            m_nMi_Price = 0;
        }
        m_Label_Tip_0.GetComponent<UILabel>().text = strTip;

        strTip = string.Format("{0} 金币体验3秒连抽", Singleton<MagicRoomHelper>.InStance().mMengRoomTicketGold);
        strTip += "\n";
        strTip += "~Are you ready?";
        m_Label_Tip_1.GetComponent<UILabel>().text = strTip;

        // The gem price steps up with use. With 1 daily free draw: used 0 costs 0, used 1 costs
        // the second-time price, used 2 the third-time price, and 3 or more the full gem ticket.
        int nHuanTimes = Singleton<MagicRoomHelper>.InStance().mHuanHouseFreeTime;

        m_nHuan_Price = 0;

        if (nHuanTimes == Singleton<MagicRoomHelper>.InStance().mHuanRoomDailyFreeTimes)
        {
            m_nHuan_Price = Singleton<MagicRoomHelper>.InStance().mHuanRoomSecondTimesAgio;
        }
        else if (nHuanTimes == Singleton<MagicRoomHelper>.InStance().mHuanRoomDailyFreeTimes + 1)
        {
            m_nHuan_Price = Singleton<MagicRoomHelper>.InStance().mHuanRoomThirdTimesAgio;
        }
        else if (nHuanTimes >= Singleton<MagicRoomHelper>.InStance().mHuanRoomDailyFreeTimes + 2)
        {
            m_nHuan_Price = Singleton<MagicRoomHelper>.InStance().mHuanRoomTicketGems;
        }
        m_Label_Tip_2.GetComponent<UILabel>().text = string.Format("花费 {0} 宝石抽选梦幻卡牌一次，百分百获取超级稀有的物品哦~", m_nHuan_Price);

        // Used counts are capped at the daily allowance so the remaining-free label never goes
        // negative; a daily allowance of 3 with 5 used shows 0/3.
        if (nMiTimes > Singleton<MagicRoomHelper>.InStance().mMiRoomDailyFreeTimes)
        {
            nMiTimes = Singleton<MagicRoomHelper>.InStance().mMiRoomDailyFreeTimes;
        }
        m_Label_Free_0.GetComponent<UILabel>().text = string.Format("免费次数：{0}/{1}", 
            Singleton<MagicRoomHelper>.InStance().mMiRoomDailyFreeTimes - nMiTimes,
            Singleton<MagicRoomHelper>.InStance().mMiRoomDailyFreeTimes);

        if (nHuanTimes > Singleton<MagicRoomHelper>.InStance().mHuanRoomDailyFreeTimes)
        {
            nHuanTimes = Singleton<MagicRoomHelper>.InStance().mHuanRoomDailyFreeTimes;
        }
        m_Label_Free_2.GetComponent<UILabel>().text = string.Format("免费次数：{0}/{1}", 
            Singleton<MagicRoomHelper>.InStance().mHuanRoomDailyFreeTimes - nHuanTimes,
            Singleton<MagicRoomHelper>.InStance().mHuanRoomDailyFreeTimes);
    }

    /// <summary>
    /// Called when the mode is switched. The view is drawn at once from the current counters, and
    /// drawn again when the init reply arrives.
    /// </summary>
    void Reset(EUI_Type eType)
    {
        m_eType = eType;
        SetInfo();

        if (false == isAskServer)
        {
            Singleton<MagicRoomHelper>.InStance().OnAskMagicRoomInitialize((resp) =>
            {
                int result = (int)resp["result"];
                // Result 2 is the only value treated as success, here and in the draw replies; any
                // other code goes to ShowNotice.
                if (result == 2)
                {
                    isAskServer = true;
                    SetInfo();
                }
                else
                {
                    GameData.ShowNotice(result);
                }
            });
        }
    }

    //进入模式
    void EnterCurMode()
    {
        // Finds the UI root by tag to reach the pay-tip and countdown windows that Base holds.
        GameObject baseObj = GameObject.FindWithTag("UI");
        switch(m_eType)
        {
            case EUI_Type.Gaming_Gold:
                {
                    // If the gold is below the cached price, the pay-tip window opens in gold mode
                    // and the buttons stay unlocked.
                    if (Singleton<PlayerHelper>.InStance().GetMoney() < m_nMi_Price)
                    {
                        baseObj.GetComponent<Base>().m_PayTipWindow.SetActive(true);
                        baseObj.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, SendMessageOptions.DontRequireReceiver);
                        return;
                    }
                }
                break;
            case EUI_Type.Gaming_CrazyGold:
                {
                    // The rapid gold mode checks the live ticket price rather than a cached one.
                    // If the gold is enough, it opens the ready countdown and then falls through
                    // to lock the buttons.
                    if(Singleton<PlayerHelper>.InStance().GetMoney() < Singleton<MagicRoomHelper>.InStance().mMengRoomTicketGold)
                    {
                        baseObj.GetComponent<Base>().m_PayTipWindow.SetActive(true);
                        baseObj.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, SendMessageOptions.DontRequireReceiver);
                        return;
                    }

                    //弹出倒计时
                    baseObj.GetComponent<Base>().m_1v1_ReadyToGo.SetActive(true);
                    baseObj.GetComponent<Base>().m_1v1_ReadyToGo.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                }
                break;
            case EUI_Type.Gaming_Gem:
                {
                    if (Singleton<PlayerHelper>.InStance().GetGem() < m_nHuan_Price)
                    {
                        baseObj.GetComponent<Base>().m_PayTipWindow.SetActive(true);
                        baseObj.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gem, SendMessageOptions.DontRequireReceiver);
                        return;
                    }
                    
                }
                break;
            // An unknown mode returns before anything is locked.
            default:
                return;
        }        

        // Disables the mode buttons' colliders and hides the cover and tip buttons while a draw
        // runs; the button group for the current mode stays shown.
        m_Button_Mode_0.GetComponent<BoxCollider>().enabled = false;
        m_Button_Mode_0.SetActive(false);
        m_Button_Mode_0.SetActive(true);
        //梦幻之镜
        m_Button_Mode_1.GetComponent<BoxCollider>().enabled = false;
        m_Button_Mode_1.SetActive(false);
        m_Button_Mode_1.SetActive(true);
        //幻变之镜
        m_Button_Mode_2.GetComponent<BoxCollider>().enabled = false;
        m_Button_Mode_2.SetActive(false);
        m_Button_Mode_2.SetActive(true);

        m_Cover_Obj.SetActive(false);


        m_Button_Tip_0.SetActive(false);
        m_Button_Tip_1.SetActive(false);
        m_Button_Tip_2.SetActive(false);
    }

    void Play_Start()
    {
        // Sends GamingStart to all three groups. Groups with no handler ignore it under
        // DontRequireReceiver; a group carrying Gaming_CrazyGold restarts its timed round.
        m_ButtonGroup_0.SendMessage("GamingStart", SendMessageOptions.DontRequireReceiver);
        m_ButtonGroup_1.SendMessage("GamingStart", SendMessageOptions.DontRequireReceiver);
        m_ButtonGroup_2.SendMessage("GamingStart", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// nNum is used only by the rapid gold mode, where Gaming_CrazyGold passes its tap count;
    /// Gaming_Play sends 0. Every reply, success or failure, ends with SetInfo.
    /// </summary>
    void ExecGaming(int nNum)
    {
        switch (m_eType)
        {
            case EUI_Type.Gaming_Gold:
                {
                    Singleton<MagicRoomHelper>.InStance().OnAskMi((resp) =>
                    {
                        int result = (int)resp["result"];
                        if (result == 2)
                        {
                            // A single-draw reply carries one reward under "item", with integer
                            // type and param fields.
                            int itemtype=(int)resp["item"]["type"];
                            int itemparam=(int) resp["item"]["param"];

                            ItemDesc tempItem = new ItemDesc();
                            tempItem.type = itemtype;
                            tempItem.param = itemparam;

                            GameData.ShowItemGet(tempItem);
                            SetInfo();
                        }
                        else
                        {
                            GameData.ShowNotice(result);
                            SetInfo();
                        }
                    });
                }
                break;
            case EUI_Type.Gaming_CrazyGold:
                {
                    Singleton<MagicRoomHelper>.InStance().OnAskMeng(nNum, (resp) =>
                    {
                        int result = (int)resp["result"];
                        if (result == 2)
                        {
                            ItemDesc item = new ItemDesc();
                    
                            // The rapid-draw reply lists every reward under "prizes", and each one
                            // is shown in turn through ShowItemGet.
                            for (int i = 0; i < resp["prizes"].Count; i ++)
                            {
						        item.type = (int)resp["prizes"][i]["type"];
						        item.param = (int)resp["prizes"][i]["param"];
						        GameData.ShowItemGet(item);
                            }
                            
                            SetInfo();
                        }
                        else
                        {
                            GameData.ShowNotice(result);
                            SetInfo();
                        }
                    });
                }
                break;
            case EUI_Type.Gaming_Gem:
                {
                    Singleton<MagicRoomHelper>.InStance().OnAskHuan((resp) =>
                    {
                        int result = (int)resp["result"];
                        if (result == 2)
                        {
                            ItemDesc tempItem = new ItemDesc();
                            // The gem-draw reply names its single reward "prize", not "item".
                            tempItem.type = (int)resp["prize"]["type"];
                            tempItem.param = (int)resp["prize"]["param"];


                            GameData.ShowItemGet(tempItem);
                            SetInfo();
                        }
                        else
                        {
                            GameData.ShowNotice(result);
                            SetInfo();
                        }
                    });
                }
                break;
            default:
                return;
        }

        // The buttons unlock only in the reply handlers above, once the server has answered.
    }

    void Close_GamingWindow()
    {
        // Invoke delays the world-map swap by 1.25 s so it happens after the SmallLoading overlay
        // opened here is up.
        SmallLoading.GetInit().Open(1.3f, false, true);
        Invoke("ToWorldMap", 1.25f);
    }

    //打开世界地图
    void ToWorldMap()
    {
        // Hides this window through Base, shows and resets the world map, then tells the UI root
        // to ChangeLevel.
        GameObject tempObj = GameObject.FindWithTag("UI");

        tempObj.GetComponent<Base>().m_GamingWindow.SetActive(false);

        tempObj.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
        tempObj.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        tempObj.SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }

    void OnEnable()
    {
        // Scene statistics come in pairs: enabling records entry, and OnDisable records the exit
        // under the same name.
        StatAgent.EntryScene("Tonghuazhen");
    }

    void OnDisable()
    {
        StatAgent.QuitScene("Tonghuazhen");
    }
}
