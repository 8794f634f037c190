/*
 * Keeps the invest feature's count of uses and its five-tier price list. OnAskInvestContent
 * refreshes both from the server, and OnAskInvestExe checks the price for the current count
 * locally before asking the server to invest.
 */
using UnityEngine;
using CurCoreModular;
using LitJson;
public class InvestContentHelper : Singleton<InvestContentHelper>
{

	public int m_time = 0;
	/// <summary>
	/// Indexed by m_time, the number of investments made so far, to find the gem cost of the next
	/// one.
	/// </summary>
	public int[] m_prizes = new int[5];
	public void Clear()
	{
		m_time = 0;
		for (int i = 0; i < m_prizes.Length; ++i)
		{
			m_prizes[i] = 0;
		}
	}

	public void OnAskInvestContent(System.Action<JsonData> cb)
	{
		CSAskInvestContent cs = new CSAskInvestContent();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		Singleton<UnityHttpHelper>.InStance().Post(cs, 5000,
			(JsonData resp) => 
			{
				int nRes = (int)resp["result"];
				if (nRes == 2)
				{
					m_time = (int)resp["time"];
					for (int i = 0; i < 5; ++i)
					{
						m_prizes[i] = (int)resp["prizes"][i];
					}
				}
				if (cb != null)
				{
					cb(resp);
				}
			});
	}

	public void OnAskInvestExe(System.Action<JsonData> cb)
	{
		CSAskInvestExe cs = new CSAskInvestExe();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		// Cost check uses the tier for the current count; a count past the last tier is refused.
		if (m_time >= m_prizes.Length || Singleton<PlayerHelper>.InStance().GetGem() < m_prizes[m_time])
		{
			return;
		}
		Singleton<UnityHttpHelper>.InStance().Post(cs, 5000, 
			(JsonData resp) => 
			{
				if ((int)resp["result"] == 2)
				{
				m_time = (int)resp["times"];
				int nRanGems = (int)resp["gems"];
				Singleton<PlayerHelper>.InStance().SetGem(Singleton<PlayerHelper>.InStance().GetGem() + nRanGems);
				}
				if (cb != null)
				{
					cb(resp);
				}
			});
	}
}
