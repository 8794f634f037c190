/*
 * Loads the map and mission-point template tables into two dictionaries keyed by ID and answers
 * lookups from them. Start must run before either Find method, because it creates both
 * dictionaries and Clear sets them back to null; a lookup while they are null throws.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;


/// <summary>
/// 地图任务点数据模板
/// </summary>
public class MissionPoint
{
    //地图任务点编号
    public int nID;

    //地图编号,（每一张地图会包含一系列地图任务点）
    public int nMap;

    //下一个任务点编号,（从1开始）
    public int nNextPoint;

    //任务点关联的任务编号
    public int nMissionID;

    //接下来该去哪里，0是进入任务，1是进入下一个点
    public int nToWhere;

    /// <summary>
    /// 任务点是否激活
    /// </summary>    
    public int isActive;
}

public class MapHelper : Singleton<MapHelper>
{
    /// <summary>
    /// 地图字典表
    /// </summary>
    public Dictionary<int, MissionMap> mMapTleCollection;

    /// <summary>
    /// 地图任务点记录字典表
    /// </summary>
    public Dictionary<int, MissionPoint> mMapPointsCollection;

    /// <summary>
    /// Both Find methods return null for an unknown id rather than throwing.
    /// </summary>
    public MissionMap FindMissionMap(int id)
    {
        if (mMapTleCollection.ContainsKey(id))
            return mMapTleCollection[id];

        return null;
    }

    /// <summary>
    /// 寻找任务点
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public MissionPoint FindMapMissionPoint(int id)
    {
        if (mMapPointsCollection.ContainsKey(id))
            return mMapPointsCollection[id];

        return null;
    }

	public void Start () 
	{
        mMapTleCollection = new Dictionary<int, MissionMap>();
        mMapPointsCollection = new Dictionary<int, MissionPoint>();

        SqliteHelper sql = Singleton<DBHelper>.InStance().GetTleDBHelper();

        //地图模板表读取数据
        SqliteDataReader resultMap = sql.ReadTable("map");
        // An empty table is only logged; the loop below then adds nothing and loading goes on to
        // the point table.
        if (false == resultMap.HasRows)
        {
            Debug.Log("地图模板数据为空");            
        }

        int nLanguageID = 0;
        while (resultMap.Read())
        {
            MissionMap dataMap = new MissionMap();
            dataMap.nID = resultMap.GetInt32(0);
            nLanguageID = resultMap.GetInt32(1);
            // Column 1 holds a language id, which is resolved to the display name through
            // LanguageHelper.
            dataMap.strName = Singleton<LanguageHelper>.InStance().FindLanguage(nLanguageID);
            Debug.Log("地图:" + dataMap.nID + "名称为:" + dataMap.strName);
            dataMap.nPassA = resultMap.GetInt32(2);            
            dataMap.nNextMapID = resultMap.GetInt32(3);
            dataMap.nFirstPoint = resultMap.GetInt32(4);
            dataMap.nLastPoint = resultMap.GetInt32(5);			
			
            // Dictionary.Add throws on a repeated map id, which stops Start before the point table
            // is read.
            mMapTleCollection.Add(dataMap.nID, dataMap);
        }        
        resultMap.Dispose();


        //任务点数据模板表
        SqliteDataReader resultPointMission = sql.ReadTable("point");
        if (false == resultPointMission.HasRows)
        {
            Debug.Log("地图任务点信息表为空");            
        }

        while (resultPointMission.Read())
        {
            MissionPoint dataPoint = new MissionPoint();
            dataPoint.nID = resultPointMission.GetInt32(0);
            dataPoint.nMap = resultPointMission.GetInt32(1);            
            dataPoint.nNextPoint  = resultPointMission.GetInt32(2);
            dataPoint.nMissionID = resultPointMission.GetInt32(3);
            // isActive is not read from the table and stays 0 for every loaded point.
            dataPoint.nToWhere  = resultPointMission.GetInt32(4);

            // A repeated point id also makes Add throw.
            mMapPointsCollection.Add(dataPoint.nID, dataPoint);
        }        
        resultPointMission.Dispose();
	}

    /// <summary>
    /// Both dictionaries become null, so Start must run again before any Find call.
    /// </summary>
    public void Clear()
    {
        if (mMapTleCollection != null)
        {
            mMapTleCollection.Clear();
            mMapTleCollection = null;
        }

        ///任务点记录表也清空
        if (mMapPointsCollection != null)
        {
            mMapPointsCollection.Clear();
            mMapPointsCollection = null;
        }
    }
}
