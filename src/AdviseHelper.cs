/*
 * Loads three advice texts for each mission from the "advise" table and looks them up by mission
 * id.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdviseHelper : Singleton<AdviseHelper>
{
    public class AdviseCtx
    {
        public int nMissionID;
        public string adFree = string.Empty;
        public string adGold = string.Empty;
        public string adGem = string.Empty;
    }

    /// <summary>
    /// Only Start creates this, so FindAdvise needs Start to have run first. FindAdvise returns
    /// null for a mission that has no row.
    /// </summary>
    public Dictionary<int, AdviseCtx> mAdvises;

    public AdviseHelper() { }

    public AdviseCtx FindAdvise(int mission)
    {
        if (mAdvises.ContainsKey(mission))
        {
            return mAdvises[mission];
        }

        return null;
    }

    public void Start()
    {
        mAdvises = new Dictionary<int, AdviseCtx>();
        SqliteHelper dbSqlite = Singleton<DBHelper>.InStance().GetTleDBHelper();
        // Columns are read by position: the mission id, then language ids for the free, gold and
        // gem advice texts. A repeated mission id makes Add throw.
        Mono.Data.Sqlite.SqliteDataReader reader = dbSqlite.ReadTable("advise");
        AdviseCtx ctx = null;
        int lanid = 0;
        while (reader.Read())
        {
            ctx = new AdviseCtx();

            ctx.nMissionID = reader.GetInt32(0);

            lanid = reader.GetInt32(1);
            ctx.adFree = Singleton<LanguageHelper>.InStance().FindLanguage(lanid);

            lanid = reader.GetInt32(2);
            ctx.adGold = Singleton<LanguageHelper>.InStance().FindLanguage(lanid);

            lanid = reader.GetInt32(3);
            ctx.adGem = Singleton<LanguageHelper>.InStance().FindLanguage(lanid);

            mAdvises.Add(ctx.nMissionID, ctx);
        }

        reader.Dispose();
    }
}
