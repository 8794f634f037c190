/*
 * Caches the player's shop: floor and carpet ids, the offline counter (item id and count per
 * slot), the consignment counter (item id and price per slot), the offline sale end time, and
 * floor and carpet templates read from the table database. Each OnAsk method posts one request
 * with a 5000 timeout. On a success result it updates these fields and the player's wardrobe,
 * money or gems, and then it hands the raw reply to the callback whether or not the request
 * succeeded. Start needs the table database to be open already.
 */
using System;
using System.Collections.Generic;
using LitJson;
using Mono.Data.Sqlite;

//！玩家店铺：离线柜台、在线寄售、地板地毯
public class ShopHelper : Singleton<ShopHelper>
{
    public int mFloorID;
    public int mCarpetID;

    /// <summary>
    /// Offline counter arrays, indexed by slot; an id of 0 is an empty slot, and the sale and prize
    /// replies skip those slots.
    /// </summary>
    public int[] mOffLineSaleItemID = new int[(int)LadyShopDefine.SHOP_GOODS_NUM];
    public int[] mOffLineSaleItemNum = new int[(int)LadyShopDefine.SHOP_GOODS_NUM];
    /// <summary>
    /// Consignment arrays, indexed by the slot number the server returns in its replies.
    /// </summary>
    public int[] mOnlineSaleItemID = new int[(int)LadyShopDefine.SHOP_GOODS_NUM];
    public int[] mOnlineSalePrize = new int[(int)LadyShopDefine.SHOP_GOODS_NUM];

    //! 离线销售结束时间
    public DateTime mTimes = DateTime.Now;

    /// <summary>
    /// Templates keyed by id, filled by Start from the floor and carpet tables.
    /// </summary>
    public Dictionary<int, ShopRefitTle> mShopBeautyFloorTles = new Dictionary<int, ShopRefitTle>();
    public Dictionary<int, ShopRefitTle> mShopBeautyCarpetTles = new Dictionary<int, ShopRefitTle>();

    public void Start()
    {
        ReadRefitTle("floor", mShopBeautyFloorTles);
        ReadRefitTle("carpet", mShopBeautyCarpetTles);
    }

    /// <summary>
    /// Reads columns in order: 0 is the id, 1 is a text id turned into the name, 2 is the money.
    /// Dictionary.Add throws on a repeated id, so a second Start without Clear fails on the first
    /// row.
    /// </summary>
    void ReadRefitTle(string table, Dictionary<int, ShopRefitTle> tles)
    {
        SqliteDataReader reader = Singleton<DBHelper>.InStance().GetTleDBHelper().ReadTable(table);
        while (reader.Read())
        {
            ShopRefitTle tle = new ShopRefitTle();
            tle.id = reader.GetInt32(0);
            tle.name = Singleton<LanguageHelper>.InStance().FindLanguage(reader.GetInt32(1));
            tle.money = reader.GetInt32(2);
            tles.Add(tle.id, tle);
        }
        reader.Dispose();
    }

    /// <summary>
    /// Only the templates and the slot arrays are emptied; mFloorID, mCarpetID and mTimes keep
    /// their values.
    /// </summary>
    public void Clear()
    {
        mShopBeautyFloorTles.Clear();
        mShopBeautyCarpetTles.Clear();
        Array.Clear(mOffLineSaleItemID, 0, mOffLineSaleItemID.Length);
        Array.Clear(mOffLineSaleItemNum, 0, mOffLineSaleItemNum.Length);
        Array.Clear(mOnlineSaleItemID, 0, mOnlineSaleItemID.Length);
        Array.Clear(mOnlineSalePrize, 0, mOnlineSalePrize.Length);
    }

    //! 店铺离线信息：地板、地毯、柜台物品及剩余销售秒数
    public void OnAskInitializeOfflineShop(Action<JsonData> cb)
    {
        CSAskOfflineWhoisInfo data = new CSAskOfflineWhoisInfo();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                mFloorID = (int)resp["floor"];
                mCarpetID = (int)resp["carpet"];
                // The server sends remaining seconds, so the end time is counted from when the
                // reply arrives; for example, a time of 3600 gives one hour from then.
                mTimes = DateTime.Now.AddSeconds((int)resp["time"]);
                // The reply's slot count bounds the loop, and "num" is read at the same index;
                // slots past the reply's length keep their earlier values.
                for (int i = 0; i < resp["slots"].Count; ++i)
                {
                    mOffLineSaleItemID[i] = (int)resp["slots"][i];
                    mOffLineSaleItemNum[i] = (int)resp["num"][i];
                }
            }

            if (cb != null)
                cb(resp);
        });
    }

    //! 柜台物品上架（CounterWindow 已填好 mOffLineSaleItemID/Num，物品仍在衣柜中）
    public void OnAskOfflineSaleItem(Action<JsonData> cb)
    {
        CSAskOfflineShopSale data = new CSAskOfflineShopSale();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.ids = mOffLineSaleItemID;
        data.num = mOffLineSaleItemNum;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                mTimes = DateTime.Now.AddSeconds((int)resp["time"]);
                for (int i = 0; i < mOffLineSaleItemID.Length; ++i)
                {
                    // Items leave the wardrobe only after the server accepts them. For example,
                    // slot id 105 with count 3 calls AddClothToDepot(105, -3).
                    if (mOffLineSaleItemID[i] > 0)
                        Singleton<PlayerHelper>.InStance().AddClothToDepot(mOffLineSaleItemID[i], -mOffLineSaleItemNum[i]);
                }
            }
            else
            {
                // 上架失败，物品仍在衣柜，柜台清空
                Array.Clear(mOffLineSaleItemID, 0, mOffLineSaleItemID.Length);
                Array.Clear(mOffLineSaleItemNum, 0, mOffLineSaleItemNum.Length);
            }

            if (cb != null)
                cb(resp);
        });
    }

    //! 领取离线销售收益：柜台物品全部售出
    public void OnAskOfflinePrize(Action<JsonData> cb)
    {
        CSAskOfflineShopPrize data = new CSAskOfflineShopPrize();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                // The reply's param is added to the current money; for example, 1200 plus 500
                // gives 1700.
                int money = (int)resp["param"];
                Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().GetMoney() + money);
                for (int i = 0; i < mOffLineSaleItemID.Length; ++i)
                {
                    // Each filled slot raises one item-sold event with its id and count before it
                    // is zeroed, so listeners see every sold item once.
                    if (mOffLineSaleItemID[i] > 0)
                        Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_NPCSHOP_ITEMSALED, mOffLineSaleItemID[i], mOffLineSaleItemNum[i]);
                    mOffLineSaleItemID[i] = 0;
                    mOffLineSaleItemNum[i] = 0;
                }
                // Raised once with the total after the slots are cleared, even when the total is
                // 0.
                Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_NPCSHOP_SALEDMONEY, money, 0);
            }

            if (cb != null)
                cb(resp);
        });
    }

    //! 寄售柜台内容
    public void OnAskOnlineShopContent(Action<JsonData> cb)
    {
        CSAskOnlineWhoisInfo data = new CSAskOnlineWhoisInfo();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                // Same slot-by-slot copy as the offline counter: the reply's length bounds the
                // loop, and slots beyond it keep their values.
                for (int i = 0; i < resp["slots"].Count; ++i)
                {
                    mOnlineSaleItemID[i] = (int)resp["slots"][i];
                    mOnlineSalePrize[i] = (int)resp["price"][i];
                }
            }

            if (cb != null)
                cb(resp);
        });
    }

    //! 寄售一件装扮；原先在该柜台的装扮(oiid)回到衣柜
    public void OnAskOnlineAddItem(int indx, int iid, int price, Action<JsonData> cb)
    {
        CSAskAddOnlineSale data = new CSAskAddOnlineSale();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.indx = indx;
        data.iid = iid;
        data.price = price;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                // Slot, item and price come from the reply rather than the arguments, so the cache
                // follows what the server stored. The listed item takes one from the wardrobe, and
                // a displaced item (oiid > 0) goes back.
                int slot = (int)resp["indx"];
                int oiid = (int)resp["oiid"];
                mOnlineSaleItemID[slot] = (int)resp["iid"];
                mOnlineSalePrize[slot] = (int)resp["price"];
                Singleton<PlayerHelper>.InStance().AddClothToDepot(mOnlineSaleItemID[slot], -1);
                if (oiid > 0)
                    Singleton<PlayerHelper>.InStance().AddClothToDepot(oiid, 1);
            }

            if (cb != null)
                cb(resp);
        });
    }

    //! 撤销寄售，装扮回到衣柜
    public void OnAskOnlineRemoveItem(int indx, Action<JsonData> cb)
    {
        CSAskOffOnlineSale data = new CSAskOffOnlineSale();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.indx = indx;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                int slot = (int)resp["indx"];
                // The slot is emptied and the item id named in the reply goes back to the
                // wardrobe.
                mOnlineSaleItemID[slot] = 0;
                mOnlineSalePrize[slot] = 0;
                Singleton<PlayerHelper>.InStance().AddClothToDepot((int)resp["iid"], 1);
            }

            if (cb != null)
                cb(resp);
        });
    }

    //! 用宝石购买其他玩家寄售的装扮
    public void OnAskOnlineBuyItem(string owneruid, int indx, int iid, int price, Action<JsonData> cb)
    {
        CSAskBuyOnlineGoods data = new CSAskBuyOnlineGoods();
        data.askeruid = Singleton<PlayerHelper>.InStance().mUID;
        data.owneruid = owneruid;
        data.indx = indx;
        data.iid = iid;
        data.price = price;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                // Gems drop by the price the reply names, and one of the bought item is added. The
                // consignment arrays are untouched, because the slot belongs to owneruid.
                Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem() - (int)resp["price"]);
                Singleton<PlayerHelper>.InStance().AddClothToDepot((int)resp["iid"], 1);
            }

            if (cb != null)
                cb(resp);
        });
    }
}
