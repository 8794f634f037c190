/*
 * Turns game events into activity progress. Initialize walks EnlivenHelper's option table and, for
 * each category not yet at its target, subscribes one handler to the matching GameEventDispatcher
 * event. Each handler forwards to OnEnlivenStatusChanged with its category index and an amount.
 * That method advances mEnliveStatus, caps it at the option's target, awards the option's points
 * once on reaching the target, and raises the status-changed event. All the state lives in
 * EnlivenHelper, so its arrays must be filled before Initialize runs.
 */
using UnityEngine;
using CurCoreModular;
using LitJson;
public class EnlivenMonitor : Singleton<EnlivenMonitor>
{
	public EnlivenMonitor()
	{
	}

	public void Initialize()
	{
		//计数器Count活跃度计算
		for(int i =0; i < Singleton<EnlivenHelper>.InStance().mEnliveOptions.Length; ++i)
		{
			// An empty slot means the option table had no row for that index.
			if(Singleton<EnlivenHelper>.InStance().mEnliveOptions[i]==null)
			{
				continue;
			}
			int nIndx = Singleton<EnlivenHelper>.InStance().mEnliveOptions[i].indx;
			// Completed categories get no listener. When this is called from EnlivenHelper.Start
			// the status array is still all zero, so only options with a target of zero or less
			// are skipped here.
			if(Singleton<EnlivenHelper>.InStance().mEnliveStatus[nIndx] >= Singleton<EnlivenHelper>.InStance().mEnliveOptions[nIndx].num)
			{
				continue;
			}
			// The option index itself picks the event, so the table's index values must match
			// EEnlivenCensusIndx; an index with no case is only logged.
			switch((EEnlivenCensusIndx)nIndx)
			{
			case EEnlivenCensusIndx.EENLIVENCENSUS_MAPMISSION_FINISH:
			{
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_MAPMISSION_FINISH, OnActionFinishMapMission);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_CLOTHMAKE:
			{
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_CLOTHEMAKE_COMPLETE, OnActionClothMake);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_CHALLEAGELADIES:
			{
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_CHALLEAGE_COMPLETE, OnActionChalleageLadies);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_BUSINESSSTREETEXPLOR:
			{
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_BSTREET_EXPLORE, OnActionBStreetExplor);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_CLOTHSALENUM:
			{
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_NPCSHOP_ITEMSALED, OnActionClothSale);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_DSALEMISSION_FINISH:
			{
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_DAILYSALEMISSION_COMPLETE, OnActionDailySaleMissionFinish);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_ORDERMISSION_FINISH:
			{
                Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_ORDERMISSION_COMPLETE, OnActionOrderMissionFinish);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_SHARE:
			{
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_SHARE_COMPLETE, OnActionPlatfromShare);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_MAGICROOM_HAEXE:
			{
                Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_MAGICROOM_HACOMPLETE, OnActionMagicRoomHaExe);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_HEARTARENA_FINISH:
			{
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_HEARTARENA_JOIN, OnActionFinishHeartArena);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_DAILYEXCHANGE_FINISH:
			{
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_DAILYEXCHANGE_COMPLETE, OnActionDailyExchangeTiems);
			}break;
			case EEnlivenCensusIndx.EENLIVENCENSUS_MAPMISSION_SEVA:
			{
				// Shares the map-mission-finish event with the first case, so both handlers run
				// for each finished mission; this one counts only S-grade scores.
				Singleton<GameEventDispatcher>.InStance().RegisterEvent(EGameActionDefine.EACTION_EVENT_MAPMISSION_FINISH, OnActionMissionSEva);
			}break;
			default:
			{
				Debug.LogError("错误的活跃度监控数据类型."+nIndx);
			}break;
			}
		}
	}

	public void OnEnlivenStatusChanged(int param, int val)
	{
		// Once a category reaches its target, every later call stops here, which keeps the points
		// from being awarded twice.
		if(Singleton<EnlivenHelper>.InStance().mEnliveStatus[param] >= Singleton<EnlivenHelper>.InStance().mEnliveOptions[param].num)
		{
			return;
		}
		Singleton<EnlivenHelper>.InStance().mEnliveStatus[param] += val;
		// Example: target 5, progress 4, val 3 gives 7, which is clamped to 5, and the option's
		// enli points are added to mEnlivenValue.
		if(Singleton<EnlivenHelper>.InStance().mEnliveStatus[param] >= Singleton<EnlivenHelper>.InStance().mEnliveOptions[param].num)
		{
			Singleton<EnlivenHelper>.InStance().mEnliveStatus[param] = Singleton<EnlivenHelper>.InStance().mEnliveOptions[param].num;
			Singleton<EnlivenHelper>.InStance().mEnlivenValue += Singleton<EnlivenHelper>.InStance().mEnliveOptions[param].enli;
		}

		// Raised on every counted step, not just on completion, with the category index and its
		// new progress.
		Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_ENLIVEN_STATUSCHANGED, 
		                                                        param,
		                                                        Singleton<EnlivenHelper>.InStance().mEnliveStatus[param]);
	}



	//任务完成监控
	public void OnActionFinishMapMission(int param, int val)
	{
		// The event's param and val are ignored; each event counts as one.
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_MAPMISSION_FINISH,1);
	}
	//衣物制作监控
	public void OnActionClothMake(int param, int val)
	{
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_CLOTHMAKE,1);
	}
	//婚图完成监控
	public void OnActionChalleageLadies(int param, int val)
	{
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_CHALLEAGELADIES,1);
	}
	//商圈探索
	public void OnActionBStreetExplor(int param, int val)
	{
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_BUSINESSSTREETEXPLOR,1);
	}
	//销售衣物
	public void OnActionClothSale(int param, int val)
	{
		// Unlike the other handlers, this adds the event's val, so one sale event can advance
		// several units.
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_CLOTHSALENUM,val);
	}
	//完成每日销售任务
	public void OnActionDailySaleMissionFinish(int param, int val)
	{
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_DSALEMISSION_FINISH,1);
	}
	//完成订单任务
	public void OnActionOrderMissionFinish(int param, int val)
	{
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_ORDERMISSION_FINISH,1);
	}
	//平台分享
	public void OnActionPlatfromShare(int param, int val)
	{
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_SHARE,1);
	}
	//名人秀
	public void OnActionMagicRoomHaExe(int param, int val)
	{
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_MAGICROOM_HAEXE,1);
	}
	//风云之巅
	public void OnActionFinishHeartArena(int param, int val)
	{
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_HEARTARENA_FINISH,1);
	}
	//每日兑换
	public void OnActionDailyExchangeTiems(int param, int val)
	{
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_DAILYEXCHANGE_FINISH,1);
	}
	//主线完美评价
	public void OnActionMissionSEva(int param, int val)
	{
		// Here val is the mission score, and only a score graded S counts.
		EMissionEvaLV eva = Common.MissionEvaLvByScore(val);
		if(eva != EMissionEvaLV.EMISSIONEVA_LV_S)
		{
			return;
		}
		OnEnlivenStatusChanged((int)EEnlivenCensusIndx.EENLIVENCENSUS_MAPMISSION_SEVA,1);
	}
}
