/*
 * Runs the mission lottery: prizes sit in a local cache, and one is picked locally by weighted
 * chance before the server is asked to confirm it. OnAskMissionLotto removes the pick through Play
 * and sends it with the current draw count. On success it adds the server's prize and applies the
 * server's gem total; on failure the pick goes back into the cache. OnAskMissionLottoBatch sends
 * the whole cache at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class MissionLottoHelper : Singleton<MissionLottoHelper>
{
    /// <summary>
    /// 攒材料八次出一次好材料的权重
    /// </summary>
    private const int mWeightForMaterial = 15;

    /// <summary>
    /// 攒衣服40次出一次好衣服的权重
    /// </summary>
    private const int mWeightForCloth = 2;

    /// <summary>
    /// 攒钱两次出一次好钱的权重
    /// </summary>
    private const int mWeightForMoney = 50;

    /// <summary>
    /// 攒宝石20次出一次好宝石的权重
    /// </summary>
    private const int mWeightForGem = 5;


    /// <summary>
    /// 今天已经抽奖的次数
    /// </summary>
    public int mLuckyTime=0;

    /// <summary>
    /// 抽奖消耗钻石，依次是  0、1、5、10、20
    /// </summary>
    public int[] mMissionLottoCostGem = new int[5] { 0, 1, 5, 10, 20 };

    

    /// <summary>
    /// 已经抽中过的奖励
    /// </summary>
    public List<ItemDesc> mPrizesCache = new List<ItemDesc>();


    public void Clear()
    {
        mPrizesCache.Clear();
        mLuckyTime = 0;
    }

    
    /// <summary>
    /// 发送给服务器，请求抽奖
    /// </summary>
    /// <param name="cb"></param>
    public void OnAskMissionLotto(Action<JsonData> cb)
	{
        //客户端预算
        int nCached = mPrizesCache.Count;
        ItemDesc prize = Play();
        // Play removes the chosen entry from the cache, so a smaller count means a prize was
        // really drawn; an empty cache, or one where every entry weighs 0, leaves the count
        // unchanged.
        bool bDrawn = mPrizesCache.Count < nCached;
        

        CSAskMissionSEvaLotto ask = new CSAskMissionSEvaLotto();
		ask.uid = Singleton<PlayerHelper>.InStance().mUID;
		// times is sent before the increment below, so the first draw after Clear sends 0.
		ask.times = mLuckyTime;
        ask.prize.type = prize.type;
        ask.prize.param = prize.param;

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            int nResult = (int)resp["result"];
            if (nResult == 2)
            {
                mLuckyTime++;

                //消耗钻石
                int nGems = (int)resp["gems"];
                // The server's prize overwrites the locally drawn one, and gems is an absolute
                // total passed to SetGem rather than a cost.
                prize.type = (int)resp["prize"]["type"];
                prize.param = (int)resp["prize"]["param"];

                Singleton<PlayerHelper>.InStance().SetGem(nGems);
                Singleton<PlayerHelper>.InStance().AddItem(prize);
            }
            else if (bDrawn)
            {
                // A failed request puts the drawn prize back at the end of the cache so it can be
                // drawn again.
                mPrizesCache.Add(prize);
            }

            if (cb != null)
                cb(resp);
        });
	}

    public void OnAskMissionLottoBatch(Action<JsonData> cb)
    {
        CSAskMissionSEvaLottoBatch ask = new CSAskMissionSEvaLottoBatch();

        // Types and params go into two parallel lists, where entry i of each describes cached
        // prize i.
        for (int i = 0; i < mPrizesCache.Count; i++)
        {
            ask.types.Add(mPrizesCache[i].type);
            ask.paramlist.Add(mPrizesCache[i].param);
        }
        

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            int nResult = (int)resp["result"];
            if (nResult == 2)
            {
                int nGold = (int)resp["gold"];
                // gold replaces the money total rather than being added to it.
                Singleton<PlayerHelper>.InStance().SetMoney(nGold);
                ItemDesc item = new ItemDesc();
                for (int i = 0; i < resp["prizes"].Count; i++)
                {
                    item.type = (int)resp["prizes"][i]["type"];
                    item.param = (int)resp["prizes"][i]["param"];
                    Singleton<PlayerHelper>.InStance().AddItem(item);
                }
            }
            if (cb != null)
                cb(resp);
        });
    }

    /// <summary>
    /// 抽奖，为了预测本次抽奖能抽中什么奖品，所以先提前预算
    /// </summary>
    /// <returns></returns>
    public ItemDesc Play()
    {
        #region 统计原始权重值

        int nWeight = 0;
        for (int i = 0; i < mPrizesCache.Count; i++)
        {
            nWeight += GetPrizeTypeWeight((EGameItemType)mPrizesCache[i].type);
        }

        #endregion 统计原始权重值

        // Each band is the weight times 100 wide. For example, a cache of money (50) then gem (5)
        // gives a total of 55, with money covering values in [0, 5000) and gem covering [5000,
        // 5500).
        int rad = Randomy.RandomInt(0, nWeight * 100);

        ItemDesc val = new ItemDesc();

        int removeIndex = -1;
        int wBase = 0;

        for (int i = 0; i < mPrizesCache.Count; i++)
        {
            val = new ItemDesc();

            //当前奖励的权重
            int wMine = GetPrizeTypeWeight((EGameItemType)mPrizesCache[i].type);

            // An entry whose type weighs 0 gets an empty band and is never chosen.
            if (rad >= wBase && rad < wBase + (wMine * 100))
            {
                val.type = mPrizesCache[i].type;
                val.param = mPrizesCache[i].param;
                removeIndex = i;
                break;
            }

            wBase += (wMine * 100);
        }

        // If no band matches or the cache is empty, an empty prize is returned and nothing is removed.
        if (removeIndex >= 0)
            mPrizesCache.RemoveAt(removeIndex);

        return val;
    }

    /// <summary>
    /// 传递一个道具类型，获得该道具的权重
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private int GetPrizeTypeWeight(EGameItemType type)
    {
        // Types outside these four weigh 0, so they stay in the cache but cannot be drawn.
        switch (type)
        {
            //装扮2进连续出货率(40 = 20 * 2)
            case EGameItemType.EITEM_TYPE_ATTIRE:
                return mWeightForCloth;
            //宝石10=1*2进连续出
            case EGameItemType.EITEM_TYPE_GEM:
                return mWeightForGem;
            //材料3=16*2进连续出
            case EGameItemType.EITEM_TYPE_MATERIAL:
                return mWeightForMaterial;
            //金币1=0.5*2=进连续出
            case EGameItemType.EITEM_TYPE_MONEY:
                return mWeightForMoney;
            default:
                return 0;
        }        
    }
}
