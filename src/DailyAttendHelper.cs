/*
 * Keeps today's sign-in flag and the prize list from the daily attendance info request, and
 * applies the reward from the sign-in request to the player's gems or money. The two requests are
 * independent: signing in changes neither mHasAttendToday nor mAttendCtx, so the info request must
 * be repeated to refresh them.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class DailyAttendHelper : Singleton<DailyAttendHelper>
{
    /// <summary>
    /// Raw sign value from the last successful info request; it is 0 until then.
    /// </summary>
    public int mHasAttendToday;
    //持久数据，需要保证程序的生命周期
    public List<DailyAttendPrize> mAttendCtx = new List<DailyAttendPrize>();

    public DailyAttendHelper()
    {

    }

    /// <summary>
    /// Does nothing, so the flag and prize list outlive DBHelper.Close.
    /// </summary>
    public void Clear()
    {
    }

    /* 2032 每日签到信息请求 */
    public void OnAskDailyAttendInfo(Action<JsonData> cb)
    {
        CSAskDailyAttendInfo data = new CSAskDailyAttendInfo();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                mHasAttendToday = (int)resp["sign"];
                DailyAttendPrize item = null;

                // Prizes are replaced on each info request.
                mAttendCtx.Clear();
                for (int i=0; i<resp["prizes"].Count; ++i )
                {
                    item = new DailyAttendPrize();
                    // Each prize entry's days, type and num must arrive as JSON integers.
                    item.days = (int)resp["prizes"][i]["days"];
                    item.type = (int)resp["prizes"][i]["type"];
                    item.num = (int)resp["prizes"][i]["num"];

                    mAttendCtx.Add(item);
                }
            }

            if (cb != null)
                cb(resp);
        });
    }

    /* 2033 每日签到请求 */
    public void OnAskAttend(Action<JsonData> cb)
    {
        CSAskSignDailyAttend data = new CSAskSignDailyAttend();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                int prize = (int)resp["type"];
                int prizeNum = (int)resp["num"];

                // Only gem and money prizes change local currencies; other types change nothing
                // here.
                switch((EGameItemType)prize)
                {
                    case EGameItemType.EITEM_TYPE_GEM:
                        {
                            Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem() + prizeNum);
                            break;
                        }

                    case EGameItemType.EITEM_TYPE_MONEY:
                        {
                            Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().GetMoney() + prizeNum);
                            break;
                        }
                }
            }

            // The callback runs for every response, successful or not.
            if (cb != null)
                cb(resp);
        });
    }
}
