/*
 * Keeps the suit templates from the "suit" table and, for each suit, a status record with its
 * prize flag and the parts the player owns. Start loads the templates, creates an empty status per
 * suit, and subscribes to new-clothing events so parts obtained later are added.
 * OnAskInitSuithornor rebuilds every collected list from the attire depot and takes prize flags
 * from the reply. OnAskSuitHornorPrize marks a suit as claimed and adds the granted item. Status
 * records exist only for suits loaded by Start, so Start must run first.
 */
using System;
using System.Collections.Generic;
using LitJson;
using Mono.Data.Sqlite;

//！套装荣誉：套装模板、已收集的套装部件、奖励领取状态
public class SuitHornorHelper : Singleton<SuitHornorHelper>
{
    //! 在服务器状态(id, prize)之上加上已拥有的套装部件
    public class LadiesAchieveSuitStatusExt : LadiesAchieveSuitStatus
    {
        /// <summary>
        /// Part ids from the suit's ctx that the player owns; IsSuitOk compares its size with ctx.
        /// </summary>
        public List<int> collect = new List<int>();
    }

    public Dictionary<int, SuitHornor> mSuitHornorTle = new Dictionary<int, SuitHornor>();
    private Dictionary<int, LadiesAchieveSuitStatusExt> mSuitStatus = new Dictionary<int, LadiesAchieveSuitStatusExt>();

    public void Start()
    {
        SqliteDataReader reader = Singleton<DBHelper>.InStance().GetTleDBHelper().ReadTable("suit");
        while (reader.Read())
        {
            SuitHornor suit = new SuitHornor();
            suit.id = reader.GetInt32(0);
            suit.label = reader.GetInt32(1);
            suit.type = reader.GetInt32(2);
            suit.p1 = reader.GetInt32(3);
            suit.p2 = reader.GetInt32(4);
            suit.name = Singleton<LanguageHelper>.InStance().FindLanguage(reader.GetInt32(5));
            // ctx, the list of part ids for the suit, is filled from column 6.
            Common.UnserializeDotString(reader.GetString(6), ref suit.ctx);
            mSuitHornorTle.Add(suit.id, suit);

            LadiesAchieveSuitStatusExt ext = new LadiesAchieveSuitStatusExt();
            ext.id = suit.id;
            // Every template gets a status record, so the mSuitStatus lookups by template key in
            // the loops below always find one.
            mSuitStatus.Add(suit.id, ext);
        }
        reader.Dispose();

        Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_CLOTHDEPOT_NEWCLOTH, OnClothAdded);
    }

    public void Clear()
    {
        mSuitHornorTle.Clear();
        mSuitStatus.Clear();
    }

    public LadiesAchieveSuitStatusExt FindLadiesSuitHornor(int id)
    {
        if (mSuitStatus.ContainsKey(id))
        {
            return mSuitStatus[id];
        }
        return null;
    }

    //! 套装的所有部件都已拥有
    public bool IsSuitOk(int id)
    {
        // The id must be a loaded suit. For example, a ctx of 4 parts with 4 collected gives true.
        return FindLadiesSuitHornor(id).collect.Count >= mSuitHornorTle[id].ctx.Count;
    }

    //! 新得到的装扮补进所属套装；套装因此集齐时发出套装状态改变事件
    void OnClothAdded(int param, int val)
    {
        // One garment can belong to several suits; each of them records it and may raise its own
        // event.
        foreach (KeyValuePair<int, SuitHornor> kv in mSuitHornorTle)
        {
            LadiesAchieveSuitStatusExt ext = mSuitStatus[kv.Key];
            // An already-recorded part is skipped, so a suit raises the event only when a new part
            // brings its count up to the ctx size, not on repeats.
            if (!kv.Value.ctx.Contains(param) || ext.collect.Contains(param))
                continue;

            ext.collect.Add(param);
            if (IsSuitOk(kv.Key))
                Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_SUITHONOR_STATUSCHANGED, kv.Key, 0);
        }
    }

    //! 套装领奖状态；已收集部件按衣柜(须已初始化)计算
    public void OnAskInitSuithornor(Action<JsonData> cb)
    {
        CSAskSuitHornorInitialize data = new CSAskSuitHornorInitialize();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                foreach (KeyValuePair<int, SuitHornor> kv in mSuitHornorTle)
                {
                    LadiesAchieveSuitStatusExt ext = mSuitStatus[kv.Key];
                    ext.collect.Clear();
                    for (int i = 0; i < kv.Value.ctx.Count; ++i)
                    {
                        // A part counts as collected when its depot entry is anything other than
                        // EAAF_INACTIVE.
                        if (Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(kv.Value.ctx[i]).nActiveFlag != (int)EAttireActiveFlag.EAAF_INACTIVE)
                            ext.collect.Add(kv.Value.ctx[i]);
                    }
                }

                // Reply entries with no matching template are ignored, and suits missing from the
                // reply keep their previous prize value.
                for (int i = 0; i < resp["info"].Count; ++i)
                {
                    LadiesAchieveSuitStatusExt ext = FindLadiesSuitHornor((int)resp["info"][i]["id"]);
                    if (ext != null)
                        ext.prize = (int)resp["info"][i]["prize"];
                }
            }

            if (cb != null)
                cb(resp);
        });
    }

    //! 领取套装奖励
    public void OnAskSuitHornorPrize(int id, Action<JsonData> cb)
    {
        CSAskGetSuitPrize data = new CSAskGetSuitPrize();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.sid = id;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                // A prize of 1 marks the suit as claimed; the suit is taken from the reply's sid.
                FindLadiesSuitHornor((int)resp["sid"]).prize = 1;

                ItemDesc item = new ItemDesc();
                item.type = (int)resp["item"]["type"];
                item.param = (int)resp["item"]["param"];
                Singleton<PlayerHelper>.InStance().AddItem(item);
            }

            if (cb != null)
                cb(resp);
        });
    }
}
