/*
 * Opens the static table database under Application.persistentDataPath, then starts the helpers
 * that read from it in an order that matters: LanguageHelper comes before helpers that look up
 * text, and AttireTleHelper before AttrireDepotHelper, whose arrays are sized from its tables.
 * Close shuts the database and calls Clear on a wider set of helpers, including several not
 * started here. Two private methods build platform-specific paths and copy a bundled database file
 * into persistentDataPath.
 */
using Mono.Data.Sqlite;
using System.IO;
using UnityEngine;


//load basic static information
//该类专注于从DB读取，处理成内部数据结构
//previously was reading from XML now is readfrom DB
public class DBHelper : Singleton<DBHelper>
{
    //所有的内部数据库（数据库是永久的，数据结构是运行状态才有的）
    //static information DB,not store information of DB writting，cache them ,reduce IO operation
    private SqliteHelper mSqliteTleHelper;

    public DBHelper()
    {
        
    }


    public SqliteHelper GetTleDBHelper()
    {
        return mSqliteTleHelper;
    }

    //load all static DB data 
    public bool Start()
    {
        mSqliteTleHelper = new SqliteHelper();
        string db = string.Empty;
        // The database file is expected at persistentDataPath/etc.unity3d and is opened through a
        // URI=file: connection string.
        string strPath = Application.persistentDataPath + "/"; 

        //join-path
        db = strPath + "etc.unity3d";
        mSqliteTleHelper.Start("URI=file:" + db);

        Singleton<GameEventDispatcher>.InStance().Start();

        // Randomness is seeded before any table helper starts.
        Randomy.Seed();
        Singleton<LanguageHelper>.InStance().Start();

        Singleton<AttireTleHelper>.InStance().Start();
        Singleton<AttrireDepotHelper>.InStance().Start();

        Singleton<MaterialTleHelper>.InStance().Start();

        Singleton<MapHelper>.InStance().Start();

        Singleton<MissionHelper>.InStance().Start();
        Singleton<MissionOrderTleHelper>.InStance().Start();
        Singleton<RecipeHelper>.InStance().Start();

        Singleton<ShopHelper>.InStance().Start();
        Singleton<DialogTextHelper>.InStance().Start();

        Singleton<BusinessStreetHelper>.InStance().Start();
        Singleton<CatHelper>.InStance().Start();
        Singleton<CompetitionThemeTleHelper>.InStance().Start();
        Singleton<MagicRoomHelper>.InStance().Start();

        Singleton<SuitHornorHelper>.InStance().Start();
        Singleton<AchieveHelper>.InStance().Start();
        Singleton<EnlivenHelper>.InStance().Start();
        Singleton<AdviseHelper>.InStance().Start();
        Singleton<OutpostHelper>.InStance().Start();

        // The timer helper is created and initialized after all table helpers.
        TimeInvokeHelper.CreateInstance().Initialize();

        // Always returns true; errors from the calls above propagate as exceptions.
        return true;
    }


    //完全卸载所有的数据库,防止退出后，部分数据没有释放的问题
    public void Close()
    {
        // The connection is closed before the helpers clear, and nulling it makes a second Close
        // skip this step.
        if (mSqliteTleHelper != null)
        {
            mSqliteTleHelper.Close();
            mSqliteTleHelper = null;
        }

        Singleton<AchieveHelper>.InStance().Clear();
        Singleton<AttireSaleMonitor>.InStance().Clear();

        Singleton<AttireTleHelper>.InStance().Clear();
        Singleton<AttrireDepotHelper>.InStance().Clear();
        Singleton<BusinessStreetHelper>.InStance().Clear();
        Singleton<CatHelper>.InStance().Clear();
        Singleton<CompetitionThemeTleHelper>.InStance().Clear();


        Singleton<DailyAttendHelper>.InStance().Clear();
        Singleton<DailyExchangeHelper>.InStance().Clear();

        Singleton<DialogTextHelper>.InStance().Clear();
        Singleton<EnlivenHelper>.InStance().Clear();
        Singleton<GameEventDispatcher>.InStance().Clear();
        Singleton<HeartArenaHelper>.InStance().Clear();

        Singleton<InvestContentHelper>.InStance().Clear();

        Singleton<LanguageHelper>.InStance().Clear();

        Singleton<MagicRoomHelper>.InStance().Clear();
        Singleton<MapHelper>.InStance().Clear();
        Singleton<MaterialDepotHelper>.InStance().Clear();
        Singleton<MaterialTleHelper>.InStance().Clear();

        Singleton<MissionGiftHelper>.InStance().Clear();
        Singleton<MissionHelper>.InStance().Clear();
        Singleton<MissionLottoHelper>.InStance().Clear();
        Singleton<MissionOrderTleHelper>.InStance().Clear();

        Singleton<MonthlyAttendHelper>.InStance().Clear();
     
        Singleton<PlayerMissionHelper>.InStance().Clear();
        Singleton<RecipeHelper>.InStance().Clear();
        Singleton<ShopHelper>.InStance().Clear();
        Singleton<StoreHelper>.InStance().Clear();
        Singleton<SuitHornorHelper>.InStance().Clear();
    }

    //! for Define DB with platform path
    private string ConvertPlatformPath(string db)
    {
        // Joins with a backslash for the Windows player and unlisted platforms, and with a forward
        // slash for iPhone, the editor and Android; the Windows web player gets null.
        string strPlatformPath = null;

        switch (Application.platform)
        {
            //! windows player
            case RuntimePlatform.WindowsPlayer:
                strPlatformPath = Application.persistentDataPath + "\\" + db;
                break;

            //! handle iphone 
            case RuntimePlatform.IPhonePlayer:
                strPlatformPath = Application.persistentDataPath + "/" + db;
                break;

            //! windows web player
            case RuntimePlatform.WindowsWebPlayer:
                break;

            //! simulator on windows
            case RuntimePlatform.WindowsEditor:
                strPlatformPath = Application.persistentDataPath + "/" + db;
                break;

            //! handle andriod
            case RuntimePlatform.Android:
                strPlatformPath = Application.persistentDataPath + "/" + db;
                break;

            default:
                strPlatformPath = Application.persistentDataPath + "\\" + db;
                break;
        }
        return strPlatformPath;
    }

    //copy setting db to persistentDataPath , when game starts
    private void CopyDB(string strDbName)
    {
        // Copies only when no file exists at the target, so a file already there is kept.
        string strPathToWrite = Application.persistentDataPath + "/" + strDbName;

        if (!File.Exists(strPathToWrite))
        {
            //读自己jar包中的内容
            WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + strDbName);
            while (!www.isDone)
            {
            }

            File.WriteAllBytes(strPathToWrite, www.bytes);
        }
    }

};
