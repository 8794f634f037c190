/*
 * Keeps the player's material stock as a dictionary from material id to LadiesAsset, built from
 * the server and then adjusted locally. A successful reply to OnAskMaterialDepotInfo replaces the
 * whole dictionary. FindMaterial and AddMaterial need that to have happened first, because the
 * dictionary is null until then and again after Clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class MaterialDepotHelper : Singleton<MaterialDepotHelper>
{
    public const int nMaterialMaxOverlap = 200; //材料单元格内，最多装多少个材料

    public Dictionary<int, LadiesAsset> mMaterialContainer;

    public void Clear()
    {
        if (mMaterialContainer != null)
        {
            mMaterialContainer.Clear();
            mMaterialContainer = null;
        }
    }

    public LadiesAsset FindMaterial(int id)
    {
        if (mMaterialContainer.ContainsKey(id))
            return mMaterialContainer[id];
        return null;
    }

    public void OnAskMaterialDepotInfo(Action<JsonData> cb)
    {
        CSAskMaterialDepotInitialze data = new CSAskMaterialDepotInitialze();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;

        UnityHttpHelper.InStance().Post(data, 5000, (resp) =>
            {
                int nResult = (int)resp["result"];
                if (nResult == 2)
                {
                    //先清空，再赋值
                    mMaterialContainer = new Dictionary<int, LadiesAsset>();
                    LadiesAsset laAsset = null;
                    for (int i = 0; i < resp["info"].Count; i++)
                    {
                        laAsset = new LadiesAsset();
                        laAsset.id = (int)resp["info"][i]["id"];
                        laAsset.num = (int)resp["info"][i]["num"];
                        // A repeated id in info makes Add throw.
                        mMaterialContainer.Add(laAsset.id, laAsset);
                    }
                }
                if (cb != null)
                    cb(resp);
            });
    }


    /// <summary>
    /// 增加客户端本地的材料数量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    public void AddMaterial(int id, int num)
    {
        LadiesAsset ladiesAsset = FindMaterial(id);
        if (ladiesAsset == null)
        {
            ladiesAsset = new LadiesAsset();
            ladiesAsset.id = id;
            ladiesAsset.num = 0;
            mMaterialContainer.Add(id, ladiesAsset);
        }

        // A negative num lowers the count without raising the event below; for example, 5 held and
        // num -2 leaves 3.
        ladiesAsset.num += num;

        if (num > 0)
        {
            Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_MATERIALDEPOT_NEWMATERIAL, id, num);
        }
    }
}
