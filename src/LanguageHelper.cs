/*
 * Resolves text ids to strings from the language table. It reads the column chosen for the device
 * language and caches each string found until the language changes or Clear runs.
 */
using UnityEngine;
using CurCoreModular;
using Mono.Data.Sqlite;
using System.Collections.Generic;
public class LanguageHelper : Singleton<LanguageHelper>
{
	private SystemLanguage nLangeuageConfig = SystemLanguage.Chinese;
	private string strLangColName = "CH";
	private Dictionary<int,string> LanguageCache = new Dictionary<int, string>(); 
	public LanguageHelper()
	{
	}

	public void Start()
	{
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Chinese:
		{
			SetLanguage(SystemLanguage.Chinese);
		}break;
		case SystemLanguage.Korean:
		{
			SetLanguage(SystemLanguage.Korean);
		}break;
		case SystemLanguage.Japanese:
		{
			SetLanguage(SystemLanguage.Japanese);
		}break;
		default:
		{
			// Any other system language goes to ChineseSimplified, which SetLanguage maps through
			// its default branch to the TW column.
			SetLanguage(SystemLanguage.ChineseSimplified);
		}break;
		}
	}

	public void Clear()
	{
		LanguageCache.Clear();
	}

	public void SetLanguage(SystemLanguage lang)
	{
		// The helper starts as Chinese with the CH column, so on a Chinese device the call returns
		// here and keeps the cache.
		if(nLangeuageConfig == lang)
		{
			return;
		}
		nLangeuageConfig = lang;
		switch(nLangeuageConfig)
		{
		case SystemLanguage.Chinese:
		{
				strLangColName = "CH";
		}break;
		case SystemLanguage.Korean:
		{
				strLangColName = "KR";
		}break;
		case SystemLanguage.Japanese:
		{
				strLangColName = "JP";
		}break;
		default:
		{
				strLangColName = "TW";
		}break;
		}
		// The cached strings belong to the old column, so the cache is emptied.
		LanguageCache.Clear();
	}

	public string FindLanguage(int id)
	{
		// Id zero returns null without a query.
		if(id == 0)
		{
			return null;
		}
		if(LanguageCache.ContainsKey(id))
		{
			return LanguageCache[id];
		}
		string strSel = "SELECT "+strLangColName+" FROM language WHERE ID = "+id;
		SqliteDataReader reader = Singleton<DBHelper>.InStance().GetTleDBHelper().ExeQuery(strSel);

		// A missing row is not cached, so each later lookup of that id queries again.
		if(!reader.HasRows)
		{
			Debug.Log("无法查找到指定索引"+id + " 语言文本");
			reader.Dispose();
			return null;
		}
		reader.Read();
		LanguageCache[id]=reader.GetString(0);
		reader.Dispose();
		return LanguageCache[id];
	}

}
