/*
 * Holds one competition theme row: talk ids, per-part cloth ids and their values, session prizes
 * and background image data. The constructor gives every part, part 0 included, five slots and
 * gives the theme three session prizes, so slots left unfilled stay 0.
 */
using System;

//! 存储一个比赛主题的详细内容
public class CompetitionThemeDetail
{
    public UInt32 mThemeID;
    public string mThemeName = string.Empty;
    public UInt32[] mTalk;
    public UInt32[][] mCloths;
    public UInt32[][] mClothVal;
    public UInt32[] mSessionPrize;
    public UInt32 mBackImg;
    public string mBackImgBundle = string.Empty;

    public CompetitionThemeDetail()
    {
        mCloths = new UInt32[(int)AttireTle.EAvtPart.EAT_MAX][];
        mClothVal = new UInt32[(int)AttireTle.EAvtPart.EAT_MAX][];
        for(int i = 0; i < (int)AttireTle.EAvtPart.EAT_MAX; ++i)
        {
            mCloths[i] = new UInt32[CompetitionThemeTleHelper.nCompThemeMaxClothInPart];
            mClothVal[i] = new UInt32[CompetitionThemeTleHelper.nCompThemeMaxClothInPart];
        }

        mSessionPrize = new UInt32[CompetitionThemeTleHelper.nCompThemeMaxSession];
    }
}
