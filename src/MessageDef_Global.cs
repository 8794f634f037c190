/*
 * Message types for the market's daily mission and order mission exchanges. Requests set even op
 * codes from 4200 to 4206, and each reply takes the next odd code. Most requests carry only the
 * player uid.
 */
using System.Collections.Generic;
//////////////////////////////////////////////////////////////////////////
//市场
//////////////////////////////////////////////////////////////////////////
//请求市场每日管理
public class CSAskShopDailyMission : GameAssumpsit
{
	public CSAskShopDailyMission(){op = 4204;}
	public string uid = string.Empty;
	//市场每日管理请求市场信息
}

public class SCRetShopDailyMission : GameAssumpsit
{
	public SCRetShopDailyMission(){op = 4205;}
	public int result;
	//1.成功2.错误3.已经接取新任务
	//0：3个都完成
	//1：有完成任务
	//2：3个都未完成
	public int id;
	//当日任务id
	public int gem;
	//消耗宝石数
	public int prize;
	//总奖励
	public int[] item = new int[3]{0,0,0}; //3件任务物件
	public int[] num = new int[3]{0,0,0}; //3任务足量件数
	public int[] status = new int[3]{0,0,0}; //3任务状态0. 未做了1. 做了
}

public class CSAskShopDailyMissionPrize : GameAssumpsit
{
	public CSAskShopDailyMissionPrize(){op = 4206;}
	/// <summary>
	/// Only the uid is sent; the reply reports a result and a gem amount.
	/// </summary>
	public string uid = string.Empty;

}

public class SCRetShopDailyMissionPrize : GameAssumpsit
{
	public SCRetShopDailyMissionPrize(){op = 4207;}
	public int result;
	//1.成功2.失败
	public int gem;
}

//请求订单任务初始化
public class CSAskShopOrderMissionInit: GameAssumpsit
{
	public CSAskShopOrderMissionInit(){op = 4200;}
	public string uid = string.Empty;
	//请求市场订单信息
}

//响应市场订单信息
public class SCRetShopOrderMissionInit: GameAssumpsit
{
	public SCRetShopOrderMissionInit(){op = 4201;}
	public int result;
	//1.成功2.错误
	public List<int> orders = new List<int>();
	//显示的订单
}

//请求完成订单任务
public class CSAskFinishShopOrderMission : GameAssumpsit
{
	public CSAskFinishShopOrderMission(){op = 4202;}
	public string uid = string.Empty;
	//请求市场订单信息
	public int order;
	//订单ID(转化为客户端从0开始)
	public int cloth;
	//提交的衣服ID
}

//响应市场订单信息
public class SCRetFinishShopOrderMission : GameAssumpsit
{
	public SCRetFinishShopOrderMission(){op = 4203;}
	public int result;
	//1.成功2.条件不足3.操作异常4.已经完成
	public int order;
	//订单ID(转化为客户端从0开始)
	public int cloth;
	//提交的衣服ID
	public int flag;
	//衣服完成状态，0少于30，1少于50，2少于80，350以下，4 50-80，5 80-100
	public int gold;
	//获得金币
}
