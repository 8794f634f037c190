/*
 * Holds the scene's UI window objects and a set of static handlers that turn game notifications
 * into popups. Each static handler takes a (uint param, int val) pair and finds the Base on the
 * object tagged "UI". It then checks which windows are active to decide whether to show the
 * get-item window, show a tip, or hold the item back. While the mission score window is active,
 * game events and some gold and material gains are queued in static lists, and ExecEvent and
 * ExecMaterialGain release them later. Instance fields also track progress through a cached list
 * of theme mission IDs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Engine;
using Engine.Utility;

public class Base : MonoBehaviour {

    static public int m_nPK_Time = 0;

    GameObject m_GameData;

    /// <summary>
    /// Theme run state: progress is the index into m_Theme_ID_Cache that GetOneTheme reads, the
    /// total grows through TotalScore_Add, and ResetThemeProgress sets retry to 3.
    /// </summary>
    public int m_nTheme_Progress = 0;
    public int m_nTheme_Total = 0;
    public int m_nTheme_Retry = 0;
    public List<int> m_Theme_ID_Cache = new List<int>();

    /// <summary>
    /// Gains held back while the mission score window is shown; ExecMaterialGain replays them in
    /// arrival order and empties the list. Being static, the list outlives any single Base
    /// instance.
    /// </summary>
    private static List<GetItemWindow.Item_Get> m_MaterialGainCache = new List<GetItemWindow.Item_Get>();
    private static List<uint> m_NewbieCache = new List<uint>();
    /// <summary>
    /// Event IDs deferred by ReceiveGameEvent; ExecEvent releases them one at a time from the
    /// front.
    /// </summary>
    private static List<uint> m_EventCache = new List<uint>();

    /// <summary>
    /// Last values delivered by ReceiveAttireMagicResult and ReceiveMissionScore, read back through
    /// their static getters; each delivery overwrites the previous one.
    /// </summary>
    private static uint m_nAttireMagicResult = 0;
    private static int m_nScoreResult = 0;
    private int m_nNewMission = 1;
    public static int m_nNewMissionPoint = 0;

    /// <summary>
    /// Window and scene objects assigned in the Inspector; the static handlers reach them through
    /// the object tagged UI and switch them on or off.
    /// </summary>
    public GameObject m_MovieWindow;
    public GameObject m_StartWindow;
    public GameObject m_MainWindow;
    public GameObject m_WorldMapWindow;
    public GameObject m_DepotWindow;
    public GameObject m_MaterialDepotWindow;
    public GameObject m_MaterialInfo;
    public GameObject m_ClothingList;
    public GameObject m_ClothingCompose;
    public GameObject m_ChangeClothing;
    public GameObject m_AinShop;
    public GameObject m_AinShop_Scene;
    public GameObject m_Girl;
    public GameObject m_SaleTarget;
    public GameObject m_Aide;
    public GameObject m_Counter;
    public GameObject m_Street;
    public GameObject m_Street_Scene;
    public GameObject m_Dial;
    public GameObject m_Mission;
    public GameObject m_MissionConfirm;
    public GameObject m_WhiteCover;
    GameObject m_Level;
    public GameObject m_Tip;
    public GameObject m_ConfirmWindow;
    public GameObject m_Take_Pic;
    public GameObject m_MissionScore;
    public GameObject m_Egg;
    public GameObject m_EventWindow;
    public GameObject m_PlayerWindow;
    public GameObject m_OrderWindow;
    public GameObject m_OrderDetail;
    public GameObject m_OrderConfirm;
    public GameObject m_OrderResult;
    public GameObject m_ShopRefitWindow;
    public GameObject m_RefitConfirm;
    public GameObject m_AttireMagicWindow;
    public GameObject m_AttireMagicScene;
    public GameObject m_AttireMagicConfirm;
    public GameObject m_LotteryCoilWindow;
    public GameObject m_GetItemWindow;
    public GameObject m_StreetDetail;
    public GameObject m_SuperfluityWindow;
    public GameObject m_Beauty_BG;
    public GameObject m_Beauty_UI;
    public GameObject m_Beauty_Enter_Confirm;
    public GameObject m_Beauty_Leave_Confirm;
    public GameObject m_ComposeEffect;
    public GameObject m_NewbieWindow;
    public GameObject m_TransitionWindow;
    public GameObject m_CheckWindow;
    public GameObject m_CheckConfirm;
    public GameObject m_Exchange_BG;
    public GameObject m_Exchange_UI;
    public GameObject m_Attire_Beauty;
    public GameObject m_Attire_Mark;
    public GameObject m_DayTaxis;
    public GameObject m_WeekTaxis;
    public GameObject m_MissionTaxis;
    public GameObject m_AttireInfo;
    public GameObject m_UserName;
    public GameObject m_Friend;
    public GameObject m_Attire_Display;
    public GameObject m_Attire_Theme;
    public GameObject m_Theme_Taxis;
    public GameObject m_Achievement;
    public GameObject m_ScoreBreakWindow;
    public GameObject m_MessageCenter;
    public GameObject m_PrizeCenter;
    public GameObject m_LogInPrize;
    public GameObject m_OtherPlayerShop_UI;
    public GameObject m_OtherPlayerShop_Scene;
    public GameObject m_OtherPlayerCounter;
    public GameObject m_OtherPlayerAide;
    public GameObject m_PK_UI;
    public GameObject m_PK_BG_Ain;
    public GameObject m_PK_BG_Other;
    public GameObject m_Mission_Exit_Confirm;
    public GameObject m_Change_Exit_Confirm;
    public GameObject m_ThemeScore;
    public GameObject m_StarCostWindow;
    public GameObject m_ThemePrizeWindow;
    public GameObject m_AchieveTipWindow;
    public GameObject m_Cover_ChangeAttire;
    public GameObject m_Cover_ToDepot;
    public GameObject m_Cover_ToAinShop;
    public GameObject m_Cover_To_1v1;
    public GameObject m_Cover_To_3_Match;
    public GameObject m_Cover_Gaming;
    public GameObject m_Cover_AttireMagic;
    public GameObject m_Cover_SetAttire;
    public GameObject m_Cover_Exchange;
    public GameObject m_Cover_Check;
    public GameObject m_Cover_Achieve;
    public GameObject m_Cover_ChangeAttire_2;
    public GameObject m_Cover_ChangeAttire_3;
    public GameObject m_Cover_ToDepot_2;
    public GameObject m_Cover_ToDepot_3;
    public GameObject m_Cover_ToFreeChange;
    public GameObject m_Cover_ToMapSwitch;
    public GameObject m_Theme_BG;
    public GameObject m_Theme_UI;
    public GameObject m_TouchEffect_UI;
    public GameObject m_MissionTipWindow;
    public GameObject m_LoadingWindow;
    public GameObject m_MapSwitchWindow;
    public GameObject m_TryOnWindow;
    public GameObject m_ExchangeDetail;
    public GameObject m_QuickBuyWindow;
    public GameObject m_GamingWindow;
    public GameObject m_ExitGameWindow;
    public GameObject m_1v1_Entry;
    public GameObject m_1v1_StarCost;
    public GameObject m_1v1_Prize;
    public GameObject m_1v1_RefreshCost;
    public GameObject m_1v1_FailTip;
    public GameObject m_1v1_Relive;
    public GameObject m_1v1_ReliveCost;
    public GameObject m_1v1_PrizeTip;
    public GameObject m_1v1_Continue;
    public GameObject m_1v1_Match_OK;
    public GameObject m_1v1_Taxis;
    public GameObject m_1v1_Play;
    public GameObject m_1v1_Result;
    public GameObject m_1v1_Exit;
    public GameObject m_1v1_ReadyToGo;
    public GameObject m_PrizeTip_Theme;
    public GameObject m_PrizeTip_Display;
    public GameObject m_PrizeTip_1v1;
    public GameObject m_AchieveCompassWindow;
    public GameObject m_RankUpWindow;
    public GameObject m_DelayWindow;
    public GameObject m_MallWindow;
    public GameObject m_GamePlacardWindow;
    public GameObject m_MonthPrizeWindow;
    public GameObject m_MonthReAttendConfirm;
    public GameObject m_SuitAchieve_Entry;
    public GameObject m_SuitAchieveWindow;
    public GameObject m_SuitAchieveDetailWindow;
    public GameObject m_PrizePreviewWindow;
    public GameObject m_MatchEntryWindow;
    public GameObject m_NewbieTipWindow;
    public GameObject m_PayTipWindow;
    public GameObject m_InviteCodeWindow;
    public GameObject m_FailTipWindow;
    public GameObject m_FailTipCost;
    public GameObject m_ActiveWindow;
    public GameObject m_ActivePrizeWindow;
    public GameObject m_ActivitiesWindow;
    public GameObject m_MissionMapWindow;
    public GameObject m_ExchangeCodeWindow;

    static Base pInit = null;
    /// <summary>
    /// Returns the cached instance. Awake stores itself there, so after any Awake this does no
    /// search; before that it falls back to the object FindWithTag returns for the UI tag.
    /// </summary>
    public static Base GetInit() {
        if (pInit == null) {
            pInit = GameObject.FindWithTag("UI").GetComponent<Base>();
        }
        return pInit;
    }

	void Awake() {
        // Overwrites the cache unconditionally, so if more than one Base exists, the last one to
        // wake is returned.
        pInit = this;
	}

    void ChangeLevel() {
        // Activates the map before sending ChangeLevel, while DeleteLevel sends first and
        // deactivates after, so in both cases the window is active when it gets the message.
        m_MissionMapWindow.SetActive(true);
        m_MissionMapWindow.SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }

    void DeleteLevel() {
        m_MissionMapWindow.SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
        m_MissionMapWindow.SetActive(false);
    }

    public int GetNewMission()
    {
        return m_nNewMission;
    }

    void TriggerEvent(uint nID) { 
    }

    static public void RegisterAllAction() { 
    }

    static void AttireSaleAchieve(uint param, int val) {
        // Builds the tip text from the attire table row for param: the attire name, then a reward
        // phrase chosen by nAchieveRwType. For example, the money type with nAchieveRwNum 500
        // appends +500 followed by the gold-coin word. An unknown ID shows nothing, and val is
        // ignored.
        AttireTle pInfo = Singleton<AttireTleHelper>.InStance().FindAttireTle((int)param);
        if (pInfo != null)
        {
            string strLabel = string.Format("{0} 销售目标达成,", pInfo.strName);
            switch ( (EAttireAchieveRw)pInfo.nAchieveRwType )
            {
                case EAttireAchieveRw.EAAR_TYPE_MONEY:
                    strLabel += string.Format("+{0}金币", pInfo.nAchieveRwNum);
                    break;
                case EAttireAchieveRw.EAAR_TYPE_GEM:
                    strLabel += string.Format("+{0}宝石", pInfo.nAchieveRwNum);
                    break;
                case EAttireAchieveRw.EAAR_TYPE_POWERMAX:
                    strLabel += string.Format("体力上限+{0}", pInfo.nAchieveRwNum);
                    break;
                default:
                    strLabel += string.Format("无");
                    break;
            };
            GameObject pUI = GameObject.FindWithTag("UI");
            // Switching the tip window off and on makes its disable and enable callbacks run again
            // even if it is already showing, before Reset hands it the new text.
            pUI.GetComponent<Base>().m_AchieveTipWindow.SetActive(false);
            pUI.GetComponent<Base>().m_AchieveTipWindow.SetActive(true);
            pUI.GetComponent<Base>().m_AchieveTipWindow.SendMessage("Reset", strLabel, SendMessageOptions.DontRequireReceiver);
        }
    }



    static void ReceiveMissionScore(uint param, int val) { 
        // Stores the score for GetMissionScore to read; param is ignored.
        m_nScoreResult = val;
    }

    public static int GetMissionScore() { 
        return m_nScoreResult;
    }

    static void Achieve_Active(uint param, int val) {
        GameObject pUI = GameObject.FindWithTag("UI");
        // Opens the achievement compass only when param names a known achievement; the achievement
        // found is not passed on, and the window just gets a bare Reset.
        Achieve pAchieve = Singleton<AchieveHelper>.InStance().FindAchieve((int)param);
        if (pAchieve == null)
            return;

        pUI.GetComponent<Base>().m_AchieveCompassWindow.SetActive(true);
        pUI.GetComponent<Base>().m_AchieveCompassWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

    static void ReceiveGameEvent(uint param, int val) {
        DebugLogManager.Log(string.Format("接收到事件 {0}", param));
        GameObject pUI = GameObject.FindWithTag("UI");
        // Events that arrive while the mission score window is showing are queued instead of
        // triggered; otherwise TriggerEvent is sent to the UI object at once.
        if (pUI.GetComponent<Base>().m_MissionScore.activeSelf)
        {
            m_EventCache.Add(param);
            DebugLogManager.Log(string.Format("缓存事件:{0}", param));
        }
        else
        {
            pUI.SendMessage("TriggerEvent", param, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static void ExecEvent()
    {
        // Releases only the oldest queued event per call, so draining the queue takes one call per
        // event; with an empty queue it does nothing.
        if (m_EventCache.Count == 0)
            return;

        uint param = m_EventCache[0];
        GameObject pUI = GameObject.FindWithTag("UI");
        pUI.SendMessage("TriggerEvent", param, SendMessageOptions.DontRequireReceiver);
        m_EventCache.RemoveAt(0);
    }

    static void ReceiveOrderResult(uint param, int val) {

    }

    static void Event_AttireSaled(uint param, int val) {
        GameObject pUI = GameObject.FindWithTag("UI");
        // Refreshes the sale target window; neither argument is used.
        pUI.GetComponent<Base>().m_SaleTarget.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

    static void ReceiveEggResult(uint param, int val) {

    }

    static void ReceiveAttireMagicResult(uint param, int val) {
        // The result is taken from param, not val, unlike ReceiveMissionScore.
        m_nAttireMagicResult = param;
        DebugLogManager.Log(string.Format("attire magic index {0}", m_nAttireMagicResult));
    }

    public static uint GetAttireMagicResult() {
        return m_nAttireMagicResult;
    }

    static void AttireNumInCrease(uint param, int val) {
        GameObject pUI = GameObject.FindWithTag("UI");
        GetItemWindow.Item_Get get = new GetItemWindow.Item_Get();
        get.eType = GetItemWindow.EItemType.Attire;
        get.nID = (int)param;
        get.nNum = val;

        // Shows the gained attire (ID param, count val) only while the egg, attire magic or gaming
        // window is open; in any other state the gain is neither shown nor cached.
        if (pUI.GetComponent<Base>().m_Egg.activeSelf
            || pUI.GetComponent<Base>().m_AttireMagicWindow.activeSelf
            || pUI.GetComponent<Base>().m_GamingWindow.activeSelf)
        {
            pUI.GetComponent<Base>().m_GetItemWindow.SetActive(true);
            pUI.GetComponent<Base>().m_GetItemWindow.SendMessage("Add", get, SendMessageOptions.DontRequireReceiver);
        }
    }

    static void GetGem(uint param, int val) {
        // Ignores zero or negative gem amounts. The quick-buy window is tested first, so while it
        // is open no popup appears even if the egg, sale target or gaming window is also open.
        if (val <= 0)
            return;

        GameObject pUI = GameObject.FindWithTag("UI");
        GetItemWindow.Item_Get get = new GetItemWindow.Item_Get();
        get.eType = GetItemWindow.EItemType.Gem;
        get.nID = 0;
        get.nNum = val;

        if (pUI.GetComponent<Base>().m_QuickBuyWindow.activeSelf)
        { 
        
        }
        else if (pUI.GetComponent<Base>().m_Egg.activeSelf
            || pUI.GetComponent<Base>().m_SaleTarget.activeSelf
            || pUI.GetComponent<Base>().m_GamingWindow.activeSelf)
        {
            pUI.GetComponent<Base>().m_GetItemWindow.SetActive(true);
            pUI.GetComponent<Base>().m_GetItemWindow.SendMessage("Add", get, SendMessageOptions.DontRequireReceiver);
        }
    }

    static void GetMoney(uint param, int val) {
        // Gold is handled in priority order. The egg or gaming window shows it at once; otherwise
        // the mission score window queues it for ExecMaterialGain; otherwise nothing is shown. For
        // example, 100 gold arriving during the mission score screen appears only when
        // ExecMaterialGain runs.
        if (val <= 0)
            return;

        GameObject pUI = GameObject.FindWithTag("UI");
        GetItemWindow.Item_Get get = new GetItemWindow.Item_Get();
        get.eType = GetItemWindow.EItemType.Gold;
        get.nID = 0;
        get.nNum = val;

        if (pUI.GetComponent<Base>().m_Egg.activeSelf
            || pUI.GetComponent<Base>().m_GamingWindow.activeSelf)
        {
            pUI.GetComponent<Base>().m_GetItemWindow.SetActive(true);
            pUI.GetComponent<Base>().m_GetItemWindow.SendMessage("Add", get, SendMessageOptions.DontRequireReceiver);
        }
        else if (pUI.GetComponent<Base>().m_MissionScore.activeSelf)
        {
            m_MaterialGainCache.Add(get);
        }
        else if (pUI.GetComponent<Base>().m_QuickBuyWindow.activeSelf)
        {

        }
    }

    static void Material_Gain(uint param, int val) {
        GameObject pUI = GameObject.FindWithTag("UI");
        GetItemWindow.Item_Get get = new GetItemWindow.Item_Get();
        get.eType = GetItemWindow.EItemType.Materials;
        get.nID = (int)param;
        get.nNum = val;

        // Unlike gold and gems, materials default to an immediate popup. Only the egg window
        // (show), the mission score window (queue) and the PK window (nothing shown) change that,
        // and they are tested in that order. val is not checked for zero or negative.
        if (pUI.GetComponent<Base>().m_Egg.activeSelf)
        {
            pUI.GetComponent<Base>().m_GetItemWindow.SetActive(true);
            pUI.GetComponent<Base>().m_GetItemWindow.SendMessage("Add", get, SendMessageOptions.DontRequireReceiver);
        }
        else if (pUI.GetComponent<Base>().m_MissionScore.activeSelf)
        {
            m_MaterialGainCache.Add(get);
        }
        else if (pUI.GetComponent<Base>().m_PK_UI.activeSelf)
        { 
        
        }
        else
        {
            pUI.GetComponent<Base>().m_GetItemWindow.SetActive(true);
            pUI.GetComponent<Base>().m_GetItemWindow.SendMessage("Add", get, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static void ExecMaterialGain() { 
        // Opens the get-item window once, adds every queued gain in arrival order, then clears the
        // queue so nothing is shown twice.
        if (m_MaterialGainCache.Count == 0)
            return;

        GameObject pUI = GameObject.FindWithTag("UI");
        pUI.GetComponent<Base>().m_GetItemWindow.SetActive(true);
        for (int i = 0; i < m_MaterialGainCache.Count; ++i)
        {
            pUI.GetComponent<Base>().m_GetItemWindow.SendMessage("Add", m_MaterialGainCache[i], SendMessageOptions.DontRequireReceiver);
        }
        m_MaterialGainCache.Clear();
    }

    static void DailySaleComplete(uint param, int val) {
        GameObject pUI = GameObject.FindWithTag("UI");
        // Uses the same off-on-then-Reset pattern as AttireSaleAchieve, with a fixed daily-sale
        // text; both arguments are ignored.
        pUI.GetComponent<Base>().m_AchieveTipWindow.SetActive(false);
        pUI.GetComponent<Base>().m_AchieveTipWindow.SetActive(true);
        pUI.GetComponent<Base>().m_AchieveTipWindow.SendMessage("Reset", string.Format("今日销售任务达成"), SendMessageOptions.DontRequireReceiver);
    }

    static void MakeAttire(uint param, int val) {
        // Always shows exactly one attire of ID param, whatever windows are open; val is ignored.
        GetItemWindow.Item_Get get = new GetItemWindow.Item_Get();
        get.eType = GetItemWindow.EItemType.Attire;
        get.nID = (int)param;
        get.nNum = 1;
        GameObject pUI = GameObject.FindWithTag("UI");
        pUI.GetComponent<Base>().m_GetItemWindow.SetActive(true);
        pUI.GetComponent<Base>().m_GetItemWindow.SendMessage("Add", get, SendMessageOptions.DontRequireReceiver);
    }

    void ResetThemeProgress() {
        // Starts a theme run with zero progress and total and three retries; m_Theme_ID_Cache is
        // left unchanged.
        m_nTheme_Progress = 0;
        m_nTheme_Total = 0;
        m_nTheme_Retry = 3;
    }

    void ThemeProgressAdd() {
        ++m_nTheme_Progress;
    }

    void TotalScore_Add(int nNum) {
        // Adds nNum to the running total with no bound check.
        m_nTheme_Total += nNum;
    }

    public int GetOneTheme() {
        int nMissionID = 0;
        // Returns the mission ID at the current progress index, or 0 once progress goes past the
        // cache. For example, with cache [11, 12], progress 1 gives 12 and progress 2 gives 0.
        if (m_nTheme_Progress >= 0 && m_nTheme_Progress < m_Theme_ID_Cache.Count)
        {
            nMissionID = m_Theme_ID_Cache[m_nTheme_Progress];
        }
        return nMissionID;
    }
}
