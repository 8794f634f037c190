/*
 * Keeps the player's daily exchange state and sends it to the server. OnAskDailyExchangeDetail
 * fills the theme id, the today flag and the two cloth id lists from the server. OnAskExchange
 * then sends that theme id and, on success, applies the trade to the local depots and raises the
 * daily-exchange-complete event. Both pass the raw response to the caller's callback whatever the
 * result, and Clear restores the starting values.
 */
using UnityEngine;
using CurCoreModular;
using System.Collections.Generic;
using LitJson;
class DailyExchangeHelper : Singleton<DailyExchangeHelper> 
{
	/// <summary>
	/// 兑换ID
	/// </summary>
	public int mExchangeID = 0;
	/// <summary>
	/// 今日是否兑换 true表示可以兑换
	/// </summary>
	public bool mbExChangeToday = true;
	/// <summary>
	/// Cloth ids the player receives, one of each, when an exchange succeeds.
	/// </summary>
	public List<int> mExchangeTheme = new List<int>();
	/// <summary>
	/// Cloth ids the player gives up, one of each, when an exchange succeeds.
	/// </summary>
	public List<int> mExchangeNeed = new List<int>();

	public void Clear()
	{
		mExchangeID = 0;
		mbExChangeToday = true;
		mExchangeTheme.Clear();
		mExchangeNeed.Clear();
	}

	public void OnAskExchange(System.Action<JsonData> cb)
	{
		CSAskDailyExchange cs = new CSAskDailyExchange();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		// Zero until a detail request succeeds, so the detail call should come first.
		cs.theme = mExchangeID;
		Singleton<UnityHttpHelper>.InStance().Post(cs, 5000,
			(JsonData resp) => 
			{
				int nRes = (int)resp["result"];
				if (nRes == 2)
				{
					mbExChangeToday = false;
					int nGetStars = (int)resp["stars"];
					Singleton<PlayerHelper>.InStance().AddMaterialToDepot(76, nGetStars);
					// The depots are changed from the cached lists, not from the response, so the
					// lists must still match the theme that was sent.
					for (int i = 0; i < mExchangeTheme.Count; ++i)
					{
						Singleton<AttrireDepotHelper>.InStance().AddCloth(mExchangeTheme[i], 1);
					}
					for (int i = 0; i < mExchangeNeed.Count; ++i)
					{
						Singleton<AttrireDepotHelper>.InStance().AddCloth(mExchangeNeed[i], -1);
					}


					Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_DAILYEXCHANGE_COMPLETE,0,0);
				}
				else if(nRes== 33)
				{
					Debug.Log("兑换主题数据已过期");
				}

				if (cb != null)
				{
					cb(resp);
				}

			});
	}

	public void OnAskDailyExchangeDetail(System.Action<JsonData> cb)
	{
		CSAskDailyExchangeTheme cs = new CSAskDailyExchangeTheme();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(cs, 5000,
			(JsonData resp) => 
			{
				int nRes = (int)resp["result"];

				if (nRes == 2)
				{
					mExchangeTheme.Clear();
					mExchangeNeed.Clear();
					mExchangeID = (int)resp["id"];
					mbExChangeToday = (bool)resp["flag"];
					for (int i = 0; i < resp["theme"].Count; ++i)
					{
						mExchangeTheme.Add((int)resp["theme"][i]);
					}
					for (int i = 0; i < resp["param"].Count; ++i)
					{
						mExchangeNeed.Add((int)resp["param"][i]);
					}


				}
				if (cb != null)
				{
					cb(resp);
				}

			});

	}

}
