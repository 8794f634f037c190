/*
 * Sends shop floor and carpet changes to the server. On success it stores the new ids on
 * ShopHelper and replaces the player's gold with the total the server returns.
 */
using System;
using LitJson;
using UnityEngine;

public class ShopAssistHelper : Singleton<ShopAssistHelper> {
    public void OnAskChangeFloor(int floor, Action<JsonData> cb)
    {
        CSModifyShopFloor reqAskModifyFloor = new CSModifyShopFloor();
        reqAskModifyFloor.uid = Singleton<PlayerHelper>.InStance().mUID;
        reqAskModifyFloor.floor = floor;

        Singleton<UnityHttpHelper>.InStance().Post(reqAskModifyFloor,5000,delegate(JsonData resp) {
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                int floorResp = (int)resp["floor"];
                int money = (int)resp["money"];

                // The floor id stored is the one the server returns, not the requested one.
                Singleton<ShopHelper>.InStance().mFloorID = floorResp;
                Singleton<PlayerHelper>.InStance().SetMoney(money);
            }
            // The callback also runs on failure, with the raw response.
            if (cb != null) {
                cb(resp);
            }
        });
    }
    public void OnAskChangeCarpet(int carpet, Action<JsonData> cb)
    {
        CSModifyShopCarpet reqAskModifyCarpet = new CSModifyShopCarpet();
        reqAskModifyCarpet.uid = Singleton<PlayerHelper>.InStance().mUID;
        reqAskModifyCarpet.carpet = carpet;

        Singleton<UnityHttpHelper>.InStance().Post(reqAskModifyCarpet,5000,delegate(JsonData resp) {
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                // As with the floor, the response money is the new gold total, not a cost to
                // subtract.
                Singleton<ShopHelper>.InStance().mCarpetID = (int)resp["carpet"];
                int money = (int)resp["money"];
                Singleton<PlayerHelper>.InStance().SetMoney(money);
            }
            if (cb != null) {
                cb(resp);
            }
        });
    }
};
