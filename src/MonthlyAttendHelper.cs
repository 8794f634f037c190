/*
 * Keeps this month's sign-in state: the day number, a bitmask of signed days and the list of daily
 * rewards. OnAskMonthlyAttendContent replaces all three from the server. The sign-in and make-up
 * requests then each set one bit and add the reward item, and the make-up request also charges
 * gems.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class MonthlyAttendHelper : Singleton<MonthlyAttendHelper>
{
    /// <summary>
    /// 今天是本月的哪一天
    /// </summary>
    public int mToday = 0;

    /// <summary>
    /// 当月签到标记
    /// </summary>
    public int mAttendFlag = 0;

    /// <summary>
    /// 本月签到内容
    /// </summary>
    public List<LadiesMonthlyAttendCtx> mAttendInfos = new List<LadiesMonthlyAttendCtx>();

    public void Clear()
    {
        mToday = 0;
        mAttendFlag = 0;
        mAttendInfos.Clear();
    }

    /// <summary>
    /// 传入日期天数，判断指定天数是否已经签到
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public bool IsAttendAtDays(int day)
    {
        // Day n maps to bit n; for example, day 5 gives flag 32. The method returns true when that
        // bit is clear in mAttendFlag and false when it is set.
        int flag = (int)Math.Pow(2, day);
        if ((mAttendFlag & flag) == 0)
        {
            return true;
        }
        return false;
    }

    public void OnAskMonthlyAttendContent(Action<JsonData> cb)
    {
        CSAskMonthlyContent ask = new CSAskMonthlyContent();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            int nResult = (int)resp["result"];
            if (nResult == 2)
            {
                //先清空
                mAttendInfos.Clear();
                mToday = (int)resp["days"];
                mAttendFlag = (int)resp["flag"];

                // Each ctx entry becomes one LadiesMonthlyAttendCtx, appended in reply order.
                LadiesMonthlyAttendCtx ctx = null;
                for (int i = 0; i < resp["ctx"].Count; i++)
                {
                    ctx = new LadiesMonthlyAttendCtx();
                    ctx.days = (int)resp["ctx"][i]["days"];
                    ctx.ptype = (int)resp["ctx"][i]["ptype"];
                    ctx.param = (int)resp["ctx"][i]["param"];
                    ctx.param1 = (int)resp["ctx"][i]["param1"];
                    ctx.recost = (int)resp["ctx"][i]["recost"];
                    mAttendInfos.Add(ctx);
                }                
            }
            if (cb != null)
                cb(resp);
        });
    }

    public void OnAskAttendMonthyPrize(Action<JsonData> cb)
    {
        CSAskMonthlyAttend ask = new CSAskMonthlyAttend();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;
        // The day sent is the device's local day of the month, 1 to 31.
        ask.days = System.DateTime.Now.Day;

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            SCRetMontylyAttend ret = new SCRetMontylyAttend();
            ret.result = (int)resp["result"];
            if (ret.result == 2)
            {
                ret.day = (int)resp["day"];
                ret.item.type = (int)resp["item"]["type"];
                ret.item.param = (int)resp["item"]["param"];
                // The bit set here is for the day in the reply, not the day that was sent.
                int nFlag = (int)Math.Pow(2, ret.day);
                mAttendFlag |= nFlag;
                Singleton<PlayerHelper>.InStance().AddItem(ret.item);
            }
            if (cb != null)
                cb(resp);
        });
    }

    public void OnAskReAttendMonthyAttend(int day, Action<JsonData> cb)
    {
        CSAskMonthlyReAttend ask = new CSAskMonthlyReAttend();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;
        ask.day = day;

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            SCRetMonthlyReAttend ret = new SCRetMonthlyReAttend();
            ret.result = (int)resp["result"];
            if (ret.result == 2)
            {
                ret.item.type = (int)resp["item"]["type"];
                ret.item.param = (int)resp["item"]["param"];
                ret.cost = (int)resp["cost"];
                // Here the bit comes from the requested day argument, because this reply is not
                // read for a day.
                int nFlag = (int)Math.Pow(2, day);
                mAttendFlag |= nFlag;
                // cost is subtracted locally from the current gem count.
                Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem() - ret.cost);
                Singleton<PlayerHelper>.InStance().AddItem(ret.item);
            }
            if (cb != null)
                cb(resp);
        });
    }
}
