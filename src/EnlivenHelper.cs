/*
 * Holds the activity-point state: the current point total, a prize flag and per-category progress,
 * plus the prize and option tables read from the database. Start allocates the arrays and parses
 * both tables, then hands off to EnlivenMonitor, which reads mEnliveOptions and mEnliveStatus to
 * decide which game events to count. The two request methods refresh that state from the server or
 * claim a prize, then pass the response on.
 */
using UnityEngine;
using LitJson;
using CurCoreModular;
using System.Collections.Generic;
using Mono.Data.Sqlite;
public class EnlivenHelper : Singleton<EnlivenHelper> 
{

	public int mEnlivenValue = 0;
	public int mPrizeFlag = 0;
	/// <summary>
	/// 活跃度详细状态信息,子项由 std::binary取值
	/// </summary>
	public int[] mEnliveStatus;

	public List<EnlivePrize> mEnlivenPrizes;

	public EnliveOptions[] mEnliveOptions;

	public void Start()
	{

		// Both arrays have 12 slots, one per category index, so option indexes read below must
		// fall in 0 to 11.
		mEnliveStatus = new int[12];
		mEnlivenPrizes = new List<EnlivePrize>();
		mEnliveOptions = new EnliveOptions[12];

		//奖励活跃度数据配置表初始化
		SqliteHelper dbHelper = Singleton<DBHelper>.InStance().GetTleDBHelper();
		SqliteDataReader reader = dbHelper.ReadTable("enliven_prizes");
		if(reader == null)
		{
            Debug.LogError("初始化活跃度奖励数据配置表失败");
			return;
		}
		EnlivePrize enliv = null;
		string strPrizes = string.Empty;
		while(reader.Read())
		{
			enliv = new EnlivePrize();
			enliv.id = reader.GetInt32(0);
			enliv.point = reader.GetInt32(1);
			strPrizes = reader.GetString(2);
			// The prize field is a flat comma list of groups whose length depends on the leading
			// type. Material and attire groups take type, param and count; money, gem and power
			// groups take type and count. For example, a material group M,7,2 followed by a gem
			// group G,30 (M and G being those type values) gives two items, filled with (7, 2) and
			// (30, 0).
			string[] strArrary=strPrizes.Split(new char[] {','} , System.StringSplitOptions.RemoveEmptyEntries);

			for(int i=0; i<strArrary.Length;)
			{
				ItemDesc aItem = new ItemDesc();
				switch((EGameItemType)System.Convert.ToInt32(strArrary[i]))
				{
				case EGameItemType.EITEM_TYPE_MATERIAL:
				case EGameItemType.EITEM_TYPE_ATTIRE:
				{
					aItem.type = System.Convert.ToInt32(strArrary[i]);
					i++;
					int nParam = System.Convert.ToInt32(strArrary[i]);
					i++;
					int nCount = System.Convert.ToInt32(strArrary[i]);
					i++;
					aItem.FillParam(nParam, nCount);

				}break;
				case EGameItemType.EITEM_TYPE_MONEY:
				case EGameItemType.EITEM_TYPE_GEM:
				case EGameItemType.EITEM_TYPE_POWER:
				{
					aItem.type = System.Convert.ToInt32(strArrary[i]);
					i++;
					int nCount = System.Convert.ToInt32(strArrary[i]);
					i++;
					aItem.FillParam(nCount, 0);

				}break;
				// An unknown type field is skipped on its own and no item is added for it.
				default:
                    Debug.LogError("未知的成就奖励类型");
					i++;
					continue;
				}

				// Every parsed group is added.
				enliv.prizes.Add(aItem);

			}

			mEnlivenPrizes.Add(enliv);
		}
		reader.Dispose();

		//活跃度数据选项表初始化
		reader = dbHelper.ReadTable("enliven_options");
		if(reader == null)
		{
			Debug.LogError("初始化活跃度关注数据选项数据配置表失败");
			return;
		}
		
		EnliveOptions options = null;
		while(reader.Read())
		{
			options = new EnliveOptions();
			options.indx = reader.GetInt32(0);
			options.num = reader.GetInt32(1);
			options.enli = reader.GetInt32(2);
			// Each option is stored at its own index, so a repeated index overwrites the earlier
			// row and slots with no row stay null.
			mEnliveOptions[options.indx] = options;
			
		}
		reader.Dispose();
		
		//初始化数据监测管理器
		Singleton<EnlivenMonitor>.InStance().Initialize();
		
	}

	public void Clear()
	{
		mEnliveStatus = null;
		mEnlivenPrizes = null;
		mEnliveOptions = null;
	}

	public void OnAskEnlivenContent(System.Action<JsonData> cb)
	{
		
		CSAskEnlivenContent cs = new CSAskEnlivenContent();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		
		Singleton<UnityHttpHelper>.InStance().Post(cs, 5000,
		                                           (JsonData resp) => {
			
			mEnlivenValue = (int)resp["val"];
			mPrizeFlag = (int)resp["prize"];
			// Status entries are copied by position without checking a result code.
			for(int i =0; i< resp["status"].Count; ++i)
			{
				mEnliveStatus[i] = (int)resp["status"][i];
			}

			if(cb!=null)
			{
				cb(resp);
			}
			
		});
	
	}

	public void OnAskEnlivenPrize(int id, System.Action<JsonData> cb)
	{
		CSAskEnlivenPrize cs = new CSAskEnlivenPrize();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		cs.prize = id;
		Singleton<UnityHttpHelper>.InStance().Post(cs, 5000,
		                                           (JsonData resp) => {

			int nRes = (int)resp["result"];

			if(nRes == 2)
			{
				mPrizeFlag = (int)resp["prize"];
				ItemDesc aDesc = new ItemDesc();
				for(int i =0 ; i < resp["prizes"].Count; ++i)
				{
					aDesc.type = (int)resp["prizes"][i]["type"];
					aDesc.param = (int)resp["prizes"][i]["param"];
					Singleton<PlayerHelper>.InStance().AddItem(aDesc);
				}

			}

			if(cb!=null)
			{
				cb(resp);
			}
			
		});
	
	}

}
