/*
 * Drives the world map: on start it broadcasts Reset, which sets the scroll bounds, places the
 * actor at the current point and builds the walk path, then LookAt checks for a pending newbie
 * point. Reset flattens each point's path nodes, followed by the point itself, into m_Map_Path, so
 * an actor index addresses a node in that list. A click on a point calls Girl_Move, which only
 * records a destination index; Update then walks the actor node by node toward it. When a newbie
 * point is pending, LookAt broadcasts ShowPoint, and NewbieEvent runs five seconds later to reopen
 * the map window and show the matching guide cover.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using LitJson;

public class Map_Ctrl : MonoBehaviour {
	public GameObject m_Actor_Obj;
	
	/// <summary>
	/// This is an index into m_Map_Path, not a point ID; UpdateActorPos steps it by one toward
	/// m_nActor_DestPos until the two are equal.
	/// </summary>
	private int m_nActor_CurPos = 0;  // 是会点位的编号
	private int m_nActor_DestPos = 0;
	
	public int nLeft;
	public int nRight;
	public int nTop;
	public int nBottom;

	/// <summary>
	/// Bounds in world units, derived in Reset by multiplying the public UI-unit bounds by
	/// ftUIScale (1/640); e.g. nLeft -640 gives -1.0.
	/// </summary>
	private float ftLeft;
	private float ftRight;
	private float ftTop;
	private float ftBottom;

	/// <summary>
	/// Parallel to m_Point_Obj_List: Reset searches this list for the current point ID and uses the
	/// matching slot in the object list.
	/// </summary>
	public List<int> m_Point_ID_List = new List<int>();
	public List<GameObject> m_Point_Obj_List = new List<GameObject>();

	// 路点序列，该序列用来记录角色当前需要行走的关卡路线
	private List<GameObject> m_Map_Path = new List<GameObject>();
	
	// UI坐标转换为World坐标的bizhi
	private float ftUIScale = 1.5625e-3f;

    // 指向新手任务地图点的ID
    // 地图初始化一次就不再读取， 0代表没有新手任务，大于0代表新手任务ID
    private int m_nNewPointID = 0;

	// UI目前不是自己的大地图控制了，需要找UI只取这个UI
	private GameObject m_UI;

	void Start () {
		// BroadcastMessage reaches this object and all its children, so this class's own Reset
		// also runs here, before the first Update can index m_Map_Path.
		BroadcastMessage("Reset", SendMessageOptions.DontRequireReceiver);

        LookAt();
	}
	
	void Update () {
		UpdateActorPos();
	}
	
	void UpdateActorPos() {
		if (m_nActor_CurPos == m_nActor_DestPos) {
			return;
		}
		
		int nNextPos = 0;
		// The actor moves one node at a time in index order, so walking from index 2 to 5 passes
		// through nodes 3 and 4; the path list order must match the points' map indices.
		if (m_nActor_CurPos > m_nActor_DestPos) {
			nNextPos = m_nActor_CurPos - 1;
		}
		else {
			nNextPos = m_nActor_CurPos + 1;
		}
		
		Vector3 posA = m_Actor_Obj.transform.position;
		Vector3 posB = m_Map_Path[nNextPos].transform.position;
		// Facing is chosen by comparing x only; equal x counts as left.
		if (posA.x >= posB.x) {
			m_Actor_Obj.SendMessage("Girl_Left", SendMessageOptions.DontRequireReceiver);
		}
		else {
			m_Actor_Obj.SendMessage("Girl_Right", SendMessageOptions.DontRequireReceiver);
		}
		// The speed is 0.35 world units per second, about 0.0058 units per frame at 60 frames per
		// second.
		posA = Vector3.MoveTowards(posA, posB, Time.deltaTime * 0.35f);
		// Arrival counts within 0.01 units and the position is not snapped, so the next leg starts
		// from wherever the actor stands; the node index advances only here.
		if (Vector3.Distance(posA, posB) < 0.01f) {
			m_nActor_CurPos = nNextPos;
		}
		m_Actor_Obj.transform.position = posA;
		
		// Shows the actor UI once the destination node is reached, undoing the Hide_Girl_UI sent
		// by Girl_Move.
		if (m_nActor_CurPos == m_nActor_DestPos) {
			m_Actor_Obj.SendMessage("Show_Girl_UI", SendMessageOptions.DontRequireReceiver);
		}
	}

    void LookAt()
    {
		// Finds the object tagged UI once and reuses it afterwards.
		if (null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}

        // The pending point comes from a static on Base, which is cleared at the end, so the
        // reveal plays at most once per pending value.
        m_nNewPointID = Base.m_nNewMissionPoint;

        if (m_nNewPointID == 0)
        {
            return;
        }

		// Hides the world map window and the actor UI during the reveal; NewbieEvent turns both
		// back on.
		m_UI.GetComponent<Base>().m_WorldMapWindow.SetActive(false);
		m_Actor_Obj.SendMessage("Hide_Girl_UI", SendMessageOptions.DontRequireReceiver);

        // The five-second delay matches the five-second click lock that ShowPoint sets on map
        // points.
        Invoke("NewbieEvent", 5.0f);

        // 现在关卡地面已经出来了
        BroadcastMessage("ShowPoint", m_nNewPointID, SendMessageOptions.DontRequireReceiver);

        // 初始化的任务，不会再刷新
        Base.m_nNewMissionPoint = 0;
    }

    // 卖关子动画，等相机移到现在的初始化点
    void NewbieEvent()
    {
		if (null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}
		
		m_UI.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
		
		m_UI.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        // 找指定信息的对象

        MissionPoint point = Singleton<MapHelper>.InStance().FindMapMissionPoint(m_nNewPointID);
        // If the point is not found, the method returns before the actor UI is shown, and
        // m_nNewPointID keeps its value.
        if (point == null)
        {
            return;
        }

		// Each listed mission ID opens one guide cover and sends it Reset; IDs 4 and 15, and any
		// unlisted value, open none, but the actor UI is still shown afterwards.
		switch (point.nMissionID)
        {
            case 2:// 下一步： 成就系统，获得勋章，需要换装，指引到衣柜，进入衣柜
				m_UI.GetComponent<Base>().m_Cover_Achieve.SetActive(true);
                m_UI.GetComponent<Base>().m_Cover_Achieve.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                break;
            case 3:
				m_UI.GetComponent<Base>().m_Cover_ToDepot.SetActive(true);
                m_UI.GetComponent<Base>().m_Cover_ToDepot.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

				// forcus dress, put on dress
				m_UI.GetComponent<Base>().m_DepotWindow.GetComponent<DepotWindow>().m_nItemType = 0;
				// Preselects item type 0 and the dress part on the depot window, so the cover
				// leads into that view; cases 5 and 10 do the same.
				m_UI.GetComponent<Base>().m_DepotWindow.GetComponent<DepotWindow>().m_ePart = AttireTle.EAvtPart.DRESS;
                break;

            case 4:
                break;

            case 5:
				m_UI.GetComponent<Base>().m_Cover_ToDepot_2.SetActive(true);
				m_UI.GetComponent<Base>().m_Cover_ToDepot_2.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
				
				// forcus dress, put on dress
				m_UI.GetComponent<Base>().m_DepotWindow.GetComponent<DepotWindow>().m_nItemType = 0;
				m_UI.GetComponent<Base>().m_DepotWindow.GetComponent<DepotWindow>().m_ePart = AttireTle.EAvtPart.DRESS;
                break;
			
			case 6:
				m_UI.GetComponent<Base>().m_NewbieTipWindow.SetActive(true);
				// The tip text is passed as the Reset argument.
				m_UI.GetComponent<Base>().m_NewbieTipWindow.SendMessage("Reset", "收集到更多服装以后，试试看重做以前的任务，得分或许会提高哦~", SendMessageOptions.DontRequireReceiver);
				break;

            case 7:
				m_UI.GetComponent<Base>().m_Cover_To_1v1.SetActive(true);
                m_UI.GetComponent<Base>().m_Cover_To_1v1.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                break;

            case 10:
				m_UI.GetComponent<Base>().m_Cover_ToDepot_3.SetActive(true);
                m_UI.GetComponent<Base>().m_Cover_ToDepot_3.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
				
				m_UI.GetComponent<Base>().m_DepotWindow.GetComponent<DepotWindow>().m_nItemType = 0;
				m_UI.GetComponent<Base>().m_DepotWindow.GetComponent<DepotWindow>().m_ePart = AttireTle.EAvtPart.DRESS;
                break;

            case 12:
				m_UI.GetComponent<Base>().m_Cover_ToFreeChange.SetActive(true);
                m_UI.GetComponent<Base>().m_Cover_ToFreeChange.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                break;

            case 13:
				m_UI.GetComponent<Base>().m_Cover_ToAinShop.SetActive(true);
                m_UI.GetComponent<Base>().m_Cover_ToAinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                break;

            case 14:
				m_UI.GetComponent<Base>().m_Cover_Check.SetActive(true);
				m_UI.GetComponent<Base>().m_Cover_Check.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                break;

            case 15: 
				// happy time! that is all~
                break;

            case 17: // 点击任务点
				m_UI.GetComponent<Base>().m_Cover_Gaming.SetActive(true);
                m_UI.GetComponent<Base>().m_Cover_Gaming.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                break;
        }

		m_Actor_Obj.SendMessage("Show_Girl_UI", SendMessageOptions.DontRequireReceiver);
		
		m_nNewPointID = 0;
    }

    // 初始化地图关卡. 选择点，实际上是创建数据， 然后送数据到数据目录，回来检查数据，显示点（位置，特效等）
    // 重新选点（从MISSION 返回） 查看一个点信息后，再返回地图
    void Reset() {
		// Converts the UI-unit bounds and sends them to the mission map window as scroll limits:
		// bottom and top limit the vertical position, left and right the horizontal one.
		ftLeft = nLeft * ftUIScale;
		ftRight = nRight * ftUIScale;
		ftTop = nTop * ftUIScale;
		ftBottom = nBottom * ftUIScale;
		
        Base.GetInit().m_MissionMapWindow.SendMessage("SetMinTop", ftBottom, SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_MissionMapWindow.SendMessage("SetMaxTop", ftTop, SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_MissionMapWindow.SendMessage("SetMinLeft", ftLeft, SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_MissionMapWindow.SendMessage("SetMaxLeft", ftRight, SendMessageOptions.DontRequireReceiver);

        int nSelect = -1;
        // Finds the list slot of the current point ID; the first match wins, and -1 means the ID
        // is not listed.
        for (int i = 0; i < m_Point_ID_List.Count; ++i)
        {
            if (GameData.m_nCurPoint == m_Point_ID_List[i])
            {
                nSelect = i;
                break;
            }
        }

        // 读到错误 关卡点.或者没找到？？
        if (nSelect == -1)
        {
            // With no match the map scrolls to the origin, and the actor keeps its position and
            // indices.
            Base.GetInit().m_MissionMapWindow.SendMessage("SetDest_X", 0.0f, SendMessageOptions.DontRequireReceiver);
            Base.GetInit().m_MissionMapWindow.SendMessage("SetDest_Y", 0.0f, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // 扮演角色的初始化Point
            Vector3 posObj = m_Point_Obj_List[nSelect].transform.position;
            // The scroll target is the negated point position clamped to the bounds; e.g. a point
            // at x 2.0 with bounds -1.5..0.5 gives -2.0, clamped to -1.5.
            float ftDest_X = Mathf.Clamp(-posObj.x, ftLeft, ftRight);
            float ftDest_Y = Mathf.Clamp(-posObj.y, ftBottom, ftTop);
            Base.GetInit().m_MissionMapWindow.SendMessage("SetDest_X", ftDest_X, SendMessageOptions.DontRequireReceiver);
            Base.GetInit().m_MissionMapWindow.SendMessage("SetDest_Y", ftDest_Y, SendMessageOptions.DontRequireReceiver);
            m_Actor_Obj.transform.position = posObj;
            // The actor index comes from the point's own m_nMap_Index, so it must equal that
            // point's slot in m_Map_Path built below; setting the destination to the same value
            // means no walk starts.
            m_nActor_CurPos = m_Point_Obj_List[nSelect].GetComponent<Map_Point>().m_nMap_Index;
            m_nActor_DestPos = m_nActor_CurPos;
        }

        // 路点的生成 ： 然后显示一次
        for (int num = 0; num < m_Point_Obj_List.Count; num++)
        {
            // Each point adds its path nodes, then itself; e.g. a first point with two nodes gives
            // nodes at 0 and 1 and the point at 2, and a next point with one node gives its node
            // at 3 and the point at 4.
            m_Map_Path.AddRange(m_Point_Obj_List[num].GetComponent<Map_Point>().m_Path_List);
            m_Map_Path.Add(m_Point_Obj_List[num]); // map_path 因为包含了 obj_point_list
        }

        Debug.Log("大地图路径点数量" + m_Map_Path.Count);
    }
	
	/// <summary>
	/// A map point calls this with its m_nMap_Index. It only records the destination,
	/// UpdateActorPos does the walking, and the actor UI is hidden only when a walk is actually
	/// needed.
	/// </summary>
	void Girl_Move(int nDest) {
		m_nActor_DestPos = nDest;
		
		if (m_nActor_CurPos == m_nActor_DestPos) {
			return;
		}
		
		m_Actor_Obj.SendMessage("Hide_Girl_UI", SendMessageOptions.DontRequireReceiver);
	}
}
