/*
 * Builds the attire template table from the "attire" database table and finds templates by item
 * id. An item id encodes its place: id / 1000 is the part row and id % 1000 is the slot within it,
 * so 2005 is slot 5 of part 2. Start also sizes the player's clothing depot to the same shape.
 */
using UnityEngine;

public class AttireTleHelper : Singleton<AttireTleHelper>
{
    public AttireTle[][] AttireTleCollection;

    public AttireTleHelper() { }

    public AttireTle FindAttireTle(int id)
    {
        if (id == 0)
        {
            return null;
        }

        // Rejects part rows at or past AVTMAX. For example, 17003 gives row 17, which fails.
        if (id / 1000 >= (int)AttireTle.EAvtPart.AVTMAX)
        {
            Debug.Log("物品ID错误" + id);
            return null;
        }

        // The slot must be below the row length, which means it can be at most the number of rows
        // counted for that part.
        if (id % 1000 >= AttireTleCollection[id / 1000].Length)
        {
            Debug.Log("未知物品,ID:" + id);
            return null;
        }

        return AttireTleCollection[id / 1000][id % 1000];
    }

    /// <summary>
    /// Returns the whole row for the part, including slot 0.
    /// </summary>
    public AttireTle[] FindAttireTleLt(AttireTle.EAvtPart part)
    {
        return AttireTleCollection[(int)part];
    }

    public void Start()
    {
        AttireTleCollection = new AttireTle[(int)AttireTle.EAvtPart.AVTMAX][];

        SqliteHelper dbHelper = Singleton<DBHelper>.InStance().GetTleDBHelper();

        #region 获取每部位下的服装数量，并进行初始化相关数据
        // Part row 0 is never built, so it stays null. Each row gets count + 1 slots so that slots
        // 1 to count are usable. The depot row for the part gets the same length, with a fresh
        // AttireInst in every slot, and mClothDepot itself must already exist.
        for (int i = (int)AttireTle.EAvtPart.HAIRFRONT; i < (int)AttireTle.EAvtPart.AVTMAX; i++)
        {
            // 取得指定部位下的服装数量
            string strCmd = string.Format("SELECT COUNT(*) FROM attire WHERE Part = {0}", i);
            Mono.Data.Sqlite.SqliteDataReader countReader = dbHelper.ExeQuery(strCmd);
            countReader.Read();
            int nCLothsNum = countReader.GetInt32(0);
            countReader.Dispose();

            // 初始化对应部位服装模板数据
            AttireTleCollection[i] = new AttireTle[nCLothsNum + 1];

            // 初始化对应部位的服装库存结构数据
            Singleton<AttrireDepotHelper>.InStance().mClothDepot[i] = new AttireInst[nCLothsNum + 1];
            for (int j = 0; j < Singleton<AttrireDepotHelper>.InStance().mClothDepot[i].Length; j++)
            {
                Singleton<AttrireDepotHelper>.InStance().mClothDepot[i][j] = new AttireInst();
            }
        }
        #endregion

        #region 分类型读取数据并初始化每个类型数据
        string sqlCommand = "SELECT * FROM attire WHERE Part = {0}";
        for (int i = (int)AttireTle.EAvtPart.HAIRFRONT; i < (int)AttireTle.EAvtPart.AVTMAX; i++)
        {
            string strCmd = string.Format(sqlCommand, i);
            Mono.Data.Sqlite.SqliteDataReader clothReader = dbHelper.ExeQuery(strCmd);
            if (clothReader == null)
            {
                Debug.Log("初始化服装错误,部位:" + i);
                // A failed query stops the load here, leaving the rows of this part and later
                // parts allocated but empty.
                return;
            }

            int lanId = 0;
            while (clothReader.Read())
            {
                AttireTle ctx = new AttireTle();

                ctx.nItemID = clothReader.GetInt32(0);
                lanId = clothReader.GetInt32(1);
                ctx.strName = Singleton<LanguageHelper>.InStance().FindLanguage(lanId);
                ctx.nLv = clothReader.GetInt32(2);
                ctx.nPart = clothReader.GetInt32(3);
                ctx.nPrice = clothReader.GetInt32(4);
                ctx.nDBuyMoneyType = clothReader.GetInt32(5);
                ctx.nDbuyPrice = clothReader.GetInt32(6);
                ctx.nCanSale = clothReader.GetInt32(7);
                lanId = clothReader.GetInt32(8);
                ctx.strDesc = Singleton<LanguageHelper>.InStance().FindLanguage(lanId);
                ctx.nPopular = clothReader.GetInt32(9);
                ctx.nRecipeID = clothReader.GetInt32(10);
                ctx.nAchieve = clothReader.GetInt32(11);
                ctx.nAchieveRwType = clothReader.GetInt32(12);
                ctx.nAchieveRwNum = clothReader.GetInt32(13);
                ctx.strBundle = clothReader.GetString(14);
                ctx.nOrigin = clothReader.GetInt32(15);
                ctx.nMissionAcitve = clothReader.GetInt32(16);
                ctx.nCMark = clothReader.GetInt16(17);

                // Placement relies on the id: each item's id / 1000 must equal its part, and its
                // slot must be no larger than that part's row count.
                AttireTleCollection[ctx.nItemID / 1000][ctx.nItemID % 1000] = ctx;
            }

            clothReader.Dispose();
        }
        #endregion
    }

    public void Clear()
    {
        AttireTleCollection = null;
    }
}
