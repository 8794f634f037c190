/*
 * Loads the mission_order table into a dictionary keyed by order id, turning four language ids per
 * row into text through LanguageHelper. Start must run before FindOrderTle, which returns null for
 * an unknown id. Clear sets the dictionary back to null.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;
using LitJson;


/// <summary>
/// Holds the text for one order; every string starts empty and is replaced by the language lookups
/// in Start.
/// </summary>
public class MissionOrderTle
{
    public int nOrderID;
    public string strName= string.Empty;
    public string strDesc = string.Empty;
    public string strFailed = string.Empty;
    public string strOk = string.Empty;
}

public class MissionOrderTleHelper : Singleton<MissionOrderTleHelper>
{
    Dictionary<int, MissionOrderTle> mOrderTleCollection;

    public MissionOrderTle FindOrderTle(int nOrderID)
    {
        if (mOrderTleCollection.ContainsKey(nOrderID))
            return mOrderTleCollection[nOrderID];
        return null;
    }



    /// <summary>
    /// 游戏开始载入数据
    /// </summary>
	public void Start () 
	{
        mOrderTleCollection = new Dictionary<int, MissionOrderTle>();

        SqliteHelper sql = Singleton<DBHelper>.InStance().GetTleDBHelper();
        SqliteDataReader reader = sql.ReadTable("mission_order");

        int nLanguageID = 0;

        while (reader.Read())
        {
            MissionOrderTle ot = new MissionOrderTle();
            ot.nOrderID = reader.GetInt32(0);
            // Columns 1 to 4 are language ids for the name, description, failure text and success
            // text, in that order.
            nLanguageID = reader.GetInt32(1);
            ot.strName = Singleton<LanguageHelper>.InStance().FindLanguage(nLanguageID);
            nLanguageID = reader.GetInt32(2);
            ot.strDesc = Singleton<LanguageHelper>.InStance().FindLanguage(nLanguageID);
            nLanguageID = reader.GetInt32(3);
            ot.strFailed = Singleton<LanguageHelper>.InStance().FindLanguage(nLanguageID);
            nLanguageID = reader.GetInt32(4);
            ot.strOk = Singleton<LanguageHelper>.InStance().FindLanguage(nLanguageID);            

            // A repeated order id makes Add throw and ends loading.
            mOrderTleCollection.Add(ot.nOrderID, ot);
        }
        reader.Dispose();
	}

    public void Clear()
    {
        if (mOrderTleCollection != null)
        {
            mOrderTleCollection.Clear();
            mOrderTleCollection = null;
        }
    }
}
