/*
 * Holds the client-side state for three magic-room actions and posts each one to the server
 * through UnityHttpHelper with the player's uid. Start fills the price and free-count fields from
 * the magicroometc config table. OnAskMagicRoomInitialize and two of the draw requests refresh the
 * free-time fields from server replies. When a draw reply has result 2, it is applied locally:
 * currency drops by the returned cost and won items go to PlayerHelper. A completion event is then
 * raised and the raw reply is passed to the caller's callback.
 */
using System;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;
using System.Data;

public class MagicRoomHelper : Singleton<MagicRoomHelper>
{
    #region 类属性

    /// <summary>
    /// Start fills this from column 0 of magicroometc, and the fields below take columns 1 to 6 in
    /// declaration order, ending at mHuanRoomTicketGems.
    /// </summary>
    public int mMiRoomDailyFreeTimes;

    public int mMiRoomTicketGold;

    public int mMengRoomTicketGold;

    public int mHuanRoomDailyFreeTimes;

    public int mHuanRoomSecondTimesAgio;

    public int mHuanRoomThirdTimesAgio;

    public int mHuanRoomTicketGems;

    /// <summary>
    /// This comes from the server, not the config table: from the mi value of the initialize reply
    /// and from the time value of a successful OnAskMi.
    /// </summary>
    public int mMiHouseFreeTime;

    public int mHuanHouseFreeTime;

    #endregion 类属性

    /// <summary>
    /// Only the two server-driven free-time values are reset; the config values loaded by Start are
    /// kept.
    /// </summary>
    public void Clear()
    { 
        mMiHouseFreeTime=0;

        mHuanHouseFreeTime=0;
    }

    /// <summary>
    /// 初始化魔法屋的请求
    /// </summary>
    /// <param name="cb"></param>
    public void OnAskMagicRoomInitialize(Action<JsonData> cb)
    {
        CSAskMagicRoomInitialize ask = new CSAskMagicRoomInitialize();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            int nResult = (int)resp["result"];
            int nMi = (int)resp["mi"];
            int nHa = (int)resp["ha"];
            // Both values are stored without checking result.
            mMiHouseFreeTime = nMi;
            mHuanHouseFreeTime = nHa;            

            if (cb != null)
                cb(resp);            
        });
    }

    /// <summary>
    /// 请求执行迷之魔法
    /// </summary>
    /// <param name="cb"></param>
    public void OnAskMi(Action<JsonData> cb)
    {
        CSAskMagicRoomExeMI ask = new CSAskMagicRoomExeMI();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            int nRet = (int)resp["result"];
            // 2 is the success code. Any other result leaves money, items and the free time
            // unchanged but still raises the event below.
            if (nRet == 2)
            {
                mMiHouseFreeTime = (int)resp["time"];
                int nCost = (int)resp["cost"];
                ItemDesc item = new ItemDesc();
                item.type = (int)resp["item"]["type"];
                item.param = (int)resp["item"]["param"];
                // Money is reduced from its current value rather than replaced, so with 500 held
                // and a cost of 100, 500 - 100 = 400 remains.
                Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().GetMoney()-nCost);
                Singleton<PlayerHelper>.InStance().AddItem(item);
            }            
            Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_MAGICROOM_MICOMPLETE, 0, 0);
            if (cb != null)
                cb(resp);
        });
    }

    /// <summary>
    /// 请求执行逢之魔法
    /// </summary>
    /// <param name="hits">几次服务</param>
    /// <param name="cb"></param>
    public void OnAskMeng(int hits, Action<JsonData> cb)
    {
        CSAskMagicRoomExeMeng ask = new CSAskMagicRoomExeMeng();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;
        // hits is forwarded as-is; the number of items added below comes from the length of the
        // prizes array, not from hits.
        ask.hits=hits;

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            int nRet = (int)resp["result"];
            if (nRet == 2)
            {
                int nCost = (int)resp["cost"];
                Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().GetMoney()-nCost);
                ItemDesc item = new ItemDesc();
                // Every entry of prizes is added in order, and the cost has already been charged
                // even if the array is empty.
                for (int i = 0; i < resp["prizes"].Count; i++)
                {
                    item.type = (int)resp["prizes"][i]["type"];
                    item.param = (int)resp["prizes"][i]["param"];
                    Singleton<PlayerHelper>.InStance().AddItem(item);
                }
                
            }
            Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_MAGICROOM_MECOMPLETE, 0, 0);
            if (cb != null)
                cb(resp);
        });
    }

    /// <summary>
    /// 请求执行幻之魔法
    /// </summary>
    /// <param name="cb"></param>
    public void OnAskHuan(Action<JsonData> cb)
    {
        CSAskMagicRoomExeHuan ask = new CSAskMagicRoomExeHuan();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
            {
                int nRet = (int)resp["result"];
                if (nRet == 2)
                {
                    // Unlike the other two draws, the cost field here is named gen and is taken
                    // from gems instead of money.
                    mHuanHouseFreeTime = (int)resp["time"];
                    int nGen = (int)resp["gen"];                                        
                    ItemDesc item = new ItemDesc();
                    item.type = (int)resp["prize"]["type"];
                    item.param = (int)resp["prize"]["param"];
                    Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem()-nGen);
                    Singleton<PlayerHelper>.InStance().AddItem(item);
                }
                Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_MAGICROOM_HACOMPLETE, 0, 0);
                if (cb != null)
                    cb(resp);
            });
    }
    
	public void Start () 
	{
        SqliteHelper sql = Singleton<DBHelper>.InStance().GetTleDBHelper();
        SqliteDataReader reader = sql.ReadTable("magicroometc");
        if (reader == null)
        {
            Debug.Log("魔法屋配置数据失败");
            return;
        }
        // Each row overwrites the fields, so if the table holds several rows the last one wins.
        while (reader.Read())
        {
            mMiRoomDailyFreeTimes = reader.GetInt32(0);
            mMiRoomTicketGold = reader.GetInt32(1);
            mMengRoomTicketGold = reader.GetInt32(2);
            mHuanRoomDailyFreeTimes = reader.GetInt32(3);
            mHuanRoomSecondTimesAgio = reader.GetInt32(4);
            mHuanRoomThirdTimesAgio = reader.GetInt32(5);
            mHuanRoomTicketGems = reader.GetInt32(6);
        }        
        reader.Dispose();	
	}
}
