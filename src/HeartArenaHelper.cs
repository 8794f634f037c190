/*
 * Drives one heart-arena run against the server. Joining sets up the token and prize lists;
 * matches are then searched, scored and resolved; a lost run may be revived; and the prize is
 * claimed at the end. The token from joining and the match id from searching are kept in fields
 * and sent with later requests, so the calls must follow that order. Wins and the dead flag build
 * up over matches and are reset by Clear, which joining and a successful prize claim both call.
 * Every request passes the raw response to its callback whatever the result.
 */
using UnityEngine;
using CurCoreModular;
using LitJson;
using System.Collections.Generic;
class HeartArenaHelper : Singleton<HeartArenaHelper>
{
	/// <summary>
	/// 风云之巅页面的令牌
	/// </summary>
	public string mArenaToken = string.Empty;
	/// <summary>
	/// 当前对战ID
	/// </summary>
	public string mMatchID = string.Empty;

	/// <summary>
	/// 连胜次数
	/// </summary>
	public int mWins = 0;
	/// <summary>
	/// 是否死亡
	/// </summary>
	public bool mDead = false;

	/// <summary>
	/// Gem and cloth prize lists offered for the run, filled on join and replaced on each
	/// successful prize update.
	/// </summary>
	public List<int> mPrizeGem = new List<int>();

	public List<int> mPrizeCloth = new List<int>();

	/// <summary>
	/// Passed to the HTTP calls in the place where other requests pass 5000: the longer value for
	/// score commits, the shorter one for search and result requests.
	/// </summary>
	private int m_nDelay_60 = 60 * 1000;
	private int m_nDelay_2 = 2 * 1000;

	public void Clear()
	{
		mArenaToken = string.Empty;
		mMatchID = string.Empty;

		mPrizeCloth.Clear();
		mPrizeGem.Clear();


		mWins = 0;
		mDead = false;
	}

	public void OnAskJoinHeartArena(System.Action<JsonData> cb)
	{
		CSAskJoinHeartMatch cs = new CSAskJoinHeartMatch();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		// Cleared before posting, so the previous run's state is gone even if the join fails.
		Clear();
		Singleton<UnityHttpHelper>.InStance().Post(cs, 5000, 
			(JsonData resp) => 
			{
				int nRes = (int)resp["result"];
				if (nRes == 2)
				{
					int nCost = (int)resp["cost"];
					// The token arrives as a number and is kept in its string form for later
					// requests.
					mArenaToken = ((int)resp["token"]).ToString();
					int nHonor = (int)resp["honor"];
					int nPrized = 0;
					for (int i = 0; i < resp["gems"].Count; ++i)
					{
						nPrized = (int)resp["gems"][i];
						mPrizeGem.Add(nPrized);
					}
					for (int i = 0; i < resp["cloth"].Count; ++i)
					{
						nPrized = (int)resp["cloth"][i];
						mPrizeCloth.Add(nPrized);
					}
					 

					// Raised only on a successful join; EnlivenMonitor may count it for activity.
					Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_HEARTARENA_JOIN,0,0);

				}

				if (cb != null)
				{
					cb(resp);
				}
			});

	}

	public void OnAskUpdateHeartPrize(System.Action<JsonData> cb)
	{
		CSAskHeartArenaNewPrize cs = new CSAskHeartArenaNewPrize();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		cs.token = mArenaToken;
        Singleton<UnityHttpHelper>.InStance().Post(cs, 5000, 
			(JsonData resp) => 
			{
				int nRes = (int)resp["result"];
				if (nRes == 2)
				{
					int nRestGems = (int)resp["rgems"];
					// The gem total is replaced with the server's remaining count rather than
					// adjusted.
					Singleton<PlayerHelper>.InStance().SetGem(nRestGems);
					mPrizeGem.Clear();
					mPrizeCloth.Clear();
					int nPrize = 0;
					for (int i = 0; i < resp["gems"].Count; ++i)
					{
						nPrize = (int)resp["gems"][i];
						mPrizeGem.Add(nPrize);
					}
					for (int i = 0; i < resp["cloth"].Count; ++i)
					{
						nPrize = (int)resp["cloth"][i];
						mPrizeCloth.Add(nPrize);
					}
				}
				if (cb != null)
				{
					cb(resp);
				}

			});

	}

	public void OnAskSearchHeartMatch(int nTime, System.Action<JsonData> cb)
	{
		CSAskSearchHeartMatch cs = new CSAskSearchHeartMatch();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		cs.token = mArenaToken;
		cs.time = nTime;
		Singleton<UnityHttpHelper>.InStance().PostLit(cs,  m_nDelay_2, 
			(JsonData resp) =>
		    {
				int nRes = (int)resp["result"];
				if (nRes == 2)
				{
					mMatchID = (string)resp["match"];
				}
				if (cb != null)
				{
					cb(resp);
				}
		});
	}

	public void OnAskCommitMatchScore(string avts, System.Action<JsonData> cb)
	{
		CSAskCommitHeartMatchScore cs = new CSAskCommitHeartMatchScore();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		cs.token = mArenaToken;
		cs.match = mMatchID;
		cs.avt = avts;
		Singleton<UnityHttpHelper>.InStance().Post(cs, m_nDelay_60,
			(JsonData resp) =>
			{
				int nRes = (int)resp["result"];
				{
					if (nRes == 2)
					{

					}
				}
				if (cb != null)
				{
					cb(resp);
				}
			});
	}

	public void OnAskMatchResult(System.Action<JsonData> cb)
	{
		CSAskHeartArenaMatchResult cs = new CSAskHeartArenaMatchResult();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		cs.match = mMatchID;
        Singleton<UnityHttpHelper>.InStance().PostLit(cs, m_nDelay_2,
			(JsonData resp) => 
			{
				int nRes = (int)resp["result"];
				if (nRes == 2)
				{
					int nSucc = (int)resp["succ"];
					// A succ of zero ends the run by setting mDead; any other value adds a win and
					// adds the response's money to the player.
					if (nSucc == 0)
					{
						mDead = true;
					}
					else
					{
						mWins++;
						int nDepostSecGem = (int)resp["money"];
						Singleton<PlayerHelper>.InStance().SetMoney(Singleton<PlayerHelper>.InStance().GetMoney() + nDepostSecGem);
					}

					// The match id is cleared after a result, so the next search must supply a new
					// one.
					mMatchID = string.Empty;
				}
				// Raised for every response, including failures.
				Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_HEARTARENA_COMPLETE, 0, 0);
				if (cb != null)
				{
					cb(resp);
				}
			});
	}

	public void OnAskHeartArenaPrize(System.Action<JsonData> cb)
	{
		CSAskGetHeartArenaPrize cs = new CSAskGetHeartArenaPrize();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		cs.token = mArenaToken;
		Singleton<UnityHttpHelper>.InStance().Post(cs, 5000, 
			(JsonData resp) => 
			{
				int nRes = (int)resp["result"];
				if (nRes == 2)
				{
					int nPrizeGems = (int)resp["gems"];
					int nPrizeClothRes = (int)resp["cloth"];
					if (nPrizeGems != 0)
					{
						Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem() + nPrizeGems);
					}
					if (nPrizeClothRes != 0)
					{
						Singleton<PlayerHelper>.InStance().AddClothToDepot(nPrizeClothRes, 1);
					}

					// Fired with the win count before Clear resets it.
					Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_HEARTARENA_GETPRIZE,mWins,0);

					Clear();
				}

				if (cb != null)
				{
					cb(resp);
				}
			});
	}

	public void OnAskHeartArenaAgain(System.Action<JsonData> cb)
	{
		// The revive price depends on the current win streak. A local shortfall returns without
		// posting and without calling the callback.
		int nGemAgain = Common.CalcHeartAgainGems(mWins);
		if (Singleton<PlayerHelper>.InStance().GetGem() < nGemAgain)
		{
			Debug.LogError("复活宝石不足");
			return;
		}
		CSAskHeartArenaAgain cs = new CSAskHeartArenaAgain();
		cs.token = mArenaToken;
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		Singleton<UnityHttpHelper>.InStance().Post(cs, 5000,
			(JsonData resp) => 
			{
				int nRes = (int)resp["result"];
				if (nRes == 2)
				{
					int nGemSepnd = (int)resp["gem"];
					Singleton<PlayerHelper>.InStance().SetGem(nGemSepnd);
				}
				if(cb != null)
				{
					cb(resp);
				}
			});
	}
}
