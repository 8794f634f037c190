/*
 * Plain data classes exchanged as message fields, plus game-wide constants and formulas. ItemDesc
 * packs an item id and a count into one int. Common holds limits, score-to-grade mappings and cost
 * formulas, along with helpers that join int lists into comma-terminated strings and split them
 * back. PacketSize and PublicDefine hold shared byte sizes and a random base.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

#region 各种结构
public class MaterialTle
{
	public int nID = 0;
	public int nLev= 0;
	public int nPrice  = 0;
	public int nOrigin = 0;
	public int nCanSell = 0;
	public string strName = string.Empty;
	public string nDesc = string.Empty;
}

/// <summary>
/// Item entry whose param packs a number id into the high bits and a count into the low 11 bits.
/// </summary>
public class ItemDesc
{
    public enum EType
    {
        CLOTHING_NORMAL = (int)EGameItemType.EITEM_TYPE_ATTIRE,
    }

    public int type = 0;
    public int param = 0;

    public void FillParam(int nNumID, int nCount)
    {
        // The id must be below 2^21 (2 097 152) and the count below 2^11 (2048), so the two fit
        // together as 21 + 11 bits; larger values throw.
        if (nNumID >= (1 << 21) || nCount >= (1 << 11))
            throw new Exception("参数填充超出预设上限值");

        // Worked example: FillParam(5, 3) sets param to 5, shifts it left to 10240, then ORs in 3
        // to give 10243.
        param = 0;
        param |= nNumID;
        param <<= 11;
        param |= nCount;
    }

    public int GetHLex()
    {
        // Reverses the packing: 10243 >> 11 gives 5.
        return param >> 11;
    }

    public int GetLLex()
    {
        // 0x7FF masks the low 11 bits: 10243 & 0x7FF gives 3.
        return param & 0x7FF;
    }
}

//------------------------------------------------------------------jsn
public class ShopSaleRecord
{
	public int	iid = 0;
	public int	price = 0;
	public DateTime	time = DateTime.MaxValue;
	public string	uid = string.Empty;
	public string	name = string.Empty;
}
//------------------------------------------------------------------jsn
public class ChallengeRecord
{
	public int result = 0;
	public DateTime time = DateTime.MaxValue;

	public string challenger = string.Empty;
	public string challengername = string.Empty;
}

public class LadiesMissionScore
{
	public int score = 0;
	public string uid = string.Empty;
	public string name = string.Empty;
}

public class LadiesCompetitionScore
{
	public int score = 0;
	public string uid = string.Empty;
	public string name = string.Empty;
}

public class LadiesBeautyContestScore
{
	public int score = 0;
	public string uid = string.Empty;
	public string name = string.Empty;
	public string avt = string.Empty;
}

public class LadiesFlashingScore
{
	public int  score = 0;
	public string uid = string.Empty;
	public string name = string.Empty;
	public string avt = string.Empty;
}

public class LadiesTidings
{
    public int indx = 0;
	public int  type = 7;
    public string param = string.Empty;
    public string time = string.Empty;
}

public class DailyAttendPrize
{
    public int days = 0;
    public int type = 0;
    public int num = 0;
}

public class LaidesPrize
{
	public int flag = 0;
	public int origin = 0;
	public string desc = string.Empty;
	public string time = string.Empty;
	public List<ItemDesc> item = new List<ItemDesc>();
}

public class LadiesHeartArenaRankingScore
{
	public int score = 0;
	public string name= string.Empty;
}

public class LadiesHeartArenaPrize
{
	public int gems = 0;
	public int cloth = 0;
}

public class LadiesAnnouncement
{
	public string title = string.Empty;
	public string ctx = string.Empty;
}

public class LadiesMonthlyAttendCtx
{
	public int days = 0;
	public int ptype = 0;
	public int param = 0;
	public int param1 = 0;
	public int recost = 0;
}

public class DwarfTreasureCtx
{
	public int id = 0;
	public int cloth = 0;
	public int cost = 0;
}

public class LadiesActivitiesStatus
{
	public int type = 0;
	public int time = 0;
}
	
public class LadiesAchieveStatus
{
	public int id = 0;
	public int prize = 0;
}
public class LadiesAchieveSuitStatus
{
	public int id = 0;
	public int prize = 0;
}

public class LadiesAsset
{
	public int id = 0;
	public int num = 0;
}

public class LadiesClothSale
{
	public int cloth = 0;
	public int num = 0;
	public int prize = 0;
}

public class SuitHornor
{
	public int id = 0;
	public int label = 0;
	public int type = 0;
	public int p1 = 0;
	public int p2 = 0;
	public string name =string.Empty;
	public List<int> ctx = new List<int>();
}

public class EnlivePrize
{
	public int id = 0;
	public int point= 0;
	public List<ItemDesc> prizes = new List<ItemDesc>();
}

public class EnliveOptions
{
	public int indx = 0;
	public int num = 0;
	public int enli = 0;
}
#endregion

public class Common
{
	public const int nDefaultNetTimeOutTime = 5 * 1000;	
	
	//----------------------------- general prop

	public const int nMaterialStarID = 76;//星星类型物品的ID
	public const int nPowerRecoverTime = 180;
	public const int nClothMaxNum = 5;
	public const int nMaterialMaxNum = 50;
	
	//----------------------------- 任务然嫩量统分
	public const int nMissionRankingMax = 50;
	public const int nMissionSEvaLottoSlots = 5;
	public const int nBeautyContestRankinglimit = 50;	

	///----------------------------- 高级评价
	public const int nBeautyContestMaxFreeEva = 10;
	public const int nBeautyContestPrizeEva = 20;
	public const int nBeautyContestFreeRecoverTm = 180;

	//---------------------------- Maker
	public const int nMakerClothRecipMaxStuff = 6;
	public const int nMakerChangeLuckyBase = 5;

	//------------------------------
	public const int nMaterilOverlapLimit = 200;

	//------------------------------  挑战
	public const int nChallengeTimePerDay = 6;
	public const int nChallengeHistoryMax = 10;

	//主题赛
	public const int nCompetitionRankingNum = 30;
	public const int nCompetitionSessionNum = 10;
	public const int nCompetitionPrizeNum = 10;
	
	//打歌赛
	public const int nFlashingRankingNum = 30;
	
	//---------------------------  邮箱
	public const int nLaidesTidingsMaxNum = 20;
	public const int nLadiesPrizeMaxNum = 20;
	public const int nLadiesPrizeInPrizeMaxNum = 4;
	
	//---------------------------  签到
	public const int nDailyAttendMaxDays = 7;
	
	//---------------------------  兑换
	public const int nDailyExchangeThemeParamMax = 6;
	public const int nDailyExchangeSuiteMaxNum = 8;

    //挑战赛
    public const int nDailyChallengeMaxFreePoint = 6;

	//---------------------------------------------- 商铺 

	//柜台配置
	public const int nShopDefaultCounter = 3;
	public const int nShopDefaultCounterCapacity = 20;
	public const int nShopDefaultFloorID = 1;
	public const int nShopDefaultCarpetID = 1;
	public const int nShopDailyMissionMaxSaleNm = 3;
	public const int nShopOrderLimitPerDay = 6;
	public const int nShopOfflineSaleCostTime = 60;//一个小时
	public const int nShopMaxSlotNum = 6;
	public const int nShopOnlineSaleMaxRecord = 10;

	///对战
	public const int nHeartArenaJoinStarTicket = 1;
	public const int nHeartArenaRePrizeCostGem = 10;

	//挖宝
	public const int nDwarfTreasureChipID = 78;
	public const int nDwarfTreasureChipDrop = 30;

	//时间计算、复活时间、下注时间
	public const int nInvestMaxTimes = 5;//最多投注数量

	//新手任务级别领取奖励道具最多数量
	public const int nMissionLvGiftMaxPrize = 6; 

    //-------------------

    public static int CalPayoddsMoney(int times)
    {
        // Zero plays cost nothing; otherwise the amount starts at 280 and doubles each time, so 1
        // gives 280, 2 gives 560 and 3 gives 1120. Math.Pow returns a double, which is truncated
        // by the int cast.
        if (times == 0)
            return 0;       
        
        return (int)(280 * Math.Pow(2, times - 1));
    }

	//Advance function
	public static string SeralizeToDotString(int[] buff)
	{
		// Each value is followed by a comma, the last one included, so {1,2,3} becomes "1,2,3,".
		// An empty array gives an empty string.
		string str = string.Empty;
		for(int i=0; i<buff.Length; i++)
		{
			str += buff[i]; 
			str += ",";
		}
		
		return str;
	}
	
	public static string SeralizeToDotString(List<int> buff)
	{
		// Uses the same comma-terminated format as the array overload.
		string str = string.Empty;
		for(int i=0; i<buff.Count; i++)
		{
			str += buff[i];
			str += ",";
		}
		
		return str;
	}
	
	public static void UnserializeDotString(string from, ref int[] dst)
	{
		// RemoveEmptyEntries drops the empty piece after the trailing comma, so "1,2,3," reads
		// back as three values. dst is written by index and must already have at least that many
		// slots. Convert.ToInt32 throws on a piece that is not a number.
		string[] ary = from.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
		for(int i=0; i<ary.Length; i++)
			dst[i] = Convert.ToInt32(ary[i]);
	}
	
	public static void UnserializeDotString(string from, ref List<int> dst)
	{
		// Parsed values are appended, so items already in dst stay ahead of them.
		string[] ary = from.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
		for(int i=0; i<ary.Length; i++)
			dst.Add(Convert.ToInt32(ary[i]));
	}

    public static EMissionEvaLV MissionEvaLvByScore(int score)
    {
        EMissionEvaLV lev = EMissionEvaLV.EMISSIONEVA_LV_NONE;

        // Bands: 0–4699 gives F, 4700–10899 C, 10900–15599 B and 15600–20299 A; 20300 and above
        // gives S.
        if (score >= 0 && score < 4700)
        {               
            lev = EMissionEvaLV.EMISSIONEVA_LV_F; 
        } 
        else if (score >= 4700 && score < 10900)
        {
            lev = EMissionEvaLV.EMISSIONEVA_LV_C;
        }
        else if (score >= 10900 && score < 15600)
        {
            lev = EMissionEvaLV.EMISSIONEVA_LV_B;
        }
        else if (score >= 15600 && score < 20300)
        {
            lev = EMissionEvaLV.EMISSIONEVA_LV_A;
        }
        else
        {
            lev = EMissionEvaLV.EMISSIONEVA_LV_S;
        }

        return lev;
    }

	public static EMissionLottoLev CalcMissionLottoLev(int score)
	{
		// Bands: below 20300 gives AUTOMAX, 20300–30000 ONE, 30001–40000 TWO, and above 40000 THR.
		if(score < 20300)//包括F、C、B级
			return EMissionLottoLev.EMISSION_LOTTOLEV_AUTOMAX;
		else if(score >= 20300 && score <= 30000)//A级
            return EMissionLottoLev.EMISSION_LOTTOLEV_ONE;
		else if(score >= 30001 && score <= 40000)
            return EMissionLottoLev.EMISSION_LOTTOLEV_TWO;
		else
            return EMissionLottoLev.EMISSION_LOTTOLEV_THR;
	}
    
    public static int CalcHeartAgainGems(int wins)
    {
        // Quadratic in wins: 0 gives 40, 1 gives 20, 2 and 3 give the minimum of 10, 4 gives 20
        // and 5 gives 40.
        return 5*(wins-2)*(wins-3)+10;
    }
}

public class PacketSize
{
	/// <summary>
	/// Sizes in bytes at 1024 per K, so nSize_10K is 10240.
	/// </summary>
	public const int nSize_1K = 1 * 1024;
	public const int nSize_10K = 10 * 1024;
	public const int nSize_20K = 20 * 1024;
	public const int nSize_40K = 40 * 1024;
	public const int nSize_50K = 50 * 1024;
}

public class PublicDefine
{
    public const int nRandomBase = 10000;
}
