/*
 * Provides two pass-through requests for viewing other players' shops. Neither reads the reply or
 * changes local state; each only forwards the reply to the callback.
 */
using System;
using UnityEngine;
using LitJson;

internal class OtherShopHelper : Singleton<OtherShopHelper>
{

    /// <summary>
    /// 随机其他人
    /// </summary>
    /// <param name="cb"></param>
    public void OnAskRandomOtherShop(Action<JsonData> cb)
    {
        CSAskRandomLadyShopInfo ask = new CSAskRandomLadyShopInfo();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            if (cb != null)
                cb(resp);
        });
    }

    /// <summary>
    /// 访问他人的店铺
    /// </summary>
    /// <param name="uid">他人的ID</param>
    /// <param name="cb"></param>
    public void OnAskOtherLadiesShopInfo(string uid, Action<JsonData> cb)
    {
        CSAskOtherLadyShopInfo ask = new CSAskOtherLadyShopInfo();
        // The target player's uid is sent in place of the caller's own, whereas the random request
        // sends the player's uid.
        ask.uid = uid;
        Singleton<UnityHttpHelper>.InStance().Post(ask, 5000, (resp) =>
        {
            if (cb != null)
                cb(resp);
        });
    }
}
