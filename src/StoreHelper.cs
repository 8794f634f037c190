/*
 * Caches the store's goods list and handles purchases. OnAskStoreContent rebuilds mStoreItems from
 * the reply's ltGoods on success, copying each entry's fields and its item list.
 * OnAskBuyStoreGoods takes the price the reply names from the currency it names, then adds each
 * granted item to the player. Both hand the reply to the callback whatever the result.
 */
using System;
using System.Collections.Generic;
using LitJson;

//！商城
public class StoreHelper : Singleton<StoreHelper>
{
    public List<LadiesStoreGoods> mStoreItems = new List<LadiesStoreGoods>();

    public void Clear()
    {
        mStoreItems.Clear();
    }

    //! 商城商品列表
    public void OnAskStoreContent(Action<JsonData> cb)
    {
        CSAskStoreContent data = new CSAskStoreContent();
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                // Cleared only after a success, so a failed request leaves the previous list in
                // place.
                mStoreItems.Clear();
                for (int i = 0; i < resp["ltGoods"].Count; ++i)
                {
                    JsonData g = resp["ltGoods"][i];
                    LadiesStoreGoods goods = new LadiesStoreGoods();
                    goods.id = (int)g["id"];
                    goods.label = (int)g["label"];
                    goods.currency = (int)g["currency"];
                    goods.price = (int)g["price"];
                    goods.agio = (int)g["agio"];
                    goods.title = (string)g["title"];
                    goods.subtitle = (string)g["subtitle"];
                    goods.desc = (string)g["desc"];
                    // Each goods entry keeps its own item list, in reply order.
                    for (int j = 0; j < g["items"].Count; ++j)
                    {
                        ItemDesc item = new ItemDesc();
                        item.type = (int)g["items"][j]["type"];
                        item.param = (int)g["items"][j]["param"];
                        goods.items.Add(item);
                    }
                    mStoreItems.Add(goods);
                }
            }

            if (cb != null)
                cb(resp);
        });
    }

    //! 购买商品：按货币扣除价格（1金币 2宝石 3星星），得到的物品加入玩家
    public void OnAskBuyStoreGoods(int id, Action<JsonData> cb)
    {
        CSAskStoreBuy data = new CSAskStoreBuy();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.iid = id;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                int price = (int)resp["price"];
                // Price and currency come from the reply, not from the cached goods. For example,
                // currency 3 with price 20 removes 20 stars from the material depot. A currency
                // outside 1 to 3 deducts nothing, and the items are still granted.
                switch ((int)resp["currency"])
                {
                    case 1:
                        Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().GetMoney() - price);
                        break;
                    case 2:
                        Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem() - price);
                        break;
                    case 3:
                        Singleton<PlayerHelper>.InStance().AddMaterialToDepot((int)material.M_STAR, -price);
                        break;
                }

                // The purchase reply lists granted items under "item". Each one goes through
                // AddItem, so its type decides where it is stored.
                for (int i = 0; i < resp["item"].Count; ++i)
                {
                    ItemDesc item = new ItemDesc();
                    item.type = (int)resp["item"][i]["type"];
                    item.param = (int)resp["item"][i]["param"];
                    Singleton<PlayerHelper>.InStance().AddItem(item);
                }
            }

            if (cb != null)
                cb(resp);
        });
    }
}
