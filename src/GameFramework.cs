/*
 * Connects the game to a native SDK for sharing, login and payment. It also shows update progress,
 * defines shared enums and runs an investment window. ShareManager is a lazily created component
 * whose GameObject name goes into each StatAgent call, and its on-prefixed handlers take string
 * messages back. Between those handlers it keeps the login flag and the last payment request, so a
 * payment that needs a login first is replayed once LockAccountInfo runs. UpdateMonitor turns
 * update-component status reports into DownLoadWindow text. WenZhuanEvent shows the price and
 * remaining tries kept by InvestContentHelper, and checks the gem balance before asking the server
 * to run an investment.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LitJson;
using static Foundation;
public delegate void CueDelegate();
/// <summary>
/// SDK处理
/// </summary>
public class ShareManager : MonoBehaviour
{
    //是否登录
    private bool isLogin = false;
    //是否支付
    private bool isPay = false;
    //支付数量
    private int amountMoney = 0;
    //物品数量
    private int goodsCount = 0;
    //物品ID
    private int goodsID = 0;
    //分享成功回调
    private ShareDelegate shareDelegateFun;
    /// <summary>
    /// When true, onLoginSuccess treats the received string as a session: it posts it through
    /// GetUserID and takes the account id from the JSON reply instead of using the string directly.
    /// </summary>
    private bool bolIsUC = false;
    #region 方法
    private static ShareManager pInit = null;
    /// <summary>
    /// The first call creates a new GameObject named "ShareManager" and keeps its component; later
    /// calls return that same component. The GameObject name is what Share, Pay_360 and Login360
    /// pass to StatAgent.
    /// </summary>
    public static ShareManager GetInit()
    {
        if (pInit == null)
        {
            GameObject obj = new GameObject("ShareManager");
            pInit = obj.AddComponent<ShareManager>();
        }
        return pInit;
    }
    /// <summary>
    /// 分享
    /// </summary>
    /// <param name="title">标题String</param>
    /// <param name="content">内容String</param>
    /// <param name="delegateFun">回调函数 ShareDelegate</param>
    /// <param name="strUrl">链接地址 String</param>
    public void Share(string title, string content, ShareDelegate delegateFun = null, string strUrl = "http://www.sharegame.example")
    {
        // On any platform other than Android the call does nothing, and the delegate is neither
        // stored nor called.
        if (Application.platform == RuntimePlatform.Android)
        {
            // Each Android call replaces the stored delegate, so only the latest Share caller's
            // delegate is ever invoked.
            shareDelegateFun = delegateFun;
            //弹出分享界面 
            StartCoroutine(ScreenShot(title, content, strUrl));
        }
    }
    void onShareSuccess(string strMsg)
    {
        // The delegate is not cleared after use, so it runs again on every later success until
        // another Share call replaces it.
        if (shareDelegateFun != null)
        {
            shareDelegateFun();
        }
        DebugLogManager.Log("分享成功_" + strMsg);
    }
    void onShareFailed(string strMsg)
    {
        DebugLogManager.Log("分享失败_" + strMsg);
    }
    void onShareCancel(string strMsg)
    {
        DebugLogManager.Log("取消分享_" + strMsg);
    }

    IEnumerator ScreenShot(string title, string content, string strUrl)
    {
        string picName = "ScreenShot.png";
        string picPath = Application.persistentDataPath + "/" + picName;
        // The old file is deleted first so the File.Exists poll below waits for the new capture
        // rather than finding the previous one.
        File.Delete(picPath);
        yield return new WaitForSeconds(0.1f);
        DebugLogManager.Log("开始截图。。。。。。。。。。。。。。。。。。。。。。。。。。。。");
        Application.CaptureScreenshot(picName);
        // The loop ends only once a file exists at picPath, checking every 0.05 seconds; sharing
        // starts only after that, with the file's full path.
        while (!File.Exists(picPath))
        {
            yield return new WaitForSeconds(0.05f);
        }
        DebugLogManager.Log("截图完成，开始执行分享。。。。。。。。。。。。。。。。。。。。。。。。。");
        StatAgent.OpenShare(title, content, strUrl, picPath, gameObject.name);
    }
    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="_amountMoney"></param>
    /// <param name="_goodsid"></param>
    /// <param name="_goodCount"></param>
    public void Pay_360(int _amountMoney, int _goodsid, int _goodCount = 1)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The request is stored and isPay is set before any login check, so LockAccountInfo
            // can replay this exact payment after a login succeeds. onBuySuccess later reports
            // goodsID and goodsCount to the server; only the amount goes to StatAgent.
            amountMoney = _amountMoney;
            goodsCount = _goodCount;
            goodsID = _goodsid;
            isPay = true;
            // Not logged in: only iPlatform 1 starts a login, and the payment waits for
            // LockAccountInfo. Any other platform value shows the login prompt in both branches.
            if (!isLogin)
            {
                if (CommonData.iPlatform == 1)
                {
                    StatAgent.Login_360(gameObject.name);
                }
                else
                {
                    CueWindow.GetInit().Open("请登录再操作！");
                }
            }
            else
            {
                if (CommonData.iPlatform == 1)
                {
                    StatAgent.Pay_360(amountMoney, gameObject.name);
                }
                else
                {
                    CueWindow.GetInit().Open("请登录再操作！");
                }
            }
        }
    }
    public void Login360()
    {
        if (!isLogin)
        {
            if (CommonData.iPlatform == 1)
            {
                StatAgent.Login_360(gameObject.name);
                // isPay is cleared so that the next successful login takes the account-binding
                // branch in LockAccountInfo instead of replaying an old payment.
                isPay = false;
            }
            else
            {
                CueWindow.GetInit().Open("请登录再操作！");
            }
        }
    }
    //post合作服 {CP服务端获取玩家信息}
    void GetUserID(string strsid, System.Action<string> cc)
    {
        StartCoroutine(IRequest(strsid, cc));
    }
    IEnumerator IRequest(string post, System.Action<string> cc)
    {
        string _url = "http://verify.sharegame.example/uc-sdkserver-demo-php/VerifySessionClient.php";
        string paras = post;
        // The string is sent as the raw UTF-8 request body, and the callback receives the response
        // text once the request has finished.
        byte[] data = Encoding.UTF8.GetBytes(paras);
		WWW www = new WWW(_url, data);
        yield return www;
        cc(www.text);
    }
    /// <summary>
    /// 360账户与本地账户关联
    /// </summary>
    /// <param name="userID"></param>
    void LockAccountInfo(string userID)
    {
        // isLogin must be set before Pay_360 is called again; otherwise the replay would start
        // another login instead of paying. isPay stays true afterwards, so later logins also
        // replay the payment unless Login360 clears it.
        isLogin = true;
        Debug.Log("登陆成功_____________________________________________________________________" + userID);
        if (isPay)
        {
            Pay_360(amountMoney, goodsID, goodsCount);
        }
        else
        {
            // Only this branch stores the id in PlayerHelper and sends LogIn with 1 to the start
            // window; a login made for a payment does neither.
            Singleton<PlayerHelper>.InStance().mUID = userID;
            Base.GetInit().m_StartWindow.SendMessage("LogIn", 1, SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// 登录成功
    /// </summary>
    /// <param name="strUserID"></param>
    void onLoginSuccess(string strUserID)
    {
        string userID;
        if (bolIsUC)
        {
            // This path is asynchronous: userID is assigned inside the callback, from
            // data.accountId of the reply, and LockAccountInfo runs only after the response
            // arrives.
            GetUserID(strUserID, (str) =>
           {
               JsonData jdUid = JsonMapper.ToObject(str);
               userID = jdUid["data"]["accountId"].ToString();
               LockAccountInfo(userID);
           });
        }
        else
        {
            userID = strUserID;
            LockAccountInfo(userID);
        }
    }
    /// <summary>
    /// 登录失败
    /// </summary>
    /// <param name="strMsg"></param>
    void onLoginFailed(string strMsg)
    {
        DebugLogManager.Log("360登录失败_" + strMsg);
        CueWindow.GetInit().Open("登陆失败，请重新登陆!");
    }
    /// <summary>
    /// 取消登录
    /// </summary>
    /// <param name="strMsg"></param>
    void onLoginCancel(string strMsg)
    {
        DebugLogManager.Log("360取消登录_" + strMsg);
    }
    /// <summary>
    /// 支付成功
    /// </summary>
    /// <param name="strMsg"></param>
    void onBuySuccess(string strMsg)
    {
        // The payment values come from the fields stored by the last Pay_360 call, not from
        // strMsg. The empty callback is there because OnAskBuyGem already applies gems and prizes
        // itself.
        OnAskBuyGem(amountMoney, goodsID, goodsCount, (resp) =>
        {

        });
        DebugLogManager.Log("360支付成功_" + strMsg);
    }
    /// <summary>
    /// 支付失败
    /// </summary>
    /// <param name="strMsg"></param>
    void onBuyFailure(string strMsg)
    {
        // Clearing isLogin makes the next Pay_360 call go through the login path again.
        isLogin = false;
        DebugLogManager.Log("360支付失败_" + strMsg);
    }
    /// <summary>
    /// 支付取消
    /// </summary>
    /// <param name="strMsg"></param>
    void onBuyPayCancel(string strMsg)
    {
        DebugLogManager.Log("360用户取消支付_" + strMsg);
    }
    /// <summary>
    /// 购买钻石通知服务器
    /// </summary>
    /// <param name="_amountMoney"></param>
    /// <param name="_goodsid"></param>
    /// <param name="_goodCount"></param>
    /// <param name="cb"></param>
    public void OnAskBuyGem(int _amountMoney, int _goodsid, int _goodCount, System.Action<JsonData> cb)
    {
        CSAskPayRMB msg = new CSAskPayRMB();
        msg.rmb = _amountMoney;
        msg.goodsid = _goodsid;
        msg.num = _goodCount;
        // The handler runs with the server reply. It records the purchase event, sets one-time
        // flags, replaces the gem total with the reply's value and then grants each listed prize.
        Singleton<UnityHttpHelper>.InStance().Post(msg, 5000, (resp) =>
        {
            StatAgent.onEvent("1", _goodsid.ToString(), amountMoney);
            // The flag is 8000 plus the goods id. Goods 0 adds 8000 and refreshes PayGemWindow if
            // one exists; goods 28 adds 8028. The Contains check keeps each flag from being added
            // twice.
            if (_goodsid == 0 && !Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Contains(8000))
            {
                Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Add(8000);
                if (PayGemWindow.GetInit() != null)
                {
                    PayGemWindow.GetInit().UpdateInfo();
                }
            }
            if (_goodsid == 28 && !Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Contains(8028))
            {
                Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Add(8028);
            }
            // SetGem takes the server's total rather than adding to the local count, so the reply
            // decides the balance.
            int gem = (int)resp["gem"];
            Singleton<PlayerHelper>.InStance().SetGem(gem);
            // Each entry of prizes becomes an ItemDesc from its type and param, is added to the
            // player and shown, and only then is cb called with the full reply.
            for (int i = 0; i < resp["prizes"].Count; ++i)
            {
                ItemDesc prize = new ItemDesc();
                prize.type = (int)resp["prizes"][i]["type"];
                prize.param = (int)resp["prizes"][i]["param"];
                Singleton<PlayerHelper>.InStance().AddItem(prize);
                GameData.ShowItemGet(prize);
            }
            if (cb != null)
            {
                cb(resp);
            }
        });
    }
    #endregion
}
/// <summary>
/// 更新监视器
/// </summary>
public class UpdateMonitor : IMonitor
{
    private float lastTime = 0;
    public void NotifyStatus(Foundation.EComponentType type, Foundation.EErrorCode code, int param)
    {
        switch (type)
        {
            case EComponentType.ECOMPONENT_TYPE_DOWNLOADER:
                // Progress goes through param % 100, so 45 shows 45, 150 shows 50 and exactly 100
                // shows 0.
                DownLoadWindow.GetInit().SetInfo("更新包下载进度: ", param % 100);
                break;

            case EComponentType.ECOMPONENT_TYPE_COMPARATOR:
                // The compare and parse stages have no progress value and always show 100.
                DownLoadWindow.GetInit().SetInfo("文件MD5校验中...", 100);
                break;

            case EComponentType.ECOMPONENT_TYPE_PATCHPARSER:
                DownLoadWindow.GetInit().SetInfo("文件结构分析中...", 100);
                break;

            case EComponentType.ECOMPONENT_TYPE_EXECUTOR:
                DownLoadWindow.GetInit().SetInfo("正在执行文件更新: ", param % 100);
                break;

            case EComponentType.ECOMPONENT_TYPE_FINISH:
                DownLoadWindow.GetInit().SetInfo("更新完成", 100);
                // Only the finish status also calls UpdateComplete, after setting the text to 100.
                // Any unlisted component type logs an error and leaves the window unchanged.
                DownLoadWindow.GetInit().UpdateComplete();
                break;
            default:
                DebugLogManager.LogError("未知的更新组件类型");
                break;
        }
    }

}
#region 公用类型
/// <summary>
/// UI的类型
/// </summary>
public enum EUI_Type
{
    FreeChange = 0,
    MissionChange,
    Beauty,
    Display,
    Theme,
    PK,
    Exchange_Day,
    Exchange_Forever,
    Buy_Local,
    Buy_Net,
    QuickBuy_Gold,
    QuickBuy_Gem,
    QuickBuy_Power,
    Gaming_Gold,
    Gaming_CrazyGold,
    Gaming_Gem,
    /// <summary>
    /// Gaming_Gem is 15, so 16 and 17 are unused; the Mall and tip values run from 18 through 26.
    /// </summary>
    Mall_Buy = 18,
    Mall_Exchange,
    Mall_Present,
    PayTip_Gold,
    PayTip_Gem,
    PayTip_Power,
    FailTip_Free,
    FailTip_Gold,
    FailTip_Gem,
    /// <summary>
    /// EUI_BUTT is 27. The WhiteCover members after it share the values 0, 3 and 4 with FreeChange,
    /// Display and Theme, so a switch over EUI_Type cannot list both names of one value.
    /// </summary>
    EUI_BUTT,
    // WhiteCoverWindow.Reset ids (0 camera flash, 3 fade out, 4 fade in and out)
    WhiteCover_Flash = 0,
    WhiteCover_OutFlash = 3,
    WhiteCover_None = 4
}
/// <summary>
/// Item的类型
/// </summary>
public enum EGameItemType : int
{
    /// <summary>
    /// 金币.
    /// </summary>
    EITEM_TYPE_MONEY = 0x1,
    /// <summary>
    /// 钻石.
    /// </summary>
    EITEM_TYPE_GEM = 0x2,
    /// <summary>
    /// 材料道具.
    /// </summary>
    EITEM_TYPE_MATERIAL = 0x4,
    /// <summary>
    /// 衣服道具.
    /// </summary>
    EITEM_TYPE_ATTIRE = 0x8,
    /// <summary>
    /// 体力道具.
    /// </summary>
    EITEM_TYPE_POWER = 0x10,
    /// <summary>
    /// 无效的.
    /// </summary>
    EITEM_TYPE_INVALID = 0x11
}
/// <summary>
/// VIP等级
/// </summary>
public enum EGameVIP
{
    EGAMEVIP_NONE = 0,
    /// <summary>
    /// VIP level n has the value n + 1 because EGAMEVIP_NONE takes 0; for example, EGAMEVIP_LEV_5
    /// is 6.
    /// </summary>
    EGAMEVIP_LEV_0 = 1,
    EGAMEVIP_LEV_1,
    EGAMEVIP_LEV_2,
    EGAMEVIP_LEV_3,
    EGAMEVIP_LEV_4,
    EGAMEVIP_LEV_5,
    EGAMEVIP_LEV_6,
    EGAMEVIP_LEV_7,
    EGAMEVIP_LEV_8,
    EGAMEVIP_LEV_9
}
/// <summary>
/// 活动类型
/// </summary>
public enum EAcitivityType
{
    //无类型	
    EActivity_None = 0,
    //美丽大比拼 
    EActivity_Beauty_Competition,
    //美丽大赛 
    EActivity_Beauty_Contest,
    //闪耀美女   
    EActivity_Beauty_Flashing,
    //每日画报 
    EActivity_Daily_Exchange,
    //美女薪酬	
    EActivity_Heart_FristArena,
    //美女爱心场 
    EACtivity_Heart_SecondArena,
    //美女月事
    EACtivity_Monthly_Attend,
    //美女挑战
    EActivity_Ladies_Challenge,
    //矮人宝藏
    EActivity_DwarfTreasure,
    //AUTOMAX
    EActivity_AUTOMAX,

}

/// <summary>
/// 衣物装备的获得方式
/// </summary>
public enum EGameClothOrigin : int
{
    /// <summary>
    /// 默认.
    /// </summary>
    ECLOTH_ORIGIN_DEFAULT = 0,
    /// <summary>
    /// 服装店.
    /// </summary>
    ECLOTH_ORIGIN_MAKER,
    /// <summary>
    /// 活动赠送.
    /// </summary>
    ECLOTH_ORIGIN_ACTIVITY,
    /// <summary>
    /// 每日画报兑换.
    /// </summary>
    ECLOTH_ORIGIN_DEXCHANGE,
    /// <summary>
    /// 魔鬼修行.
    /// </summary>
    ECLOTH_ORIGIN_MAGICROOM,
    /// <summary>
    /// 美女薪酬.
    /// </summary>
    ECLOTH_ORIGIN_HEARTARENA,
    /// <summary>
    /// 成就领取.
    /// </summary>
    ECLOTH_ORIGIN_ACHIEVE,
}
/// <summary>
/// 任务评分等级
/// </summary>
public enum EMissionEvaLV
{
    /// <summary>
    /// The grades rise from NONE at 0 through F, C, B, A and S to AUTOMAX at 6, so lv_normal is 4
    /// and lv_good is 2.
    /// </summary>
    EMISSIONEVA_LV_NONE,
    EMISSIONEVA_LV_F,
    EMISSIONEVA_LV_C,
    EMISSIONEVA_LV_B,
    EMISSIONEVA_LV_A,
    EMISSIONEVA_LV_S,
    EMISSIONEVA_LV_AUTOMAX,
    // Used by GameData.Dispose_MissionData: A or better counts towards a map's A passes (nPassA), C or better passes.
    lv_normal = EMISSIONEVA_LV_A,
    lv_good = EMISSIONEVA_LV_C
}
#endregion
/// <summary>
/// 投资活动
/// </summary>
public class WenZhuanEvent : MonoBehaviour
{
    //投资按钮
    public UIButton TouZiBtn;
    //返回按钮
    public UIButton BackBtn;
    //现在需要投入
    public UILabel GenLab;
    //剩余次数
    public UILabel TimeLab;
    //当前拥有钻石
    public UILabel curGem;
	//是否已初始化
    private bool isInit = false;
    void Start()
    {
        // Buttons are wired before the request, and the gem label is set at once, before the reply
        // comes back.
        TouZiBtn.SetUpEvent(TouZiEvent, 0);
        BackBtn.SetUpEvent(BackEvent, 0);
        Singleton<InvestContentHelper>.InStance().OnAskInvestContent((resp) =>
        {
            int result = (int)resp["result"];
            // A result of 2 is the success case; any other value is handed to GameData.ShowNotice
            // and the labels stay unset.
            if (result == 2)
            {
                // "time" is how many of the five investments have been used. For example, times 2
                // gives price prizes[2] and the text 3 tries left; at 5 the price shows 0.
                int times = (int)resp["time"];
                if (times == 5)
                {
                    GenLab.text = "0";
                }
                else
                {
                    for (int i = 0; i < 5; i++)
                    {

                        if (times == i)
                        {
                            int price = (int)resp["prizes"][i];
                            GenLab.text = price.ToString();
                        }
                    }
                }
                TimeLab.text = string.Format("你还有{0}次机会",5-times);
                // isInit turns true only after a successful reply, so OnEnable refreshes only
                // after this first load. OnEnable runs before Start, so the first enable always
                // skips.
                isInit = true;
            }
            else
            {
                GameData.ShowNotice(result);
            }
        });
        curGem.text = "你目前有钻石: "+Singleton<PlayerHelper>.InStance().GetGem().ToString();
    }
    void OnEnable()
    {
        if (isInit)
        {
            // On re-enable the labels are rebuilt from InvestContentHelper's m_time and m_prizes
            // rather than from a new request.
            int times = Singleton<InvestContentHelper>.InStance().m_time;
            if (times < 5)
            {
                GenLab.text = Singleton<InvestContentHelper>.InStance().m_prizes[times].ToString();
            }
            else
            {
                GenLab.text = "0";
            }
            TimeLab.text = string.Format("你还有{0}次机会",5-times);
            curGem.text = "你目前有钻石: " + Singleton<PlayerHelper>.InStance().GetGem().ToString();
        }
    }

    void BackEvent(object obj)
    {
        // The Back button sends OpenWindow with 0 to this object and its parents, and no receiver
        // is required.
        SendMessageUpwards("OpenWindow", 0, SendMessageOptions.DontRequireReceiver); 
    }
    void TouZiEvent(object obj)
    {
        if (Singleton<InvestContentHelper>.InStance().m_time < 5)
        {
            // The price is read before the request so the callback can show the total gain. For
            // example, price 100 with 150 gems in the reply shows 250.
            int nCurPrice = Singleton<InvestContentHelper>.InStance().m_prizes[Singleton<InvestContentHelper>.InStance().m_time];
            // If the player has fewer gems than the price, the gem pay tip opens and no request is
            // sent.
            if (Singleton<PlayerHelper>.InStance().GetGem() < nCurPrice)
            {
                Base.GetInit().m_PayTipWindow.SetActive(true);
                Base.GetInit().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gem, SendMessageOptions.DontRequireReceiver);
                return;
            }
            Singleton<InvestContentHelper>.InStance().OnAskInvestExe((resp) =>
            {
                int result = (int)resp["result"];
                if (result == 2)
                {
                    // This reply uses the "times" key for the used count. Its "gems" value plus
                    // the price captured earlier is the gem total passed to ShowItemGet.
                    int times = (int)resp["times"];
                    int gems = (int)resp["gems"];
                    if (times < 5)
                    {
                        GenLab.text = Singleton<InvestContentHelper>.InStance().m_prizes[times].ToString();
                    }
                    else
                    {
                        GenLab.text = "0";
                    }
                    TimeLab.text = string.Format("你还有{0}次机会",5-times);
                    curGem.text = "你目前有钻石: " + Singleton<PlayerHelper>.InStance().GetGem().ToString();
                    ItemDesc item = new ItemDesc();
                    item.type = (int)EGameItemType.EITEM_TYPE_GEM;
                    item.FillParam(gems+nCurPrice, 0);
                    GameData.ShowItemGet(item);
                }
                else
                {
                    GameData.ShowNotice(result);
                }
            });
        }
        else
        {
            // Once all five investments are used, a tip window opens instead of sending a request.
            Base.GetInit().m_NewbieTipWindow.SetActive(true);
            Base.GetInit().m_NewbieTipWindow.SendMessage("Reset", "已达到最大投资次数", SendMessageOptions.DontRequireReceiver);
        }
    }
}
