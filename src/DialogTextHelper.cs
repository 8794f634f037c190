/*
 * Loads every row of the talk table once at Start into a map keyed by id, resolving each line's
 * text through LanguageHelper, and answers lookups from that map.
 */
using UnityEngine;
using CurCoreModular;
using Mono.Data.Sqlite;
using System.Collections.Generic;
public class DialogText
{ 
	public int nTxtID;//小对话对应的文本id
	public int nSpeaker;//说话人id
	public int nSpeakerFeeling;//说话人表情
    public int nListener;//听者Id
    public int nListenerFeeling;//听者表情
	public string strText = string.Empty;//本句话
}

public class DialogTextHelper : Singleton<DialogTextHelper> 
{
	private Dictionary<int,DialogText> mDialogCollection;

	public DialogText FindDialogText(int id)
	{
		// Returns null for an unknown id; the map exists only between Start and Clear.
		if(mDialogCollection.ContainsKey(id))
		{
			return mDialogCollection[id];
		}
		return null;
	}

	public void Start()
	{
		mDialogCollection = new Dictionary<int, DialogText>();
		SqliteHelper dbHelper = Singleton<DBHelper>.InStance().GetTleDBHelper();
		SqliteDataReader reader = dbHelper.ReadTable("talk");
		int nContentID = 0;
		while(reader.Read())
		{
			DialogText diaText = new DialogText();
			diaText.nTxtID = reader.GetInt32(0);
			diaText.nSpeaker = reader.GetInt32(1);
			diaText.nSpeakerFeeling = reader.GetInt32(2);
			// Column 3 holds a language id rather than text, so LanguageHelper must already have
			// its column chosen when this runs.
			nContentID = reader.GetInt32(3);
			diaText.strText = Singleton<LanguageHelper>.InStance().FindLanguage(nContentID);
            diaText.nListener = reader.GetInt32(4);
            diaText.nListenerFeeling = reader.GetInt32(5);
			// Add throws if two rows share an id.
			mDialogCollection.Add(diaText.nTxtID, diaText);
		}
		reader.Dispose();
	}

	public void Clear()
	{
		mDialogCollection = null;
	}

}
