/*
 * Groups quote text ids by cat level from the catquote table, and CatQuote returns the localized
 * text of a random quote for the given level.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

public class CatHelper : Singleton<CatHelper>
{
    private List<int>[] mCatQuotes;
    public CatHelper()
    {

    }

    public string CatQuote(EMissionEvaLV lv)
    {
        // Selects a random entry from the quotes at this level (the range excludes its end); an
        // empty level makes the indexing fail.
        int rang = mCatQuotes[(int)lv].Count;
        int select = Randomy.RandomInt(0, rang);

        string text = Singleton<LanguageHelper>.InStance().FindLanguage(mCatQuotes[(int)lv][select]);

        return text;
    }

    public void Start()
    {
        // There are six buckets, for levels 0 to 5; a row with any other level throws
        // IndexOutOfRangeException when added.
        mCatQuotes = new List<int>[6];
        for(int i=0; i<6; i++)
            mCatQuotes[i] = new List<int>();

        SqliteDataReader reader = Singleton<DBHelper>.InStance().GetTleDBHelper().ReadTable("catquote");

        int nCatLv = 0;
        int nDescId = 0;
        while(reader.Read())
        {
            nCatLv = reader.GetInt32((int)EGameCatStroyTle.EGCS_CAT_QUOTE_CATLV);
            nDescId = reader.GetInt32((int)EGameCatStroyTle.EGCS_CAT_QUOTE_DESC);
            mCatQuotes[nCatLv].Add(nDescId);
        }

        reader.Dispose();
    }

    public void Clear()
    {
        // CatQuote throws until Start runs again.
        mCatQuotes = null;
    }
}
