/*
 * Request and reply message types for the room feature. Each constructor stamps its op code: each
 * request uses an even code and its reply the next odd one, from 4102/4103 to 4106/4107.
 */
using System.Collections.Generic;
//////////////////////////////////////////////////////////////////////////
//时装屋
//////////////////////////////////////////////////////////////////////////
//请求房间执行情况
public class CSAskMagicRoomExeMI: GameAssumpsit
{
	public CSAskMagicRoomExeMI(){op = 4102;}
	public string uid = string.Empty;
	//玩家ID
}

//服务器应答房间执行情况
public class SCRetMagicRoomExeMI: GameAssumpsit
{
	public SCRetMagicRoomExeMI(){op = 4103;}
	public int result;
	//1.成功2.错误3.房间准备数据中
	public int time;
	//距离开启房间时间，0或负数为已开启
	public int cost;
	//当前房间预计买下需花费宝石数
	public ItemDesc item = new ItemDesc();
	//房间产生（刚买到的厨具）
}

//请求折取卷轴功能
public class CSAskMagicRoomExeMeng: GameAssumpsit
{
	public CSAskMagicRoomExeMeng(){op = 4104;}
	public string uid = string.Empty;
	//玩家ID
	public int hits;
	//非强制性自动完成时的离开时间，单位秒，服务器会默认0作为离开时间，即视为离开状态。
}

//服务器应答折取卷轴情况
public class SCRetMagicRoomExeMeng: GameAssumpsit
{
	public SCRetMagicRoomExeMeng(){op = 4105;}
	public int result;
	//1.成功2.错误3.未开始
	public int cost;
	//花费的金币
	public List<ItemDesc> prizes = new List<ItemDesc>();
	//获得的奖励
}

//时装屋请求幻影工坊
public class CSAskMagicRoomExeHuan: GameAssumpsit
{
	public CSAskMagicRoomExeHuan(){op = 4106;}
	public string uid = string.Empty;
	//玩家ID
}

//服务器应答房间执行情况
public class SCRetMagicRoomExeHuan: GameAssumpsit
{
	public SCRetMagicRoomExeHuan(){op = 4107;}
	public int result;
	//1.成功2.错误3.房间没准备好
	public int time;
	//距离开启房间时间，0或负数为已开启
	public int gen;
	//0表示可以操作，1表示进行中，2表示已经拿走
	public ItemDesc prize = new ItemDesc();
	//获得的奖励
}
