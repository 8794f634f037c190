/*
 * Tracks the player's mission progress as reported by the server: the best score for each map
 * mission, the three-slot daily sale mission and the list of open shop orders. Each OnAsk* method
 * posts one request. On EGET_OK it writes the response into this state and into other singletons:
 * MapHelper map and point activation, OutpostHelper chest flags, PlayerHelper currencies and
 * MissionLottoHelper's prize cache. In most paths it then passes the raw response to the callback.
 * Most requests send PlayerHelper.mUID, so binding must have completed first, and Clear resets the
 * state before it is loaded again.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class PlayerMissionHelper : Singleton<PlayerMissionHelper>
{
    //////////////player mission/////////////////
    // 地图任务
    public Dictionary<int,MissionStatus> mMapMissionStatus = new Dictionary<int,MissionStatus>();
    public int mDailyMissionID = 0;
    /// <summary>
    /// Daily sale mission: slot i needs mDailyItemNeed[i] sales of item mDailyItemID[i], with
    /// progress kept in mDailyStatus[i]. An item id of 0 marks an unused slot.
    /// </summary>
    public int[] mDailyItemID = new int[3];
    public int[] mDailyItemNeed = new int[3];
    public int[] mDailyStatus = new int[3];
    public int mDailyPrizeGem = 0;
    /// <summary>
    /// 0 until the daily prize is granted, then 1. It is also loaded from the content response.
    /// </summary>
    public int mDailyIsGetPrize = 0;
    public List<int> mOrders = new List<int>();
    /// <summary>
    /// Needed before reloading, because the map-status dictionary is filled with Add and would
    /// throw on ids already present.
    /// </summary>
    public void Clear()
    {
        mMapMissionStatus.Clear();
        mDailyMissionID = 0;
        for(int i = 0;i<3;++i) {
            mDailyItemID[i]=0;
            mDailyItemNeed[i]=0; 
            mDailyStatus[i]=0;
        }
        mDailyPrizeGem = 0;
        mDailyIsGetPrize = 0;
        mOrders.Clear();
    }
    // 获取用户 地图任务数据
    public  void OnAskLadiesMapMissionContent(Action<JsonData> cb)
    {
        CSAskMissionInitialize reqAskMissionInitialize = new CSAskMissionInitialize();
        reqAskMissionInitialize.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(reqAskMissionInitialize,5000,delegate(JsonData resp) {
            //CSAskMissionInitialize
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                // Statuses are inserted with Add, so this request expects an empty dictionary, as
                // Clear leaves it.
                for(int i=0;i<resp["info"].Count;++i) {
                    MissionStatus ms = new MissionStatus();
                    ms.id = (int)resp["info"][i]["id"];
                    ms.score = (int)resp["info"][i]["score"];
                    ms.goldAd = (int)resp["info"][i]["goldtip"];
                    ms.gemAd = (int)resp["info"][i]["gemtip"];
                    mMapMissionStatus.Add(ms.id,ms);
                }
                // Outpost ids listed here are chests already claimed. An id unknown to
                // OutpostHelper is logged and skipped.
                for(int i =0;i<resp["outpust"].Count;++i)
                {
                    int id = int.Parse(resp["outpust"][i].ToString());
                    OutpostHelper.OutpostCtx ctx = Singleton<OutpostHelper>.InStance().FindOutpostCtx(id);
                    if(ctx == null){
                        Debug.Log("无法查找到通关宝箱数据, id:" + id);
                        continue;
                    }
                    ctx.prize = 1;
                }
                // Every mission with a status marks its point and map active. Each status ranked A
                // or better adds one to that map's nPassEva.
                foreach(KeyValuePair<int,MissionStatus> m in mMapMissionStatus) {
                    MissionPoint point = Singleton<MapHelper>.InStance().FindMapMissionPoint(m.Value.id);
                    MissionMap map = Singleton<MapHelper>.InStance().FindMissionMap(point.nMap);
                    map.isActive = 1;
                    point.isActive = 1;
                    EMissionEvaLV lv = Common.MissionEvaLvByScore(m.Value.score);
                    if(lv >= EMissionEvaLV.EMISSIONEVA_LV_A){
                        map.nPassEva ++ ;
                    }
                }
            }
            if (cb != null) {
                cb(resp);
            }
        });
    }
    /// <summary>
    /// mod selects which hint is bought: the gold variant sets goldAd and the gem variant sets
    /// gemAd on the mission status. The response carries the player's new gold and gem totals,
    /// which replace the current values.
    /// </summary>
    public void OnAskBuyMissionTip(int mission,int mod,Action<JsonData> cb)
    {
        CSAskMissionBuyTip reqAskBuyMissionTip = new CSAskMissionBuyTip();
        reqAskBuyMissionTip.mission = mission;
        reqAskBuyMissionTip.mod = mod;

        Singleton<UnityHttpHelper>.InStance().Post(reqAskBuyMissionTip,5000,delegate(JsonData resp) {
            //CSAskBuyMissionTip
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                int money = (int)resp["gold"];
                int gem = (int)resp["gem"];
                
                Singleton<PlayerHelper>.InStance().SetMoney(money);
                Singleton<PlayerHelper>.InStance().SetGem(gem);
                MissionStatus st = FindMapMissionStatus(mission);
                if(st == null) {
                    Debug.Log("购买任务提示,无法查找到任务实例数据");
                    return;
                }
                if(mod == (int)EBuyMissionMod.EBUYMISSIONMOD_GOLD) {
                    st.goldAd = 1;
                }else if(mod == (int)EBuyMissionMod.EBUYMISSIONMOD_GEM) {
                     st.gemAd = 1;
                }else {
                    Debug.Log("请求购买任务建议mod错误,形参:" + mod);
                }
            }
            if (cb != null) {
                cb(resp);
            }
        });
    }
    /// <summary>
    /// An unknown point is rejected locally, with no request and no callback. The request carries
    /// the point's mission id, not the point id.
    /// </summary>
    public void OnAskFinishMapMission(int point, int score,Action<JsonData> cb)
    {
        MissionPoint missionpt = Singleton<MapHelper>.InStance().FindMapMissionPoint(point);
        if(missionpt == null) {
            Debug.LogError("未知的地图任务点. point:" + point);
            return;
        }

        CSAskUpdateMissionScore reqAskUpdateMissionScore = new CSAskUpdateMissionScore();
        reqAskUpdateMissionScore.uid = Singleton<PlayerHelper>.InStance().mUID;
        reqAskUpdateMissionScore.mission = missionpt.nMissionID;
        reqAskUpdateMissionScore.score = score;

        Singleton<UnityHttpHelper>.InStance().Post(reqAskUpdateMissionScore,5000,delegate(JsonData resp) {
            //CSAskUpdateMissionScore
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                int energy = (int)resp["power"];
                Singleton<PlayerHelper>.InStance().SetPower(energy);

                // Gift items are granted at once. Prize items are only stored in
                // MissionLottoHelper's cache, which is cleared first, so earlier prizes are
                // replaced.
                ItemDesc gg = new ItemDesc();
                for(int k=0;k<resp["gift"].Count;++k) {
                    gg.type = (int)resp["gift"][k]["type"];
                    gg.param = (int)resp["gift"][k]["param"];
                    Singleton<PlayerHelper>.InStance().AddItem(gg);
                }

                Singleton<MissionLottoHelper>.InStance().Clear();
                for(int k=0;k<resp["prize"].Count;++k) {
                    ItemDesc ii = new ItemDesc();
                    ii.type = (int)resp["prize"][k]["type"];
                    ii.param = (int)resp["prize"][k]["param"];

                    Singleton<MissionLottoHelper>.InStance().mPrizesCache.Add(ii);
                }
            }
            // On any failure the callback runs and no local score or map state changes.
            if(result != (int)EGameExitType.EGET_OK) {
                if (cb != null) {
                    cb(resp);
                }
                return;
            }
            // 更新任务分数
            MissionStatus missionStatus = FindMapMissionStatus(missionpt.nMissionID);
            // The first completion of a mission creates its status with score 0, so the rank
            // comparison below starts from that score.
            if(missionStatus == null) {
                missionStatus = new MissionStatus();
                missionStatus.id = missionpt.nMissionID;
                missionStatus.score = 0;
                mMapMissionStatus.Add(missionStatus.id,missionStatus);
            }
            EMissionEvaLV lv =  Common.MissionEvaLvByScore(score);
            // ostlv must be taken before the score is raised. Only the best score is kept, and
            // nPassEva grows only when a mission first crosses into rank A or better. Old B and
            // new A adds 1; old A followed by a new B or another A adds nothing, so repeats never
            // count twice.
            EMissionEvaLV ostlv =  Common.MissionEvaLvByScore(missionStatus.score);
            MissionMap map = Singleton<MapHelper>.InStance().FindMissionMap(missionpt.nMap);
            if(missionStatus.score < score) {
                missionStatus.score = score;
            }
            if(ostlv < EMissionEvaLV.EMISSIONEVA_LV_A && lv >= EMissionEvaLV.EMISSIONEVA_LV_A) {
                map.nPassEva ++;
            }
            
            // 刷新当前地图是否完成，完成的话激活之后的地图任务节点
            if(map.nPassEva >= map.nPassA && FindMapMissionCompleteStatus(map.nLastPoint-1) >= EMissionEvaLV.EMISSIONEVA_LV_B ) { 
               
                MissionPoint missionpnt = Singleton<MapHelper>.InStance().FindMapMissionPoint(map.nLastPoint);
                if(missionpnt != null)
                    missionpnt.isActive = 1;
                                  
                // An nNextMapID of 0 means no map follows.
                if(map.nNextMapID != 0){
                    MissionMap nextmap = Singleton<MapHelper>.InStance().FindMissionMap(map.nNextMapID);
                    if(nextmap == null) {
                        Debug.Log("无法查找到待激活地图" + map.nNextMapID + " 数据");
                        return;
                    }
                    nextmap.isActive = 1;
                    
                    MissionPoint point2 = Singleton<MapHelper>.InStance().FindMapMissionPoint(nextmap.nFirstPoint);
                    if(point2 != null)
                        point2.isActive = 1;
                    
                    if(nextmap.nFirstPoint+1 < nextmap.nLastPoint) {
                        MissionPoint point3 = Singleton<MapHelper>.InStance().FindMapMissionPoint(nextmap.nFirstPoint+1);
                        if(point3 != null && point3.nMissionID != 0) {
                            point3.isActive = 1;
                        }
                    }
                }
            }
            // add UI active event, perfect task point event
            Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_MAPMISSION_FINISH,missionpt.nMissionID,score);

            if (cb != null) {
                cb(resp);
            }
        });
    }
    /// <summary>
    /// Returns null for missions without a recorded score.
    /// </summary>
    public MissionStatus FindMapMissionStatus(int mission) {
        if(mMapMissionStatus.ContainsKey(mission)){
            return mMapMissionStatus[mission];
        }
        return null;
    }

    /////////////player daily sale mission///////////
    public  void OnAskDailySaleMissionContent(Action<JsonData> cb)
    {
        CSAskShopDailyMission reqAskDailyMission = new CSAskShopDailyMission();
        reqAskDailyMission.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(reqAskDailyMission,5000,delegate(JsonData resp) {
            //CSAskShopDailyMission
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                mDailyMissionID = (int)resp["id"];
                // The sale listener is registered on every successful content response.
                Singleton<GameEventDispatcher>.InStance().RegisterEvent(
                    EGameActionDefine.EACTION_EVENT_NPCSHOP_ITEMSALED,
                    new GameEventDispatcher.EventProtoType(OnMonitorClothSaleForDailyMission)
                );
                
                // Each response array must hold at least three entries.
                for(int i=0;i<3;++i) {
                    mDailyItemID[i] = (int)resp["item"][i];
                    mDailyItemNeed[i] = (int)resp["num"][i];
                    mDailyStatus[i] = (int)resp["status"][i];
                }
                mDailyPrizeGem = (int)resp["gem"];
                mDailyIsGetPrize = (int)resp["prize"];
            }
            if (cb != null) {
                cb(resp);
            }
        });
    }
    /// <summary>
    /// Handles an NPC shop sale event, where param is the sold item id and val the count. Only the
    /// first slot wanting that item is credited, capped at its need. For example, need 5, progress
    /// 4 and a sale of 3 gives 5, not 7.
    /// </summary>
    public void OnMonitorClothSaleForDailyMission(int param,int val)
    {
        for(int i=0;i<mDailyItemID.Length;++i) {
            if(mDailyItemID[i] == 0)
                continue;
            if(param != mDailyItemID[i])
                continue;
            mDailyStatus[i] += val;
            if(mDailyStatus[i] > mDailyItemNeed[i])
                mDailyStatus[i] = mDailyItemNeed[i];
            break;
        }
    }
    public void OnAskDailySaleMissionPrize(Action<JsonData> cb)
    {
        CSAskShopDailyMissionPrize reqAskDailyMissionPrize = new CSAskShopDailyMissionPrize();
        reqAskDailyMissionPrize.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(reqAskDailyMissionPrize,5000,delegate(JsonData resp) {
            //CSAskDailyMissionPrize
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                mDailyIsGetPrize = 1;
                int gem = (int)resp["gem"];
                // 加宝石，钻石
                Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem()+gem);

                // active daily mission complete, update ui
                Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_DAILYSALEMISSION_COMPLETE,0,0);
            }
            if (cb != null) {
                cb(resp);
            }
        });
    }
    // 每日买家订单任务
    public void OnAskOrderMissionContent(Action<JsonData> cb)
    {
        CSAskShopOrderMissionInit reqAskOrderMissionInit = new CSAskShopOrderMissionInit();
        reqAskOrderMissionInit.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(reqAskOrderMissionInit,5000,delegate(JsonData resp) {
            //CSAskShopOrderMissionInit
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                int order = 0;
                // Zero entries are dropped. The list is appended to, so repeated loads without
                // Clear add the orders again.
                for(int i=0;i<resp["orders"].Count;++i) {
                    order = (int)resp["orders"][i];
                    if(order != 0)
                        mOrders.Add(order);
                }
            }
            if (cb != null) {
                cb(resp);
            }
        });
    }
    /// <summary>
    /// Submits a cloth for an order. A nonzero cloth in the response is passed to the depot with a
    /// count of -1. A nonzero flag means the order was completed: the gold reward is added to
    /// current gold and the completion event fires. The returned order id is removed from mOrders
    /// once, whatever the flag.
    /// </summary>
    public void OnAskFinishOrdersMission(int order, int cloth, Action<JsonData> cb)
    {
        CSAskFinishShopOrderMission reqAskFinishShopOrderMission = new CSAskFinishShopOrderMission();
        reqAskFinishShopOrderMission.uid = Singleton<PlayerHelper>.InStance().mUID;
        reqAskFinishShopOrderMission.order = order;
        reqAskFinishShopOrderMission.cloth = cloth;

        Singleton<UnityHttpHelper>.InStance().Post(reqAskFinishShopOrderMission,5000,delegate(JsonData resp) {
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                int order_ret = (int)resp["order"];
                int flag = (int)resp["flag"];
                int gold = (int)resp["gold"];
                int cloth_ret = (int)resp["cloth"];
                
                if(cloth_ret != 0) {
                    Singleton<AttrireDepotHelper>.InStance().AddCloth(cloth_ret,-1);
                }
                if(flag != 0) {
                    Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().GetMoney()+gold);
                    // active event, about shop order mission complete, update ui
                    Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_ORDERMISSION_COMPLETE,order_ret,0);
                }

                for(int i=0;i<mOrders.Count;++i) {
                    if(mOrders[i] == order_ret) {
                        mOrders.RemoveAt(i);
                        break;
                    }
                }
            }
                if (cb != null) {
                    cb(resp);
                }
        });
    }
    /// <summary>
    /// Gives the rank of a map point's mission from its stored score. A point without a status
    /// ranks as score 0 would, and an unknown point gives EMISSIONEVA_LV_NONE.
    /// </summary>
    public EMissionEvaLV FindMapMissionCompleteStatus(int nPointID)
    {
        MissionPoint missionpt = Singleton<MapHelper>.InStance().FindMapMissionPoint(nPointID);
        if(missionpt == null) {
            return EMissionEvaLV.EMISSIONEVA_LV_NONE;
        }
        int score = 0;

        if(mMapMissionStatus.ContainsKey(missionpt.nMissionID)) {
            score = mMapMissionStatus[missionpt.nMissionID].score;
        }
        EMissionEvaLV lv =  Common.MissionEvaLvByScore(score);
        return lv;
    }
};
