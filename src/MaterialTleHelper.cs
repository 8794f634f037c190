/*
 * Loads the material template table into a dictionary keyed by material id, resolving the name and
 * description language ids through LanguageHelper. Start must run before FindMaterialTle, which
 * returns null for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;
using LitJson;

public class MaterialTleHelper : Singleton<MaterialTleHelper>
{
    Dictionary<int, MaterialTle> mMaterialTleCollection;
    

    public MaterialTle FindMaterialTle(int id)
    {
        if (mMaterialTleCollection.ContainsKey(id))
        {
            return mMaterialTleCollection[id];
        }        
        return null;
    }
    /// <summary>
    /// 游戏开始载入数据
    /// </summary>
	public void Start () 
	{
        // The dictionary is recreated on each Start, so a second Start reloads from scratch.
        mMaterialTleCollection = new Dictionary<int, MaterialTle>();

        SqliteHelper sql = Singleton<DBHelper>.InStance().GetTleDBHelper();
        // Columns 1 and 6 hold language ids; the resolved description text is stored in the nDesc
        // field.
        SqliteDataReader reader = sql.ReadTable("material");

        int nLanguageID = 0;

        while (reader.Read())
        {
            MaterialTle mt = new MaterialTle();
            mt.nID = reader.GetInt32(0);
            nLanguageID = reader.GetInt32(1);
            mt.strName = Singleton<LanguageHelper>.InStance().FindLanguage(nLanguageID);
            mt.nLev = reader.GetInt32(2);
            mt.nPrice = reader.GetInt32(3);
            mt.nOrigin = reader.GetInt32(4);
            mt.nCanSell = reader.GetInt32(5);

            nLanguageID = reader.GetInt32(6);
            mt.nDesc = Singleton<LanguageHelper>.InStance().FindLanguage(nLanguageID);

            // A repeated material id makes Add throw and ends loading.
            mMaterialTleCollection.Add(mt.nID, mt);
        }        
        reader.Dispose();
	}

    public void Clear()
    {
        if (mMaterialTleCollection != null)
        {
            mMaterialTleCollection.Clear();
            mMaterialTleCollection = null;
        }
    }
}
