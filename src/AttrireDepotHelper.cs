/*
 * Keeps the player's wardrobe as one AttireInst per table entry, grouped by avatar part, and
 * updates those instances from server responses and local grants. Start sizes each part's array
 * from AttireTleHelper's tables, so it must run after that helper; Clear drops everything until
 * Start runs again. An attire id encodes its part and slot as the quotient and remainder of
 * EAT_ID_BASE, and instance lookups by id go through FindAttireInstByID. The three requests post
 * the player's uid and, on success, write counts, sale data and rewards into the instances and
 * PlayerHelper before the caller's callback sees the response.
 */
using System;
using LitJson;
using UnityEngine;

//！衣柜装扮实例（逻辑数据）
public class AttrireDepotHelper : Singleton<AttrireDepotHelper>
{
    public const int nMaxOverLapped = 999;
    //! 为什么保留数组中的0索引，是为了avt问题转换，因为素材部件是以1为单位命名，所以此处为了方便，也以1为起始访问
    public AttireInst[][] mClothDepot = new AttireInst[(int)AttireTle.EAvtPart.EAT_MAX][];

    public AttireInst[] FindAttireTypeDepot(AttireTle.EAvtPart part)
    {
        // Returns null for part 0, and for every part before Start or after Clear.
        return mClothDepot[(int)part];
    }

    public AttireInst FindAttireInstByID(int id)
    {
        // Ids below the base would map to part 0, which Start never allocates, so they return null
        // instead.
        if (id < (int) AttireTle.EAvtTypeIdRange.EAT_ID_BASE)
            return null;
        
        // With base B, id 3*B+7 resolves to part 3, slot 7; a part or slot past the allocated
        // arrays throws IndexOutOfRangeException.
        return mClothDepot[id / (int)AttireTle.EAvtTypeIdRange.EAT_ID_BASE][id % (int)AttireTle.EAvtTypeIdRange.EAT_ID_BASE];
    }

    public AttireTle.EAvtPart FindAttireType(int id)
    {
        // Same quotient as FindAttireInstByID but with no range check, so any id yields some part
        // value.
        return (AttireTle.EAvtPart)(id / (int)AttireTle.EAvtTypeIdRange.EAT_ID_BASE);
    }

    public void SetClickState(int id, bool b)
    {
		// Unknown ids are ignored.
		AttireInst inst = FindAttireInstByID(id);
        if (inst != null)
            inst.isClick = b;
    }

    /* 8027定义 发送请求，获取装扮列表情况 { api : 8027,   uid : 用户id } */
    public void OnAskClothDepotInitialze(Action<JsonData> cb)
    {
        CSAskClothDepotInitialize data = new CSAskClothDepotInitialize();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                // One scratch LadiesAsset is refilled for each entry; only its values are copied
                // into the instance.
                LadiesAsset asset = new LadiesAsset();
                for (int i = 0; i < resp["info"].Count; ++i)
                {
                    // Parsed through ToString, so the value may arrive as a JSON number or as a
                    // numeric string.
                    asset.id = int.Parse(resp["info"][i]["id"].ToString());
                    asset.num = int.Parse(resp["info"][i]["num"].ToString());
                    
                    AttireInst inst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(asset.id);
                    // Overwrites the count rather than adding to it, and marks the entry active
                    // without setting the new flag or raising the event that AddCloth does.
                    inst.nID = asset.id;
                    inst.nNum = asset.num;
                    inst.nActiveFlag = 1;
                }

                LadiesClothSale sale = new LadiesClothSale();
                for (int j = 0; j < resp["sale"].Count; ++j)
                {
                    // Sale fields are cast straight to int, so they must arrive as JSON integers.
                    sale.cloth = (int)resp["sale"][j]["cloth"];
                    sale.num = (int)resp["sale"][j]["num"];
                    sale.prize = (int)resp["sale"][j]["prize"];
                    
                    AttireInst inst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(sale.cloth);
                    inst.nHasSaledNum = sale.num;
                    inst.nPrize = sale.prize;
                }

                // Runs after both loops so the sale monitor starts from the filled depot.
                Singleton<AttireSaleMonitor>.InStance().InitializeSaleMonitor();
            }

            // The callback gets every response, failures included, after any depot update.
            if (cb != null)
                cb(resp);
        });
    }

    /* 8028定义 发送请求，购买一件装扮{ api : 8028,  uid : 用户id , cloth : 装扮ID } */
    public void OnAskBuyCloth(int cloth, Action<JsonData> cb)
    {
        CSAskBuyDepotCloth data = new CSAskBuyDepotCloth();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.cloth = cloth;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                // The cloth id from the response is what gets added, not the requested argument.
                int id = (int)resp["cloth"];
                ItemDesc cost = new ItemDesc();
                cost.type = (int)resp["cost"]["type"];
                cost.param = (int)resp["cost"]["param"];

                Singleton<PlayerHelper>.InStance().AddClothToDepot(id, 1);
                // Cost types other than gem and money leave the player's currencies untouched.
                switch ((EGameItemType)cost.type)
                {
                    case EGameItemType.EITEM_TYPE_GEM:
                        {
                            Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem() - cost.GetHLex());
                            break;
                        }
                    case EGameItemType.EITEM_TYPE_MONEY:
                        {
                            Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().GetMoney() - cost.GetHLex());
                            break;
                        }
                }
            }

            if (cb != null)
                cb(resp);
        });
    }

    /* 8029定义 发送请求，领取销售装扮奖励{api : 8029, uid : 用户id, cloth : 装扮id} */
    public void OnAskGetSalePrize(int cloth, Action<JsonData> cb)
    {
        CSAskClothSalePrize data = new CSAskClothSalePrize();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.cloth = cloth;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                int id = (int)resp["cloth"];
                int type = (int)resp["type"];
                int num = (int)resp["param"];

                AttireInst inst = FindAttireInstByID(id);
                // The prize flag is set whatever the reward type, even when the type is unknown.
                inst.nPrize = 1;

                // The amount from param is added to gems, money or maximum power; any other type
                // is only logged.
                switch ((EAttireAchieveRw)type)
                {
                    case EAttireAchieveRw.EAAR_TYPE_GEM:
                        {
                            Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().mGem.GetValue() + num);
                            break;
                        }
                    case EAttireAchieveRw.EAAR_TYPE_MONEY:
                        {
                            Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().mGold.GetValue() + num);
                            break;
                        }
                    case EAttireAchieveRw.EAAR_TYPE_POWERMAX:
                        {
                            Singleton<PlayerHelper>.InStance().SetPowerMax(Singleton<PlayerHelper>.InStance().mPowerMax.GetValue() + num);
                            break;
                        }
                    default:
                        Debug.LogError("位置的销售奖励类型");
                        break;
                }
            }

            if (cb != null)
                cb(resp);
        });
    }

    public void ClearAttireNewFlag(int id)
    {
        AttireInst inst = FindAttireInstByID(id);
        if (inst == null)
        {
            Debug.Log("无法查找到装扮实例,id:" + id);
            return;
        }
        // Both fields change together; a missing id only logs and returns.
        inst.nNewFlag = (int)EAttireNewFlag.EANF_OLD_CHAIR;
        inst.isClick = true;
    }

    public void AddCloth(int id, int num)
    {
        AttireInst inst = FindAttireInstByID(id);
        if (inst == null)
        {
            Debug.Log("无法查找到id:" + id + "的装扮实例数据");
            return;
        }
        // The first grant activates the slot and resets its new, prize and click state; later
        // grants only add to the count.
        if (inst.nActiveFlag == (int)EAttireActiveFlag.EAAF_INACTIVE)
        {
            inst.nActiveFlag = (int)EAttireActiveFlag.EAAF_ACTIVED;
            inst.nNewFlag = (int)EAttireNewFlag.EANF_NEW_CHAIR;
            inst.nID = id;
            inst.nPrize = 0;
            inst.isClick = false;
        }
        // The count changes even for zero or negative num, but the new-cloth event fires only for
        // positive num; for example AddCloth(id, 2) on an inactive slot activates it, raises nNum
        // by 2 and fires the event with id and 2.
        inst.nNum += num;
        if (num > 0)
            Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_CLOTHDEPOT_NEWCLOTH, id, num);
    }


    //---------------------------------------------------------------------------------
    public void Start()
    {
        for (int i = 1; i < (int)AttireTle.EAvtPart.EAT_MAX; ++i)
        {
            // A part with 10 table entries gets slots 0 to 10, and its ids use slots 1 to 10.
            int nLen = Singleton<AttireTleHelper>.InStance().FindAttireTleLt((AttireTle.EAvtPart)i).Length + 1;
            mClothDepot[i] = new AttireInst[nLen];
            // Every slot, including slot 0, gets an instance, so any in-range slot lookup returns
            // an object.
            for (int j = 0; j < nLen; ++j)
                mClothDepot[i][j] = new AttireInst();
        }
    }

    public void Clear()
    {
        // Parts are nulled rather than emptied; FindAttireInstByID throws NullReferenceException
        // until Start runs again.
        for (int i = 0; i < mClothDepot.Length; ++i)
            mClothDepot[i] = null;
    }
}
