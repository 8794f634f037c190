/*
 * Holds mission templates loaded from the mission table and answers per-mission outfit scores by
 * querying missioneva directly. Start builds the template dictionary that FindMissionTle reads, so
 * it must run first. MissionEvaluateClothScore needs no loaded state and queries the database on
 * each call.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;
using System.Data;

public class MissionHelper : Singleton<MissionHelper>
{
    //地图任务点预览奖励数量
    public const int nMissionPrizePreviewNum = 3;

    private Dictionary<int, MissionHelper.MissionTle> mMissionTles;

    /// <summary>
    /// Holds one mission row. Common.UnserializeDotString fills the 16-slot arrays and the talk
    /// lists from string columns, and the preview arrays have nMissionPrizePreviewNum (3) slots
    /// matching the three ID columns and three type columns.
    /// </summary>
    public class MissionTle
    {
        //任务编号
        public int mMissionID;

        //任务名称
        public string mName = string.Empty;

        //地图编号
        public int mMap;

        //任务背景图编号
        public int mBackImageID;

        //任务禁用的部件，总共16个部件
        public int[] mDisable = new int[16];

        //任务时限
        public int mTimeLimit;

        //任务指定的服装
        public int[] mPrefix = new int[16];

        //任务开始，美少女会说的话，有两条是默认有的          
        public List<int> mStartTalk = new List<int>();

        //任务完成后，美少女会说的话，有一条是默认有的          
        public List<int> mAfterTalk = new List<int>();

        //任务完成后，美少女的表情
        public int mAfterTlakImg;

        //预览奖励，地图任务点的UI上需要预览奖励
        public int[] mPrizeTypePreview = new int[MissionHelper.nMissionPrizePreviewNum];     //奖励类型
        public int[] mPrizeIDPreview = new int[MissionHelper.nMissionPrizePreviewNum];       //奖励ID
    }

    public MissionTle FindMissionTle(int nid)
    {
        if (mMissionTles.ContainsKey(nid))
            return mMissionTles[nid];

        return null;
    }

    /// <summary>
    /// 查询一件装扮在某个任务中的评分
    /// </summary>
    /// <param name="nMissionID">任务编号</param>
    /// <param name="cloth">装扮编号</param>
    /// <returns>装扮评分，评分为0则表示失去了该装扮在该服务中的评分</returns>
    public int MissionEvaluateClothScore(int nMissionID, int cloth)
    {
        SqliteHelper sql = Singleton<DBHelper>.InStance().GetTleDBHelper();
        int nScore = 0;
        // Both ids are ints formatted into the SQL text, and only the eva column of the first
        // matching row is used.
        string strSeleteor = string.Format("SELECT {0} FROM {1} WHERE mission = {2} AND cloth = {3}",
                                            "eva", "missioneva", nMissionID, cloth);
        SqliteDataReader dataReader = sql.ExeQuery(strSeleteor);
        if (false == dataReader.HasRows)
        {
            Debug.Log("无法找到装扮" + cloth + "在任务" + nMissionID + "的评价数据");
            dataReader.Dispose();
            // 0 is returned both when no row exists and when the stored score is 0, so a caller
            // cannot tell the two apart.
            return 0;
        }

        dataReader.Read();

        nScore = dataReader.GetInt32(0);
        dataReader.Dispose();

        return nScore;
    }


	public void Start () 
	{
        mMissionTles = new Dictionary<int, MissionHelper.MissionTle>();

        SqliteHelper sql = Singleton<DBHelper>.InStance().GetTleDBHelper();
        SqliteDataReader dataReader = sql.ReadTable("mission");
        // An empty table makes Start return early, leaving an empty dictionary, so FindMissionTle
        // returns null for every id.
        if (!dataReader.HasRows)
        {
            Debug.Log("地图任务数据表为空");
            return;
        }

        //单个任务数据模板表，局部变量都放在外面，避免重复分配对象引用，造成内存碎片整理
        int nLanguageID = 0;

        //装扮禁用表和装扮前置部件
        string strPrefix = string.Empty;
        string strDisable = string.Empty;
        string strMissionStartTalkId = string.Empty;
        string strMissionAfterTalkId = string.Empty;

        MissionHelper.MissionTle tle = null;
        while (dataReader.Read())
        {
            tle = new MissionHelper.MissionTle();
            tle.mMissionID = dataReader.GetInt32(0);
            nLanguageID = dataReader.GetInt32(1);
            tle.mName = Singleton<LanguageHelper>.InStance().FindLanguage(nLanguageID);
            tle.mMap = dataReader.GetInt32(2);
            tle.mBackImageID = dataReader.GetInt32(3);
            strDisable = dataReader.GetString(4);
            // Columns 4 and 5 are strings parsed into the fixed 16-element arrays, and columns 7
            // and 8 are parsed into the talk lists.
            Common.UnserializeDotString(strDisable, ref tle.mDisable);
            strPrefix = dataReader.GetString(5);
            Common.UnserializeDotString(strPrefix, ref tle.mPrefix);
            tle.mTimeLimit = dataReader.GetInt32(6);
            strMissionStartTalkId = dataReader.GetString(7);
            Common.UnserializeDotString(strMissionStartTalkId, ref tle.mStartTalk);
            strMissionAfterTalkId = dataReader.GetString(8);
            Common.UnserializeDotString(strMissionAfterTalkId, ref tle.mAfterTalk);
            tle.mAfterTlakImg = dataReader.GetInt32(9);

            // Columns 10 to 12 are preview prize ids and columns 13 to 15 are their types, paired
            // by index.
            tle.mPrizeIDPreview[0] = dataReader.GetInt32(10);
            tle.mPrizeIDPreview[1] = dataReader.GetInt32(11);
            tle.mPrizeIDPreview[2] = dataReader.GetInt32(12);
            tle.mPrizeTypePreview[0] = dataReader.GetInt32(13);
            tle.mPrizeTypePreview[1] = dataReader.GetInt32(14);
            tle.mPrizeTypePreview[2] = dataReader.GetInt32(15);

            // A repeated mission id makes Add throw.
            mMissionTles.Add(tle.mMissionID, tle);
        }

        dataReader.Dispose();
	}

    /// <summary>
    /// The dictionary becomes null, and FindMissionTle then throws until Start runs again.
    /// </summary>
    public void Clear()
    {
        if (mMissionTles != null)
        {
            mMissionTles.Clear();
            mMissionTles = null;
        }
    }
}
