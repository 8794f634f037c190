/*
 * Request and reply message types for the museum street, cloth making, on-site supervision draws,
 * beauty salon, power recovery, check-in, mission archive, activity points, purchases, sharing,
 * redeem codes and payment. Every CS class sets an even op code and every SC class an odd one,
 * mostly the request's code plus one. Lists and arrays are created non-null.
 */
using System.Collections.Generic;
//////////////////////////////////////////////////////////////////////////
//博物馆信息模块
//////////////////////////////////////////////////////////////////////////

//博物馆请求街区信息
public class CSAskBStreetInfo : GameAssumpsit
{
	public CSAskBStreetInfo(){op = 4300;}
	public string uid = string.Empty;
	//博物馆街区请求
}

public class SCRetBStreetInfo : GameAssumpsit
{
	public SCRetBStreetInfo(){op = 4301;}
	public int result;
	//1.成功2.失败
	public List<int> street = new List<int>();
	//展示
}

public class SCRetBStreetShopping : GameAssumpsit
{
	public SCRetBStreetShopping(){op = 4303;}
	public int result;
	//1.成功2.失败3已经完成
	public int power;
	//0:表示全部完成，1：表示今天完成，2：表示1有问题
	public List<ItemDesc> prize = new List<ItemDesc>();
	//奖励
}
//制作服饰
public class CSAskMakeCloth : GameAssumpsit
{
	public CSAskMakeCloth(){op = 4400;}
	public string uid = string.Empty;
	//玩家ID
	public int recipe;
	//配方
	public int lucky;
	//幸运表
}

public class SCRetMakeCloth : GameAssumpsit
{
	public SCRetMakeCloth(){op = 4401;}
	public int result;
	//1.成功2.失败
	public bool flag;
	//是否成功
	public int cloth;
	//成功的服饰ID或者幸运道具ID
	public int gold;
	//获得金币
}
//////////////////////////////////////////////////////////////////////////
//现场监工
//////////////////////////////////////////////////////////////////////////
//请求现场监工
public class CSAskMissionSEvaLotto : GameAssumpsit
{
	public CSAskMissionSEvaLotto(){op = 4500;}
	public string uid = string.Empty;
	//玩家ID
	public int times;
	//幸运积分
	public ItemDesc prize = new ItemDesc();
}

//服务器应答现场监工
public class SCRetMissionSEvaLotto : GameAssumpsit
{
	/// <summary>
	/// Replies to op 4500 with a gem count alongside one prize item.
	/// </summary>
	public SCRetMissionSEvaLotto(){op = 4501;}
	public int result;
	//1.成功2.失败
	public int gems;
	public ItemDesc prize = new ItemDesc();
}

//现场监工
public class CSAskMissionSEvaLottoBatch : GameAssumpsit
{
        public CSAskMissionSEvaLottoBatch(){op = 4502;}

		/// <summary>
		/// The batch request carries no uid, only these two lists of ints.
		/// </summary>
		public List<int> types = new List<int>();
		public List<int> paramlist = new List<int>();
}

//服务器应答现场监工
public class SCRetMissionSEvaLottoBatch : GameAssumpsit
{
        public SCRetMissionSEvaLottoBatch(){op = 4503;}
        public int result;
        //1.成功2.失败
        public int gold;
		//n用去的金币
		public List<ItemDesc> prizes = new List<ItemDesc>();
        //n物品
}
//////////////////////////////////////////////////////////////////////////
//美容院
//////////////////////////////////////////////////////////////////////////
//请求换眼睛
public class CSAskBeautySalonChangeAvt : GameAssumpsit
{
	public CSAskBeautySalonChangeAvt(){op = 4600;}
	/// <summary>
	/// eye, mouth and adorn are sent as resource IDs, and the reply carries the same three fields.
	/// </summary>
	public string uid = string.Empty;
	//玩家ID
	public int eye;
	//眼睛资源ID
	public int mouth;
	//嘴巴资源ID
	public int adorn;
	//带了的饰品ID
}

//服务器应答换眼睛
public class SCRetBeautySalonChangeAvt : GameAssumpsit
{
	public SCRetBeautySalonChangeAvt(){op = 4601;}
	public int result;
	//1.成功2.失败
	public int eye;
	//眼睛资源ID
	public int mouth;
	//嘴巴资源ID
	public int adorn;
	//饰品
}

//请求恢复体力
public class CSAskCommitPowerRecover : GameAssumpsit
{
	public CSAskCommitPowerRecover(){op = 4700;}
	public string uid = string.Empty;
	//玩家ID
	public int power;
	//当前体力值
}

//服务器应答恢复体力
public class SCRetCommitPowerRecover : GameAssumpsit
{
	public SCRetCommitPowerRecover(){op = 4701;}
	public int result;
	//1.成功2.失败3.没有可恢复的4.体力已满
	public int power;
	//恢复体力数量
}

//请求进取好青年任务
public class CSAskInvestContent : GameAssumpsit
{
	public CSAskInvestContent(){op = 4800;}
	public string uid = string.Empty;
}

//服务器应答进取好青年任务
public class SCRetInvestContent : GameAssumpsit
{
	public SCRetInvestContent(){op = 4801;}
	public int result;
	//1.成功2.错误
	public int time;
	//距离开始任务日剩余秒数
	public int[] prizes = new int[5]{0,0,0,0,0}; //5天所得的宝石数据
}

//请求进取好青年任务打卡
public class CSAskInvestExe : GameAssumpsit
{
	public CSAskInvestExe(){op = 4802;}
	public string uid = string.Empty;
	//玩家ID
}

//服务器应答进取好青年任务打卡
public class SCRetInvestExe : GameAssumpsit
{
	public SCRetInvestExe(){op = 4803;}
	/// <summary>
	/// Starts at 2, which the comment below lists as an error, so a reply whose result is never
	/// filled reads as failed.
	/// </summary>
	public int result = 2;
	//1.成功2.错误
	public int times;
	//连续次数
	public int gems;
	//获得的宝石数
}

//小米的任务档案协议
//请求任务档案
public class CSAskMissionGift : GameAssumpsit
{
	public CSAskMissionGift(){op = 4900;}
	public string uid = string.Empty;
}

//服务器应答任务档案
public class SCRetMissionGift : GameAssumpsit
{
	public SCRetMissionGift(){op = 4901;}
	public int result;
	//1.成功2.错误
	public int mask;
	//当前领取的情况
	public MissionGift[] prize = new MissionGift[6];
	//可以领取的宝石数据
}

//请求领取任务档案
public class CSAskGetMissionGift : GameAssumpsit
{
	public CSAskGetMissionGift(){op = 4902;}
	public string uid = string.Empty;
	//玩家ID
	public int part;
	//时期
}

//服务器应答任务档案
public class SCRetGetMissionGift : GameAssumpsit
{
	public SCRetGetMissionGift(){op = 4903;}
	public int result;
	//1.成功2.错误
	public int mask;
	//当前领取的情况
	public int cloth;
	//赠送的服饰
}


//请求领取累计任务活跃度内容
public class CSAskEnlivenContent : GameAssumpsit
{
	public CSAskEnlivenContent(){op = 5000;}
	public string uid = string.Empty;
}

//服务器应答任务活跃度活跃度内容
public class SCRetEnlivenContent : GameAssumpsit
{
	public SCRetEnlivenContent(){op = 5001;}
	public int result;
	//1.成功2.错误
	public int val;
	//当前活跃度
	public int prize;
	//领取情况
	public int[] status = new int[12]; //领取成就的情况
}

//请求领取活跃度奖励
public class CSAskEnlivenPrize : GameAssumpsit
{
	public CSAskEnlivenPrize(){op = 5004;}
	public string uid = string.Empty;
	/// <summary>
	/// Which prize is being claimed; the reply has a field of the same name.
	/// </summary>
	public int prize;
}
//服务器应答活跃度奖励
public class SCRetEnlivenPrize : GameAssumpsit
{
	public SCRetEnlivenPrize(){op = 5005;}
	public int result;
	//1.成功2.错误3~N错误(3-2为请求装载序列的三种错误)
	public int prize;
	/// <summary>
	/// The list of granted prizes, created empty.
	/// </summary>
	public List<ItemDesc> prizes = new List<ItemDesc>();
}
//////////////////////////////////////////////////////////////////////////
//充值
//////////////////////////////////////////////////////////////////////////
//请求体力购买
public class CSAskPurchaseForPower: GameAssumpsit
{
	public CSAskPurchaseForPower(){op = 5100;}
	public string uid = string.Empty;
	//玩家ID
	public int power;
	//当前体力值
}

//服务端应答体力购买
public class SCRetPurchaseForPower: GameAssumpsit
{
	public SCRetPurchaseForPower(){op = 5101;}
	public int result;
	//1.成功2.失败3.体力未满4.没有足够宝石
	public int gems;
	//剩余宝石
	public int power;
	//最大体力
}

//请求宝石购买
public class CSAskPurchaseForGem: GameAssumpsit
{
	public CSAskPurchaseForGem(){op = 5102;}
	public string uid = string.Empty;
	//玩家ID
	public int gems;
	//宝石数量
}

//服务端应答宝石购买
public class SCRetPurchaseForGem: GameAssumpsit
{
	public SCRetPurchaseForGem(){op = 5103;}
	public int gems;
	/// <summary>
	/// Defaults to 2 rather than 0; most replies here leave result at 0.
	/// </summary>
	public int result = 2;
}

//请求金币购买
public class CSAskPurchaseForGold: GameAssumpsit
{
	public CSAskPurchaseForGold(){op = 5104;}
	public string uid = string.Empty;
	//玩家ID
	public int gold;
	//金币数量
}

//服务端应答金币购买
public class SCRetPurchaseForGold: GameAssumpsit
{
	public SCRetPurchaseForGold(){op = 5105;}
	public int result;
	//1.成功2.失败3.已达上限
	public int gems;
	//宝石余下
	public int gold;
	//金币余下
}
//////////////////////////////////////////////////////////////////////////
//分享送宝石
//////////////////////////////////////////////////////////////////////////
//请求分享
public class CSAskPlatformShare : GameAssumpsit
{
	public CSAskPlatformShare(){op = 5200;}
	public string uid = string.Empty;
}

//服务器应答请求分享
public class SCAskPlatfromShare : GameAssumpsit
{
	/// <summary>
	/// The reply to op 5200, using op 5201; times and gem report the share count and the gem
	/// reward.
	/// </summary>
	public SCAskPlatfromShare(){op = 5201;}
	public int result;
	//1.成功2.失败3.已领取
	public int times;
	//当前次数
	public int gem;
	//宝石数
}

//请求使用兑换码
public class CSAskUseDCode : GameAssumpsit
{
	public CSAskUseDCode(){op = 5202;}
	/// <summary>
	/// Carries just the code and no uid; ExchangeCodeWindow fills it from its entry label.
	/// </summary>
	public string code = string.Empty;
}

//服务器应答请求使用兑换码
public class SCRetUseDCode : GameAssumpsit
{
	public SCRetUseDCode(){op = 5203;}
	/// <summary>
	/// ExchangeCodeWindow reads a prizes array from the reply, each entry with type and param, and
	/// adds each one to the player.
	/// </summary>
	public List<ItemDesc> prizes = new List<ItemDesc>();
}

//应答充值
public class SCRetPayRMB : GameAssumpsit
{
	/// <summary>
	/// Uses op 8889, outside the 4300 to 5203 range of the other messages here.
	/// </summary>
	public SCRetPayRMB(){op = 8889;}
	public int gem;
	//宝石数
	public List<ItemDesc> prizes = new List<ItemDesc>();
}
