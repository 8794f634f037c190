/*
 * Keeps a table of outpost reward chests loaded from the local "outpust" table, and claims a chest
 * through the server. Start reads each row into an OutpostCtx keyed by id and decodes its reward
 * column into ItemDesc entries. FindOutpostCtx serves lookups here and for PlayerMissionHelper,
 * which marks chests already claimed. OnAskGetOutpost posts the claim, credits the returned prizes
 * through PlayerHelper.AddItem, flags the chest as claimed, then hands the raw response to the
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

public class OutpostHelper:Singleton<OutpostHelper>
{
    /// <summary>
    /// One chest. id and mission come from table columns 0 and 1, ctx holds the decoded rewards,
    /// and prize stays 0 until the chest is known to be claimed, then becomes 1.
    /// </summary>
    public class OutpostCtx
    {
        public int id;
        public int mission;
        public int prize;
        public List<ItemDesc> ctx = new List<ItemDesc>();
    }
    /// <summary>
    /// Created only in Start, so Start must run before any lookup or claim.
    /// </summary>
    public Dictionary<int,OutpostCtx> mOutposts;
    public OutpostCtx FindOutpostCtx(int id)
    {
        if (mOutposts.ContainsKey(id)){
            return mOutposts[id];
        }
        return null;
    }
    public void OnAskGetOutpost(int id,Action<JsonData> cb)
    {
        CSAskOutpostPrize reqAskOutpostPrize = new CSAskOutpostPrize();
        reqAskOutpostPrize.outpostid = id;
        Singleton<UnityHttpHelper>.InStance().Post(reqAskOutpostPrize,5000,delegate(JsonData resp) {
            //CSAskOutpostPrize
            int result = (int)resp["result"];
            if (result == (int)EGameExitType.EGET_OK){
                OutpostCtx target = FindOutpostCtx(id);
                if (target == null){
                    Debug.Log("无法查找到通关宝箱,id:" + id);
                } else {
                    ItemDesc prize = new ItemDesc();
                    // Prizes come from the server response, not from target.ctx, and each entry is
                    // credited as soon as it is read.
                    for(int i=0;i<resp["prizes"].Count;++i) {
                        prize.type = (int)resp["prizes"][i]["type"];
                        prize.param = (int)resp["prizes"][i]["param"];
                        Singleton<PlayerHelper>.InStance().AddItem(prize);
                    }
                    target.prize = 1;
                }
            }
            if(cb != null) {
                cb(resp);
            }
        });
    }
    // Initialize
    public void Start()
    {
        mOutposts = new Dictionary<int, OutpostCtx>();
        SqliteHelper h = Singleton<DBHelper>.InStance().GetTleDBHelper();
        Mono.Data.Sqlite.SqliteDataReader reader = h.ReadTable("outpust");
        OutpostCtx ctx = null;
        while(reader.Read()) {
            ctx = new OutpostCtx();
            ctx.id = reader.GetInt32(0);
            ctx.mission = reader.GetInt32(1);
            string line = reader.GetString(2);
            List<int> trunk = new List<int>();
            Common.UnserializeDotString(line,ref trunk);
            // j advances inside each case. Attire and material take three ints (type, id, count);
            // money, gem and power take two (type, amount). For example, a list of [ATTIRE, 12, 3,
            // MONEY, 500] yields FillParam(12,3) and then FillParam(500,0). For any other type a
            // message is logged and no item is added.
            for(int j=0;j<trunk.Count;) {
                int type = trunk[j++];
                switch((EGameItemType)type)
                {
                case EGameItemType.EITEM_TYPE_ATTIRE:
                case EGameItemType.EITEM_TYPE_MATERIAL:
                    {
                        int id = trunk[j++];
                        int num = trunk[j++];
                        ItemDesc temp = new ItemDesc();
                        temp.type = type;
                        temp.FillParam(id,num);
                        ctx.ctx.Add(temp);
                    }
                    break;
                case EGameItemType.EITEM_TYPE_MONEY:
                case EGameItemType.EITEM_TYPE_GEM:
                case EGameItemType.EITEM_TYPE_POWER:
                    {
                        int num = trunk[j++];
                        ItemDesc temp = new ItemDesc();
                        temp.type = type;
                        temp.FillParam(num,0);
                        ctx.ctx.Add(temp);
                    }
                    break;
                default:
                    Debug.Log("错误的礼包物品类型, 类型:" + type);
                    break;
                }

            }
            // Add throws on a repeated id, so table ids must be unique.
            mOutposts.Add(ctx.id,ctx);
        }
        reader.Dispose();
    }
}
