/*
 * Keeps the achievement table in memory, keyed by achievement id, and ties it to server state and
 * game events. Start loads the static rows from the "achieve" table. OnAskAchieveInfo asks the
 * server for each achievement's prize flag and for a list of census counters. It copies the
 * counter that matches each achievement's expected-data type into its progress, then calls
 * OnRegisterAchieve, which subscribes every unfinished achievement's OnAction to the game event
 * that feeds its counter. OnAskAchievePrize claims one reward and marks it taken. Start must run
 * before the other calls, since every lookup goes through mAchieves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AchieveHelper : Singleton<AchieveHelper>
{
    /// <summary>
    /// Only Start fills this and only Clear empties it. The entries are the same Achieve objects
    /// that server responses and event handlers update in place.
    /// </summary>
    public Dictionary<int, Achieve> mAchieves = new Dictionary<int, Achieve>();

    public AchieveHelper() { }

    /// <summary>
    /// Returns null for an id that Start did not load, so callers must check the result before
    /// using it.
    /// </summary>
    public Achieve FindAchieve(int id)
    {
        if (mAchieves.ContainsKey(id))
        {
            return mAchieves[id];
        }

        return null;
    }

    /// <summary>
    /// Posts the player's uid and, on a success result, refreshes prize flags and progress for the
    /// loaded achievements. The callback gets the raw response whatever the result, so it must
    /// check "result" itself before reading other fields.
    /// </summary>
    public void OnAskAchieveInfo(Action<LitJson.JsonData> cb)
    {
        CSAskAchieveInitialize ask = new CSAskAchieveInitialize();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;
        
        UnityHttpHelper.InStance().Post(ask, 5000, delegate(LitJson.JsonData resp)
        {
            int result = (int)resp["result"];
            if (result == (int)EReqResult.REQRESULT_SUCCEEDED)
            {
                int id = 0;
                // Each "infos" entry carries an achievement id and its prize value. Ids not in
                // mAchieves are logged and skipped, and achievements with no entry keep their
                // previous status.
                for (int i = 0; i < ((LitJson.JsonData)resp["infos"]).Count; i++)
                {
                    id = (int)resp["infos"][i]["id"];
                    Achieve achieve = Singleton<AchieveHelper>.InStance().FindAchieve(id);
                    if (achieve == null)
                    {
                        Debug.LogError("无法查找到成就数据, id:" + id);
                        continue;
                    }

                    achieve.status.id = id;
                    achieve.status.prize = (int)resp["infos"][i]["prize"];
                }

                // There is one slot per census index. Slots past the length of "cens" stay 0, so
                // an achievement whose counter the server leaves out gets progress 0.
                int[] nums = new int[(int)ELadiesCensusIndx.ECENSUSINDX_MAX];
                for (int i = 0; i < ((LitJson.JsonData)resp["cens"]).Count; i++)
                {
                    // The position in "cens" is taken as the census index, so the server must send
                    // the counters in ELadiesCensusIndx order.
                    nums[i] = (int)resp["cens"][i];
                }

                foreach (KeyValuePair<int, Achieve> kv in mAchieves)
                {
                    // An achievement's nAchieveExpType doubles as its census index, so it must be
                    // below ECENSUSINDX_MAX. Progress is capped at the target: with a target of 10
                    // and a counter of 14, progress becomes 10.
                    kv.Value.nProgress = nums[kv.Value.nAchieveExpType];

                    if (kv.Value.nProgress > kv.Value.nAchieveExpParam)
                    {
                        kv.Value.nProgress = kv.Value.nAchieveExpParam;
                    }
                }

                // Registration comes after progress is set, because OnRegisterAchieve skips
                // achievements whose progress has already reached the target.
                Singleton<AchieveHelper>.InStance().OnRegisterAchieve();
            }

            if (cb != null)
            {
                cb(resp);
            }
        });
    }

    /// <summary>
    /// Posts the player's uid and the achievement id to claim that achievement's reward. The
    /// callback always gets the raw response.
    /// </summary>
    public void OnAskAchievePrize(int id, Action<LitJson.JsonData> cb)
    {
        CSAskGetAchievePrize ask = new CSAskGetAchievePrize();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;
        ask.aid = id;

        UnityHttpHelper.InStance().Post(ask, 5000, delegate(LitJson.JsonData resp)
        {
            int result = (int)resp["result"];

            if (result == (int)EReqResult.REQRESULT_SUCCEEDED)
            {
                // The achievement to mark is taken from the response's "aid", not from the id
                // argument.
                int aid = (int)resp["aid"];

                Achieve achieve = FindAchieve(aid);
                if (achieve != null)
                {
                    // A prize value of 1 marks the reward as taken on the client side.
                    achieve.status.prize = 1;
                }

                // The rewarded item's type and param come straight from the response and are given
                // to the player through AddItem.
                ItemDesc item = new ItemDesc();
                item.param = (int)resp["item"]["param"];
                item.type = (int)resp["item"]["type"];
                Singleton<PlayerHelper>.InStance().AddItem(item);
            }

            if (cb != null)
            {
                cb(resp);
            }
        });
    }

    /// <summary>
    /// Subscribes each loaded, unfinished achievement's OnAction to the one event that advances its
    /// counter. An achievement whose progress is already at or above nAchieveExpParam gets no
    /// handler, so it receives no further events.
    /// </summary>
    public void OnRegisterAchieve()
    {
        Achieve value = null;

        foreach (KeyValuePair<int, Achieve> kv in mAchieves)
        {
            value = kv.Value;

            if (value == null)
            {
                continue;
            }

            if (value.nProgress >= value.nAchieveExpParam)
            {
                continue;
            }

            // Several census types share one event: both challenge results, all heart-arena hit
            // counts, the shop sale kinds and the clothing-depot kinds. Every achievement in such
            // a group is registered on the same event.
            switch ((ELadiesCensusIndx)value.nAchieveExpType)
            {
                #region 主线任务
                case ELadiesCensusIndx.ECENSUSINDX_MAPMISSION_FINISHNUM:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_MAPMISSION_FINISH, value.OnAction);
                    break;
                #endregion
                #region 美女装
                case ELadiesCensusIndx.ECENSUSINDX_CLOTHMAKE_MAKETIMES: // 制作服装
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_CLOTHEMAKE_COMPLETE, value.OnAction);
                    break;
                #endregion
                #region 美人大赛
                case ELadiesCensusIndx.ECENSUSINDX_BEAUTYCONTEST_JOIN: // 参加兑换赛
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_BEAUTYCONTEST_JOINCOMPLETE, value.OnAction);
                    break;
                case ELadiesCensusIndx.ECENSUSINDX_BEAUTYCONTEST_RATER: // 出任评委
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_BEAUTYCONTEST_RATERCOMPLETE, value.OnAction);
                    break;
                #endregion
                #region 闪照大赛
                case ELadiesCensusIndx.ECENSUSINDX_FLASHING_TIMES:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_FLASHING_JOINCOMPLETE, value.OnAction);
                    break;
                #endregion
                #region 美姬争夺战
                case ELadiesCensusIndx.ECENSUSINDX_BEAUTYCOMPETITION_JOIN:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_BEAUTYCOMPETITION_COMPLETE, value.OnAction);
                    break;
                #endregion
                #region 美女收藏
                case ELadiesCensusIndx.ECENSUSINDX_SUITHORNOR_OWNNUM:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_SUITHONOR_STATUSCHANGED, value.OnAction);
                    break;
                #endregion
                #region 美女货架
                case ELadiesCensusIndx.ECENSUSINDX_DAILYEXCHANGE_TIMES: // 贩主生意
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_DAILYEXCHANGE_COMPLETE, value.OnAction);
                    break;
                #endregion
                #region 美男街
                case ELadiesCensusIndx.ECENSUSINDX_BSTREET_EXPLORTIME:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_BSTREET_EXPLORE, value.OnAction);
                    break;
                #endregion
                #region 百宝箱
                case ELadiesCensusIndx.ECENSUSINDX_MATERIAL_OWNGOLDMATERIAL:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_MATERIALDEPOT_NEWMATERIAL, value.OnAction);
                    break;
                #endregion
                #region 百货特卖
                case ELadiesCensusIndx.ECENSUSINDX_MISSIONDAILYSALE_FINISHNUM:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_DAILYSALEMISSION_COMPLETE, value.OnAction);
                    break;
                #endregion
                #region 美女订购
                case ELadiesCensusIndx.ECENSUSINDX_MISSIONORDER_FINISHNUM:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_ORDERMISSION_COMPLETE, value.OnAction);
                    break;
                #endregion
                #region AV最强5回合
                case ELadiesCensusIndx.ECENSUSINDX_CHALLEAGE_WIN:
                case ELadiesCensusIndx.ECENSUSINDX_CHALLEAGE_LOSE:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_CHALLEAGE_COMPLETE, value.OnAction);
                    break;
                #endregion
                #region 社区分享
                case ELadiesCensusIndx.ECENSUSINDX_SHARE_TIMES:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_SHARE_COMPLETE, value.OnAction);
                    break;
                #endregion
                #region 魔术间  
                case ELadiesCensusIndx.ECENSUSINDX_MAGICROOM_MIHITS:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_MAGICROOM_MICOMPLETE, value.OnAction);
                    break;
                case ELadiesCensusIndx.ECENSUSINDX_MAGICROOM_MEHITS:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_MAGICROOM_MECOMPLETE, value.OnAction);
                    break;
                case ELadiesCensusIndx.ECENSUSINDX_MAGICROOM_HAHITS:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_MAGICROOM_HACOMPLETE, value.OnAction);
                    break;
                #endregion
                #region 社区添加好友
                // Friend-count achievements are matched here so that they skip the error log, but
                // no event is registered for them.
                case ELadiesCensusIndx.ECENSUSINDX_FRIENDS_NUM:
                    break;
                #endregion
                #region 至尊八爱舞台
                case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_THREEHITS:
                case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_FOURHITS:
                case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_FIVEHITS:
                case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_SIXHITS:
                case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_SEVENHITS:
                case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_EIGHTHITS:
                case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_NINEHITS:
                case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_TENHITS:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_HEARTARENA_GETPRIZE, value.OnAction);
                    break;
                #endregion
                #region NPC商店
                case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_TOTALGOLD:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_NPCSHOP_SALEDMONEY, value.OnAction);
                    break;
                case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_HAIRSALE:
                case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_DRESSSALE:
                case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_OVERCOATSALE:
                case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_CLOTHSALE:
                case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_PANTSSALE:
                case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_SOCKSSALE:
                case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_SHOOESSALE:
                case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_ACCESSSALE:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_NPCSHOP_ITEMSALED, value.OnAction);
                    break;
                #endregion
                #region 服装库
                case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNHAIR:
                case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNDRESS:
                case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNOVERCOAT:
                case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNCLOTH:
                case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNPANTS:
                case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNSOCKS:
                case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNSHOOES:
                case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNACCESS:
                    Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_CLOTHDEPOT_NEWCLOTH, value.OnAction);
                    break;
                #endregion
                // An expected-data type with no case is only logged. The achievement stays loaded
                // but gets no handler.
                default:
                    Debug.LogError("成就系统未定义的期望数据类型." + value.nAchieveExpType);
                    break;
            }
        }
    }

    /// <summary>
    /// Reads every row of the "achieve" table by column position: id, name and description language
    /// ids, expected-data type, target value, prize type and two prize params. Progress and status
    /// are not set here; they come from OnAskAchieveInfo.
    /// </summary>
    public void Start()
    {
        SqliteHelper dbHelper = Singleton<DBHelper>.InStance().GetTleDBHelper();
        Mono.Data.Sqlite.SqliteDataReader reader = dbHelper.ReadTable("achieve");

        int nameLanid = 0;
        int descLanid = 0;

        while (reader.Read())
        {
            Achieve achieve = new Achieve();
            achieve.nAchieveID = reader.GetInt32(0);
            nameLanid = reader.GetInt32(1);
            descLanid = reader.GetInt32(2);
            achieve.nAchieveExpType = reader.GetInt32(3);
            achieve.nAchieveExpParam = reader.GetInt32(4);
            achieve.nAchievePrizeType = reader.GetInt32(5);
            achieve.nAchievePrizeParam1 = reader.GetInt32(6);
            achieve.nAchievePrizeParam2 = reader.GetInt32(7);

            // The text is resolved once, at load time, from whatever LanguageHelper returns for
            // the two language ids.
            achieve.strAchieveName = Singleton<LanguageHelper>.InStance().FindLanguage(nameLanid);
            achieve.strAchieveDesc = Singleton<LanguageHelper>.InStance().FindLanguage(descLanid);

            // Dictionary.Add throws on a repeated key, so a duplicate id in the table, or a second
            // Start without Clear, stops the load.
            mAchieves.Add(achieve.nAchieveID, achieve);
        }

        reader.Dispose();
    }

    /// <summary>
    /// Empties the table. Start has to run again before any lookup finds an achievement.
    /// </summary>
    public void Clear()
    {
        mAchieves.Clear();
    }
}
