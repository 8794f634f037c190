using UnityEngine;

/// <summary>
/// Only ENotice_None sets a value, so every other member's number is its position. Inserting,
/// removing or reordering a member renumbers all members after it. New codes belong at the end.
/// </summary>
internal enum Notice
{
	/// <summary>
	/// Zero is also the default of an unassigned Notice field. ENotice_Failed is 1 and ENotice_OK
	/// is 2, so success is not the zero value.
	/// </summary>
	ENotice_None = 0,
	ENotice_Failed,
	ENotice_OK,
	ENotice_Invalid_Param,
	ENotice_Interal_error,
	ENotice_Login_Invalid_Version,
	ENotice_MustFixResources,
	ENotice_Login_MustCreateLady,
	ENotice_NickName_InvalidFormat,		//昵称不符合系统需求
	ENotice_NickName_InvalidLen,		//昵称长度不满足系统需求
	ENotice_NickName_Exist,				//昵称已经被其它人使用
	ENotice_Invalid_UID,				//非法的UID
	ENotice_Activities_NotAtTime,		//不在活动开启时间内
	ENotice_OnlineGoods_None,			//不存在指定的商品类型
	ENotice_OnlineGoods_InvalidGoods,	//该商品已经下架
	ENotice_OnlineGoods_InvalidIndx,	//购买的指定索引错误
	ENotice_OnlineGoods_RandomShopFaild,//随机商铺运气不好购买失败
	ENotice_Mission_InvalidID,			//不存在的任务
	ENotice_BeautyContest_NoLadies,		//不存在的美人
	ENotice_BeautyContest_HasJoined,	//美人已经有报名其它的赛事
	ENotice_BeautyContest_RaterLater,	//报名时间已经停止了，无法报名
	ENotice_BeautyContest_NotEnoughRaterPt,//自己的评分不能低于参赛者
	ENotice_BeautyContest_InvaildEvaLv,	//提交的评论等级错误
	ENotice_Competition_CommitAgain,	//之前已经上交3份作业过
	ENotice_PrizeCenter_CantFindPrize,	//礼物兑换错误无此卡
	ENotice_PrizeCenter_NoNewPrize,		//礼物兑换失败
	ENotice_InviteCode_UseTooMuch,		//邀请码使用次数已经使用了
	ENotice_InviteCode_Invalid,			//该邀请码无效
	ENotice_InviteCode_MustOther,		//自己不能使用自己生成的邀请码
	ENotice_InviteCode_UseTooMore,		//系统保存使用过的邀请码的历史记录，所以不可以超过最大限制
	ENotice_InviteCode_RepeatUse,		//不能重复使用邀请码
	ENotice_BeautyRater_NotEnoughEva,	//不能给予自己或是其它对手点评分
	ENotice_DailyAttend_HasSignToday,	//不可重复签到
	ENotice_DailyExchange_InvalidTheme,	//错误的商品主题
	ENotice_DailyExchange_HashChanged,	//每日商店的HASH变了，数据不正确
	ENotice_TidingCenter_InvalidParam,	//非法的公告参数
	ENotice_PrizeCenter_NoPrize,			//没有该奖品
	ENotice_PrizeCenter_InvalidParam,		//非法的礼物参数
	ENotice_Challenge_NoFreePt,				//没有可战胜的玩家了
	ENotice_Store_InvalidIID,				//非法的道具ID
	ENotice_Heart_InvalidOpt,				//非法的操作
	ENotice_Heart_AreaBusy,					//区域繁忙
	ENotice_Heart_SearchFailed,				//搜索失败
	ENotice_Heart_InvalidToken,				//非法的TOKEN
	ENotice_Heart_NoArena,					//不存在竞技区域
	ENotice_Heart_InvalidMinPrizeScore,		//非法的最小搜寻分数点
	ENotice_Heart_StillAlive,				//成员还活着不能搜索
	ENotice_Heart_MustAlive,				//成员以死亡，不能进行操作
	ENotice_Monthly_HasAttend,				//本月已经签到过
	ENotice_Monthly_InvalidAttendDay,		//为到达可领取天数
	ENotice_Achieve_HasGetPrize,			//已经领取过成就奖励
	ENotice_Achieve_NotReachWanted,			//还没有到领取成就奖励的数量
	ENotice_SuitHornor_HasGetPrize,			//已经领取过适合者奖励
	ENotice_SuitHornor_NotReachWanted,		//还没有到领取适合者奖励的数量
	ENotice_NotEnoughtGold,					//金币不足
	ENotice_NotEnoughGems,					//钻石不足
	ENotice_NotEnoughPower,					//体力不足
	ENotice_NotEnoughStar,					//星魂不足
	ENotice_DailyMission_NotComplete,		//日常任务还没完成
	ENotice_DailyMission_RePrize,
	ENotice_BStreet_Invalid,				//街拍非法
	ENotice_OfflineShop_NotPrizeTime,		//还没有到把分数发放到昨日分数下的时间
	ENotice_Enlive_NotEnPtForPrize,			//复活值没到扣除数量不能领取蓝钻
	ENotice_ChalleageMustSetAvts,			//挑战场景必须指定出战对象
	ENotice_InvestMaxTime,					//违规投资，无限投资
	ENotice_HeartArena_NoLadies,			//心动海湾闯一闯没有道具
	ENotice_Monthly_InvalidDays,			//签到天数不匹配
	ENotice_ExchangeCode_TypeOnlyOncePLady,	//兑换码仅可兑换礼包(仅限用一次)
	/// <summary>
	/// Last member, with value 68 (counting from ENotice_None as 0). A code appended after it would
	/// be 69.
	/// </summary>
	ENotice_ExchangeCode_TypeInvalid		//兑换码仅可兑换礼包(类型错误)
};
