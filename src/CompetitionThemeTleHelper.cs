/*
 * Start reads the competition table into a dictionary keyed by theme id, splitting comma lists
 * into unsigned ids, and FindCompetTheme returns null for unknown ids. It relies on DBHelper's
 * table database being open, and Clear leaves the dictionary null until Start runs again.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

//! 对应比赛的数据结构
public class CompetitionThemeTleHelper : Singleton<CompetitionThemeTleHelper>
{
    //! 每个分部，搭配的装扮数（暂时采用这个固定设计，策划）
    public const int nCompThemeMaxClothInPart = 5;

    //! 每场比赛提供的关卡数
    public const int nCompThemeMaxSession = 3;

    //! key : 比赛主题ID
    private Dictionary<UInt32, CompetitionThemeDetail> mCompetThemeDetails;

    public CompetitionThemeTleHelper()
    {

    }

    public CompetitionThemeDetail FindCompetTheme(UInt32 id)
    {
        if (mCompetThemeDetails.ContainsKey(id))
            return mCompetThemeDetails[id];

        return null;
    }

    public void Start()
    {
        mCompetThemeDetails = new Dictionary<UInt32, CompetitionThemeDetail>();
        SqliteHelper helper = Singleton<DBHelper>.InStance().GetTleDBHelper();
        SqliteDataReader reader = helper.ReadTable("competition");

        CompetitionThemeDetail tempItem = null;
        string tempsBuf = string.Empty;
        string tempsBuf2 = string.Empty;
        string[] tempSplitsBuf = null;
        string[] tempSplitsBuf2 = null;

        while (reader.Read())
        {
            tempItem = new CompetitionThemeDetail();
            tempItem.mThemeID = (UInt32)reader.GetInt32((int)CompetEnum.CE_ID);
            tempItem.mThemeName = reader.GetString((int)CompetEnum.CE_THEMENAME);

            tempsBuf = reader.GetString((int)CompetEnum.CE_TALK_ID);
            // Empty entries are dropped, so "3,,5" gives two talk ids and an empty column gives an
            // empty array; a non-numeric entry throws FormatException.
            tempSplitsBuf = tempsBuf.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            tempItem.mTalk = new UInt32[tempSplitsBuf.Length];

            for (int i = 0; i < tempSplitsBuf.Length; ++i)
                tempItem.mTalk[i] = System.Convert.ToUInt32(tempSplitsBuf[i]);

            // The three session prize columns fill the fixed three-slot array.
            tempItem.mSessionPrize[0] = (UInt32)reader.GetInt32((int)CompetEnum.CE_SESSION_ONE);
            tempItem.mSessionPrize[1] = (UInt32)reader.GetInt32((int)CompetEnum.CE_SESSION_TWO);
            tempItem.mSessionPrize[2] = (UInt32)reader.GetInt32((int)CompetEnum.CE_SESSION_THREE);

            tempItem.mBackImg = (UInt32)reader.GetInt32((int)CompetEnum.CE_BACKIMG);
            tempItem.mBackImgBundle = reader.GetString((int)CompetEnum.CE_BACKIMG_BUNDLE);

            // Cloth columns come in pairs starting at CE_CLOTH, ids then values: the first part
            // reads CE_CLOTH and CE_CLOTH+1, the next part reads CE_CLOTH+2 and CE_CLOTH+3.
            int nColmCur = (int)CompetEnum.CE_CLOTH;
            // Parts before EAT_GOWN keep their zero-filled arrays.
            for (int i = (int)AttireTle.EAvtPart.EAT_GOWN; i < (int)AttireTle.EAvtPart.EAT_MAX; ++i)
            {
                tempsBuf = reader.GetString(nColmCur);
                ++nColmCur;
                tempsBuf2 = reader.GetString(nColmCur);
                ++nColmCur;

                tempSplitsBuf = tempsBuf.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                tempSplitsBuf2 = tempsBuf2.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // More than five entries in a list throws IndexOutOfRangeException; fewer leave
                // the remaining slots at 0.
                for (int j = 0; j < tempSplitsBuf.Length; ++j)
                {
                    tempItem.mCloths[i][j] = System.Convert.ToUInt32(tempSplitsBuf[j]);
                }
                

                for (int j = 0; j < tempSplitsBuf2.Length; ++j)
                {
                    tempItem.mClothVal[i][j] = System.Convert.ToUInt32(tempSplitsBuf2[j]);
                }
            }

            // A repeated theme id makes Add throw ArgumentException.
            mCompetThemeDetails.Add(tempItem.mThemeID, tempItem);
        }
        reader.Dispose();
    }

    public void Clear()
    {
        if (mCompetThemeDetails != null)
            mCompetThemeDetails.Clear();
        mCompetThemeDetails = null;
    }
}
