/*
 * Loads the street table once into a dictionary keyed by street id and tracks which streets the
 * server reports as open. Start creates both collections, so FindBusinessStreet and the requests
 * need it to have run; Clear sets them back to null. Each request posts the player's uid, logs and
 * returns early on failure, and otherwise applies open ids, power or prizes before calling back.
 */
using System;
using System.Collections.Generic;
using LitJson;
using Mono.Data.Sqlite;

//describle commercial street api actions
public class BusinessStreetHelper : Singleton<BusinessStreetHelper>
{
    //! 单个街道包含的商品数（一级） 这个数据可以从数据库读出后，进行gama运算，但考虑游戏主旨的转变性，设为const，方便编写代码
    public const int nBusinessStreetMaxGoods = 9;

    /// <summary>
    /// One street row: its id, power value, localized description and the nine goods ids from the
    /// table.
    /// </summary>
    public class BusinssStreetTle
    {
        //对应问题1.第几站，需要哪个商业街,客户端知道
        public int nID;
        public int nPower;
        public string strDesc = string.Empty;
        //对应问题2.哪些商品（小ID）的问题，客户端需要用该组ID值，查找此店铺可能出现的节点
        public int[] nGoods = new int[nBusinessStreetMaxGoods];
    }

    //(key==id , value ==information) for finding speciali 
    private Dictionary<int, BusinssStreetTle> BusinessStreetCollection;
    /// <summary>
    /// Filled by OnAskInitializeBusinessStreet; ids are appended per response and removed only by
    /// Clear.
    /// </summary>
    public List<int> mOpenBusinessStreet; 

    //store all bussinestreet description
    //store about each bussinestreet goods description
    public BusinessStreetHelper()
    {

    }

    public BusinssStreetTle FindBusinessStreet(int id)
    {
        // Unknown ids give null.
        if (BusinessStreetCollection.ContainsKey(id))
            return BusinessStreetCollection[id];

        return null;
    }



    /* 8022定义 请求初始化商业街 { api : 8022, uid : 用户id} */
    //data on http
    public void OnAskInitializeBusinessStreet(Action<JsonData> cb)
    {
        CSAskBStreetInfo data = new CSAskBStreetInfo();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            // On failure the open list is left as it is, but the callback still runs.
            if(result != (int)ERespResultCode.ERRC_SUCCESS)
            {
                UnityEngine.Debug.LogError("初始化商业街开放数据失败");
                if (cb != null)
                    cb(resp);
                return;
            }

            int streetID = 0;
            for(int i=0; i < resp["street"].Count; ++i)
            {
                // Each entry is cast to string and parsed, so the server must send the ids as
                // numeric strings.
                streetID = int.Parse((string)resp["street"][i]);
                mOpenBusinessStreet.Add(streetID);
            }

            if (cb != null)
                cb(resp);
        });
    }

    /* 8023定义 请求购物探索商业街 { api : 8023, uid : 用户id , street : 商业街id , lucky : 幸运等级(1 : 幸运,0 : 正常)} */
    public void OnAskExplorBusinessStreet(int street, int lucky, Action<JsonData> cb)
    {
        CSAskBStreetShopping data = new CSAskBStreetShopping();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.street = street;
        data.lucky = lucky;

        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if(result != (int)ERespResultCode.ERRC_SUCCESS)
            {
                UnityEngine.Debug.LogError("请求探索商业街失败");
                if(cb != null)
                    cb(resp);
                return;
            }
            
            // The player's power is set to the figure in the response, not reduced locally.
            int power = (int) resp["power"];
            Singleton<PlayerHelper>.InStance().mPower.SetValue(power);

            // One ItemDesc is refilled for each prize entry and handed to AddItem.
            ItemDesc item = new ItemDesc();
            for (int i = 0; i < resp["prize"].Count; ++i )
            {
                item.type = (int)resp["prize"][i]["type"];
                item.param = (int)resp["prize"][i]["param"];
                Singleton<PlayerHelper>.InStance().AddItem(item);
            }

            // Raised only after power and prizes are applied, with the street id as its parameter.
            Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_BSTREET_EXPLORE, street, 0);

            if (cb != null)
                cb(resp);
        });
    }

    public void Start()
    {
        BusinessStreetCollection = new Dictionary<int, BusinssStreetTle>();
        mOpenBusinessStreet = new List<int>();

        // Needs DBHelper's table database and LanguageHelper to be started first, an order
        // DBHelper.Start keeps.
        SqliteHelper helper = Singleton<DBHelper>.InStance().GetTleDBHelper();
        SqliteDataReader reader = helper.ReadTable("street");

        int nDesc = 0;
        BusinssStreetTle tempTle = null;
        while (reader.Read())
        {
            tempTle = new BusinssStreetTle();
            int id = reader.GetInt32((int)EBServerTle.EBST_ID);
            tempTle.nID = id;

            tempTle.nPower = reader.GetInt32((int)EBServerTle.EBST_NPOWER);
            
            nDesc = reader.GetInt32((int)EBServerTle.EBST_DESC_REF);
            tempTle.strDesc = Singleton<LanguageHelper>.InStance().FindLanguage(nDesc);

            // The nine goods columns fill every slot of nGoods, matching nBusinessStreetMaxGoods.
            tempTle.nGoods[0] = reader.GetInt32((int)EBServerTle.EBST_NGOODS0);
            tempTle.nGoods[1] = reader.GetInt32((int)EBServerTle.EBST_NGOODS1);
            tempTle.nGoods[2] = reader.GetInt32((int)EBServerTle.EBST_NGOODS2);
            tempTle.nGoods[3] = reader.GetInt32((int)EBServerTle.EBST_NGOODS3);
            tempTle.nGoods[4] = reader.GetInt32((int)EBServerTle.EBST_NGOODS4);
            tempTle.nGoods[5] = reader.GetInt32((int)EBServerTle.EBST_NGOODS5);
            tempTle.nGoods[6] = reader.GetInt32((int)EBServerTle.EBST_NGOODS6);
            tempTle.nGoods[7] = reader.GetInt32((int)EBServerTle.EBST_NGOODS7);
            tempTle.nGoods[8] = reader.GetInt32((int)EBServerTle.EBST_NGOODS8);
            
            // A repeated street id makes Dictionary.Add throw ArgumentException.
            BusinessStreetCollection.Add(tempTle.nID, tempTle);
        }
        reader.Dispose();
    }

    public void Clear()
    {
        if (BusinessStreetCollection != null)
            BusinessStreetCollection.Clear();
        // After Clear, FindBusinessStreet and the open-street response handler throw
        // NullReferenceException until Start runs again.
        BusinessStreetCollection = null;

        mOpenBusinessStreet = null;
    }
};
