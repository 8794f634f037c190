/*
 * Tracks clothes whose sales count toward a one-time reward. InitializeSaleMonitor collects the
 * attire templates that have a sales target (nAchieve above 0) the player has not yet reached. It
 * subscribes OnAttireSaleEvent to the NPC-shop sale event, which adds each sale to the item's sold
 * count up to the target. OnAskGetClothSalePrize claims the reward and adds it to the player's
 * gem, money or power maximum.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AttireSaleMonitor : Singleton<AttireSaleMonitor>
{
    /// <summary>
    /// Keyed by item id. Items stay in it after they reach their target.
    /// </summary>
    private Dictionary<int, AttireTle> mClothSaleMonitor = new Dictionary<int, AttireTle>();

    public AttireSaleMonitor() { }

    public void InitializeSaleMonitor()
    {
        AttireTle ctx = null;
        AttireInst inst = null;

        // Both loops start at 1, so part row 0 and slot 0 of each part are not scanned. The
        // template table must already be built by AttireTleHelper.Start.
        for (int i = 1; i < Singleton<AttireTleHelper>.InStance().AttireTleCollection.Length; i++)
        {
            for (int j = 1; j < Singleton<AttireTleHelper>.InStance().AttireTleCollection[i].Length; j++)
            {
                ctx = Singleton<AttireTleHelper>.InStance().AttireTleCollection[i][j];
                if (ctx == null)
                {
                    continue;
                }

                if (ctx.nAchieve <= 0)
                {
                    continue;
                }

                inst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(ctx.nItemID);

                if (inst.nHasSaledNum < ctx.nAchieve)
                {
                    if (mClothSaleMonitor != null)
                    {
                        // Add throws on a repeated id, so a second call needs Clear first. Each
                        // call also registers the sale handler again.
                        mClothSaleMonitor.Add(ctx.nItemID, ctx);
                    }
                }
            }
        }

        Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_NPCSHOP_ITEMSALED, OnAttireSaleEvent);
    }

    public void Clear()
    {
        if (mClothSaleMonitor != null)
        {
            mClothSaleMonitor.Clear();
        }
    }

    public AttireTle FindClothMonitor(int id)
    {
        if (mClothSaleMonitor.ContainsKey(id))
        {
            return mClothSaleMonitor[id];
        }

        return null;
    }

    public void OnAskGetClothSalePrize(int id, Action<LitJson.JsonData> cb)
    {
        CSAskClothSalePrize ask = new CSAskClothSalePrize();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;
        ask.cloth = id;

        UnityHttpHelper.InStance().Post(ask, 5000, delegate(LitJson.JsonData resp)
        {
            int result = (int)resp["result"];

            if (result == (int)EReqResult.REQRESULT_SUCCEEDED)
            {
                #region 更新当前玩家资源(金钱，钻石，活力)
                int type = (int)resp["type"];
                int param = (int)resp["param"];

                // The reward kind and amount come from the response, and the amount is added to
                // the current value rather than replacing it.
                switch ((EAttireAchieveRw)type)
                {
                    case EAttireAchieveRw.EAAR_TYPE_GEM: // 钻石
                        {
                            Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem() + param);
                        }
                        break;
                    case EAttireAchieveRw.EAAR_TYPE_MONEY: // 金钱
                        {
                            Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().GetMoney() + param);
                        }
                        break;
                    case EAttireAchieveRw.EAAR_TYPE_POWERMAX: // 活力上限
                        {
                            Singleton<PlayerHelper>.InStance().SetPowerMax(Singleton<PlayerHelper>.InStance().GetPowerMax() + param);
                        }
                        break;
                    default:
                        Debug.LogError("错误的销售奖励类型" + type);
                        break;
                }
                #endregion
            }

            if (cb != null)
            {
                cb(resp);
            }
        });
    }

    /// <summary>
    /// Ignores items that are not monitored, that have no depot entry, or that are already at their
    /// target. For example, with a target of 20 and 18 sold, a sale of 5 gives 23, which is capped
    /// to 20.
    /// </summary>
    public void OnAttireSaleEvent(int id, int param)
    {
        AttireTle tle = FindClothMonitor(id);

        if (tle == null)
        {
            return;
        }

        AttireInst inst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(id);

        if (inst == null)
        {
            return;
        }

        if (inst.nHasSaledNum >= tle.nAchieve)
        {
            return;
        }

        inst.nHasSaledNum += param;

        if (inst.nHasSaledNum >= tle.nAchieve)
        {
            inst.nHasSaledNum = tle.nAchieve;
        }
    }
}
