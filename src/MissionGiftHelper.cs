/*
 * Tracks six mission gift slots and a bitmask of which parts have been claimed, both filled from
 * the server. OnAskMissionGift replaces the slots and the mask. OnAskGetMissionGift checks the
 * mask locally before asking to claim one part.
 */
using UnityEngine;
using System;
using LitJson;

public class MissionGiftHelper : Singleton<MissionGiftHelper>
{
    public MissionGift[] m_prize = new MissionGift[6];
    public int m_mask = 0;	//二进制掩码，每一位代表对应的部件
    public MissionGiftHelper() { }

    public void Clear()
    {
        for (int i = 0; i < m_prize.Length; ++i)
        {
            if (m_prize[i] != null)
            {
                
                m_prize[i].cloth = 0;
                m_prize[i].lv = 0;
               
            }
        }
        m_mask = 0;
    }

	public void OnAskMissionGift(Action<JsonData> cb)
	{
		CSAskMissionGift data = new CSAskMissionGift();
		data.uid = Singleton<PlayerHelper>.InStance().mUID;		

        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            MissionGift prize=null;
            // Exactly six entries are read, one per slot.
            for (int i = 0; i < 6; i++)
            {
                prize = new MissionGift();
                prize.lv = (int)resp["prize"][i]["lv"];
                prize.cloth = (int)resp["prize"][i]["cloth"];
                m_prize[i] = prize;                
            }
            m_mask = (int)resp["mask"];

            if(cb!=null) cb(resp);
        });
	}

    public void OnAskGetMissionGift(int part, Action<JsonData> cb)
    {
        CSAskGetMissionGift data = new CSAskGetMissionGift();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.part = part;

        // Part n maps to bit n. For example, part 3 gives unit 8, and with m_mask 10 (binary 1010)
        // that bit is set, so the request is skipped.
        int unit = (int)Mathf.Pow(2, part);
        int bit = m_mask & unit;
        if (bit != 0)
        {
            //已经领取过了
            return;
        }

        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            // The server's mask replaces the local one rather than setting a single bit.
            m_mask = (int)resp["mask"];

            int _cloth = (int)resp["cloth"];
            Singleton<PlayerHelper>.InStance().AddClothToDepot(_cloth, 1);
            if (cb != null) cb(resp);
        });
    }
}
