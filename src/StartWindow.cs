/*
 * Runs the start screen: it initialises the HTTP helper, wires the account, guest and bind
 * buttons, and posts the login request. After a successful login it loads the player's data
 * through a fixed chain of requests, each issued from the previous one's callback, so they run
 * strictly one after another. A player already marked as logged in (CommonData.bLogIn) goes
 * straight to LogIn_Success. LogIn_Success plays a start sound and opens a timed loading overlay,
 * and EventFun then swaps the start window for the world map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StartWindow : MonoBehaviour {
    public UIButton AccountBtn;       //账号登录
    public UIButton YouKeBtn;         //由客登录
    public UIButton LockBtn;          //绑定

    void Start() {
        // This must run before any Post in this class, which is why it happens before the buttons
        // are wired.
        Singleton<UnityHttpHelper>.InStance().Initialize(ServerInfo.GetInit().m_strServer, ServerInfo.GetInit().m_strKeys);
        AccountBtn.SetUpEvent(AccountLogInEvent, string.Empty);
        YouKeBtn.SetUpEvent(YouKeLogInEvent, string.Empty);
        LockBtn.SetUpEvent(LockEvent, string.Empty);
    }

    void AccountLogInEvent(object obj) {
        if (CommonData.bLogIn == false)
        {
            // In the Windows editor, account login is replaced by a device-ID login of type 0. On
            // other platforms the code records platform 1 and calls Login360 without calling LogIn
            // itself.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                Singleton<PlayerHelper>.InStance().mUID = SystemInfo.deviceUniqueIdentifier;
                LogIn(0);
            }
            else
            {
                CommonData.iPlatform = 1;//账户登录 360
                ShareManager.GetInit().Login360();
            }
        }
        else
        {
            LogIn_Success();
        }
    }

    void YouKeLogInEvent(object obj) {
        if (CommonData.bLogIn == false)
        {
            CommonData.iPlatform = 0;//游客登录
            // A guest is identified by the device's unique identifier as the player UID.
            Singleton<PlayerHelper>.InStance().mUID = SystemInfo.deviceUniqueIdentifier;
            LogIn(0);
        }
        else
        {
            LogIn_Success();
        }
    }

    void LockEvent(object obj) {
    }

    void Update() {
        if (Input.GetKey(KeyCode.Escape))
        {
            // Escape opens and resets the exit window, looking up the UI root by tag each time.
            GameObject ui = GameObject.FindWithTag("UI");
            ui.GetComponent<Base>().m_ExitGameWindow.SetActive(true);
            ui.GetComponent<Base>().m_ExitGameWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <param name="_loginType">0.游客登录 1.帐户登录</param>
    void LogIn(int _loginType) {
        int nResult = -1;

        CSAskLogin info = new CSAskLogin();
        info.uid = Singleton<PlayerHelper>.InStance().mUID;
        info.loginType = _loginType;
        info.version = ServerInfo.GetInit().m_strVersion;
        // PlayerPrefs.GetInt returns 0 when nothing was ever stored under this key, so a first
        // launch sends a resource value of 0.
        info.resource = PlayerPrefs.GetInt(ServerInfo.GetInit().m_KeyVal); 
        // The reply handler branches on "result": 5 shows the old-version message, 7 activates the
        // user-name object, SERVER_OK starts the data chain, and any other code goes to
        // GameData.ShowNotice.
        Singleton<UnityHttpHelper>.InStance().Post(info, 5000, resp_LogIn => {
            nResult = (int)resp_LogIn["result"];
            Debug.Log("登录结果：" + nResult);
            if (nResult == 5)
            {
                Base.GetInit().m_ConfirmWindow.SetActive(true);
                Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "您的版本太旧了，\n请下载新版本。", SendMessageOptions.DontRequireReceiver);
            }
            else if (nResult == 7)
            {
                Base.GetInit().m_UserName.SetActive(true);
            }
            else if (nResult == (int)SERVER_ERR_CODE.SERVER_OK)
            {
                RequestBasicDataFromServer();
            }
            else
            {
                GameData.ShowNotice(nResult);
            }
        });
    }

    void RequestBasicDataFromServer() {
        int nResult = -1;
        // Closing and then starting DBHelper restarts the local database before the requests below
        // refill the player's state.
        Singleton<DBHelper>.InStance().Close();
        Singleton<DBHelper>.InStance().Start();
        // This is the small overlay with liveTime 0, so it stays up until something closes it.
        // LogIn_Success later opens the full overlay on a 1.3 s timer, and that timer's Close
        // hides both overlays.
        SmallLoading.GetInit().Open(0f, false, false);

        //1
        Singleton<PlayerHelper>.InStance().OnAskLadiesInitializeInfo(resp_AinInfo => {
            //--当前关卡
            GameData.m_nCurPoint = GameData.MissionID_To_MissionPointID(Singleton<PlayerHelper>.InStance().mPoint);
            MissionPoint pPoint = Singleton<MapHelper>.InStance().FindMapMissionPoint(GameData.m_nCurPoint);
            // nMap changes only when the mission point is found; otherwise it keeps its earlier
            // value.
            if (pPoint != null)
            {
                Singleton<PlayerHelper>.InStance().nMap = pPoint.nMap;
            }

            //2
            Singleton<AchieveHelper>.InStance().OnAskAchieveInfo(resp_Achieve => {
                //3
                Singleton<AttrireDepotHelper>.InStance().OnAskClothDepotInitialze(resp_AttireDepot => {
                    //4
                    Singleton<SuitHornorHelper>.InStance().OnAskInitSuithornor(resp_SuitAchieve => {
                        //5
                        Singleton<EnlivenHelper>.InStance().OnAskEnlivenContent(resp_Active => {
                            //6
                            Singleton<MaterialDepotHelper>.InStance().OnAskMaterialDepotInfo(resp_MaterialDepot => {
                                //7
                                Singleton<PlayerMissionHelper>.InStance().OnAskLadiesMapMissionContent(resp_Mission => {
                                    //8
                                    GameData.Dispose_MissionData();
                                    //9
                                    OnAsk_SevenDay_Prize(resp_SevenDay => {
                                        //10
                                        OnAskMonthPrize(resp_MonthPrize => {
                                            //11
                                            Singleton<ShopHelper>.InStance().OnAskInitializeOfflineShop(resp_AinShop => {
                                                //12
                                                Singleton<ChallengeHelper>.InStance().OnAskLadiesChalleageAvt(resp_Attire => {
                                                    // The announcement request is the last link, and
                                                    // only its callback reaches LogIn_Success. A link
                                                    // that never invokes its callback therefore stalls
                                                    // login with the small overlay still showing.
                                                    OnAsk_GamePlacard(resp_Placard => {
                                                        LogIn_Success();
                                                    });
                                                });
                                            });
                                        });
                                    });
                                });
                            });
                        });
                    });
                });
            });
        });

    }

    /// <summary>
    /// Fetches the daily attendance prizes. The callback receives the raw reply whether or not the
    /// result was OK, so the login chain carries on after a failure notice.
    /// </summary>
    void OnAsk_SevenDay_Prize(Action<LitJson.JsonData> cb) {
        int nResult = -1;

        CSAskDailyAttendInfo info = new CSAskDailyAttendInfo();
        info.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(info, 5000, resp => {
            nResult = (int)resp["result"];
            // "sign" is read only on success; -1 fills its place in the log line otherwise.
            int nSign = nResult == (int)SERVER_ERR_CODE.SERVER_OK ? (int)resp["sign"] : -1;
            Debug.Log(string.Format("7天奖励 result {0} sign {1}", nResult, nSign));
            if (nResult == (int)SERVER_ERR_CODE.SERVER_OK)
            {
                //清空
                List<DailyAttendPrize> prizes = new List<DailyAttendPrize>();
                for (int i = 0; i < resp["prizes"].Count; ++i)
                {
                    DailyAttendPrize tempData = new DailyAttendPrize();
                    tempData.days = (int)resp["prizes"][i]["days"];
                    tempData.type = (int)resp["prizes"][i]["type"];
                    tempData.num = (int)resp["prizes"][i]["num"];

                    prizes.Add(tempData);
                }
                GameData.m_SevenDayPrize = prizes;

                if (nSign > 6)
                {//宝箱领取状态位 范围(1~6) 6号表示领取了第6个宝箱
                    nSign = 6;
                }
                GameData.m_nSevenDaySign = nSign;
            }
            else
            {
                GameData.ShowNotice(nResult);
            }

            if (cb != null)
            {
                cb(resp);
            }
        });
    }

    void LogIn_Success() {
        // This flag is set first so that later presses of either login button skip the server and
        // come straight here.
        CommonData.bLogIn = true;

        //播放开始的音乐
        Debug.Log("登录成功");
        UnityEngine.Object pObj = Resources.Load("voice/prefab/game-start");
        // The sound object is destroyed after 3 s; if the prefab cannot be loaded, login continues
        // without sound.
        if (null != pObj)
        {
            GameObject temObj = (GameObject)Instantiate(pObj);
            Destroy(temObj, 3f);
        }

        //显示进度条
        SmallLoading.GetInit().Open(1.3f);
        // EventFun fires at 1.25 s, just before the 1.3 s overlay closes itself, so the window
        // switch happens while the overlay still covers the screen.
        Invoke("EventFun", 1.25f);
    }

    void EventFun() {
        Base.GetInit().m_StartWindow.SetActive(false);
        Base.GetInit().m_WorldMapWindow.SetActive(true);
        Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);

        //服装切换-以前有完成
        MissionStatus status = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(1);
        // With no status recorded for mission 1, the change-attire cover is opened over the world
        // map.
        if (status == null) {
            Base.GetInit().m_Cover_ChangeAttire.SetActive(true);
            Base.GetInit().m_Cover_ChangeAttire.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Fetches the monthly prizes, pairs each with its claimed flag and the current day, and stores
    /// the result in GameData.m_MonthPrize; the callback always receives the reply.
    /// </summary>
    void OnAskMonthPrize(Action<LitJson.JsonData> cb){
		int nResult = -1;
		CSAskMonthlyContent info = new CSAskMonthlyContent();
		info.uid = Singleton<PlayerHelper>.InStance().mUID;		
		Singleton<UnityHttpHelper>.InStance().Post(info, 5000, resp => {
			nResult = (int)resp["result"];
			Debug.Log("申请月奖励" + nResult);
			if(nResult == (int)SERVER_ERR_CODE.SERVER_OK)
			{
				int days = (int)resp["days"];
				int flags = (int)resp["flag"];
				List<LadiesMonthlyAttendCtx> prizeInfo = new List<LadiesMonthlyAttendCtx>();
				for (int i = 0; i < resp["ctx"].Count; i ++)
                {
					LadiesMonthlyAttendCtx ctx = new LadiesMonthlyAttendCtx();
					ctx.days = (int)resp["ctx"][i]["days"];
					ctx.ptype = (int)resp["ctx"][i]["ptype"];
					ctx.param = (int)resp["ctx"][i]["param"];
					ctx.param1 = (int)resp["ctx"][i]["param1"];
					ctx.recost = (int)resp["ctx"][i]["recost"];
					prizeInfo.Add(ctx);
				}
				
				//领取标志
				List<int> flag = new List<int>();
				// Bit i of "flag", for i from 1 to 31, becomes list entry i-1, so prize 0 reads
				// bit 1. For example, flags = 6 sets bits 1 and 2 and yields 1, 1, 0, and so on.
				for (int i = 1; i <= 31; i ++) {
					int f = (int)System.Math.Pow(2, i);
					if ((flags & f) == 0) {
						flag.Add(0);
					} else {
						flag.Add(1);
					}
				}
				
				// Every prize gets the same current day from "days" and its own flag taken from
				// the list above by index.
				List<MonthPrizeWindow.MonthPrize> monthPrize = new List<MonthPrizeWindow.MonthPrize>();
				for (int i = 0; i < prizeInfo.Count; i++) {
					MonthPrizeWindow.MonthPrize tempData = new MonthPrizeWindow.MonthPrize();  
					tempData.ctx = prizeInfo[i];    
					tempData.nFlag = flag[i];   
					tempData.nCurDay = days;
					monthPrize.Add(tempData);
				}
				GameData.m_MonthPrize = monthPrize;
			}
			else
			{
				GameData.ShowNotice(nResult);
			}
			if(cb != null)
			{
				cb(resp);
			}
		});
	}

    void OnAsk_GamePlacard(Action<LitJson.JsonData> cb) {
        int nResult = -1;
        CSAskAnnouncement info = new CSAskAnnouncement();
        // Unlike the other requests here, this one sets no uid before posting.
        Singleton<UnityHttpHelper>.InStance().Post(info, 5000, resp => {
            nResult = (int)resp["result"];
            Debug.Log("申请游戏公告：" + nResult);
            if (nResult == (int)SERVER_ERR_CODE.SERVER_OK)
            {
                List<LadiesAnnouncement> pPlacards = new List<LadiesAnnouncement>();

                for (int i = 0; i < resp["ctx"].Count; i++)
                {
                    LadiesAnnouncement pPlacard = new LadiesAnnouncement();
                    pPlacard.title = (string)resp["ctx"][i]["title"];
                    pPlacard.ctx = (string)resp["ctx"][i]["ctx"];

                    pPlacards.Add(pPlacard);
                }

                // The list is built either way but shown only when mission 1 has a status; the
                // window receives it through Reset.
                MissionStatus status = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(1);
                if (status != null)
                {//完成六个任务，第二次起显示        
                    Base.GetInit().m_GamePlacardWindow.SetActive(true);
                    Base.GetInit().m_GamePlacardWindow.SendMessage("Reset", pPlacards, SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            { 
                GameData.ShowNotice(nResult);
            }

            if (cb != null)
            {
                cb(resp);
            }
        });
    }
}
