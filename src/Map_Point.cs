/*
 * Shows one map point's state and handles clicks on it. Reset looks up the point's definition;
 * SetElement then chooses the background, grade icon and path-star state from the player's
 * furthest active point and the mission's stored score. A ShowPoint broadcast starts a five-second
 * click lock on every point, and on the matching point it replays the path stars one by one
 * through ShowPath before restoring the normal look. SelectOne records the point as current and
 * asks the parent to walk the actor here.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using LitJson;

public class Map_Point : MonoBehaviour {
    // 地图中的图标/据点 BG，以后可以放置动态效果播放座位动画

    // 位置ID
    public int m_nMap_Index;
    
    // 关卡点ID
    public int m_nPointID;

    // UI的挂载 GameObject
    public GameObject m_BG_Disable;
    public GameObject m_BG_Enable;
    public GameObject m_BG_S;
    public GameObject m_BG_A;
    public GameObject m_BG_B;
    public GameObject m_BG_C;
    public GameObject m_BG_F;
    
    /// <summary>
    /// SetElement turns on at most one grade icon; SSS, SS and S all belong to the S grade and
    /// share m_BG_S.
    /// </summary>
    public GameObject m_SSS_Obj;
    public GameObject m_SS_Obj;
    public GameObject m_S_Obj;
    public GameObject m_A_Obj;
    public GameObject m_B_Obj;
    public GameObject m_C_Obj;
    public GameObject m_F_Obj;

    // 新点出现的星光闪烁
    public GameObject m_Unlock_Effect;

    // 切屏逻辑的星光闪烁
    public GameObject m_Switch_Effect;

    // 地图最远点星星闪烁
    public GameObject m_Max_Effect;


    // 运行中，传入的点定义.
	 private MissionPoint m_Point_Tle = new MissionPoint();

    // 路点 需要Index大的在后面；奇数路点暂时不存在；需要和角色初始化保持一致
    // 就是和 map_path 的结构相同
    public List<GameObject> m_Path_List = new List<GameObject>(); // 用路点后一点来决定不是door的特效，根据距离设定方向；根据下一个点的id决定是否通关

    // 该指针在激活过整条道路的时候使用，去现实整条路
    private int m_nPathIndex = -1;
    // 防止一次触发太多操作，锁起来等动画一段时间。 该问题解决5s锁定
    // 点击指定范围以内。设计5s锁定。点击后，重设
    private float m_ftLockTime = -3600;


    // 关卡点的资源已经存在：. 根据关卡的实际提乾，完成相应操作.检查合适变为激活通关状态还是未激活状态
    // 更换时，调用Reset
    void Reset() { // 供外部调用
        // May return null; then every visual is hidden and clicks are ignored.
        m_Point_Tle = Singleton<MapHelper>.InStance().FindMapMissionPoint(m_nPointID);

        // A missing definition hides everything, and SelectOne then ignores clicks because
        // m_Point_Tle is null.
        if (m_Point_Tle == null)
        {
            HideAll();
            return;
        }

        SetElement();
    }

    void HideAll()
    {
        // Turns off every effect, icon and background and sets each path node to state -1, so
        // callers switch on only what they need afterwards.
        m_Unlock_Effect.SetActive(false);
        m_Switch_Effect.SetActive(false);
        m_Max_Effect.SetActive(false);

        m_SSS_Obj.SetActive(false);
        m_SS_Obj.SetActive(false);
        m_S_Obj.SetActive(false);
        m_A_Obj.SetActive(false);
        m_B_Obj.SetActive(false);
        m_C_Obj.SetActive(false);
        m_F_Obj.SetActive(false);

        m_BG_Disable.SetActive(false);
        m_BG_Enable.SetActive(false);
        m_BG_S.SetActive(false);
        m_BG_A.SetActive(false);
        m_BG_B.SetActive(false);
        m_BG_C.SetActive(false);
        m_BG_F.SetActive(false);

        for (int i = 0; i < m_Path_List.Count; ++i)
        {
            m_Path_List[i].SendMessage("SetStar", -1, SendMessageOptions.DontRequireReceiver);
        }
    }

    void SetElement()
    {
        // 新点
        if (m_Point_Tle.nID > Singleton<PlayerHelper>.InStance().nMaxActivePoint)
        {
            // Points beyond nMaxActivePoint show as locked: the disabled background, with path
            // stars in state 0.
            HideAll();
            m_BG_Disable.SetActive(true);
            
            for (int i = 0; i < m_Path_List.Count; ++i)
            {
                m_Path_List[i].SendMessage("SetStar", 0, SendMessageOptions.DontRequireReceiver);
            }

            return;
        }

        // 旧点
        HideAll();
        // Reached points get the enabled background, with path stars in state 1.
        m_BG_Enable.SetActive(true);

        for (int i = 0; i < m_Path_List.Count; ++i)
        {
            m_Path_List[i].SendMessage("SetStar", 1, SendMessageOptions.DontRequireReceiver);
        }

        // 评分A,B,C,下一个点
        if (m_Point_Tle.nID == Singleton<PlayerHelper>.InStance().nMaxActivePoint)
        {
            // Only the furthest reached point shows the max effect.
            m_Max_Effect.SetActive(true);
        }

        // Mission ID 0 marks a map-switch point, which shows the switch effect and no grade.
        if (m_Point_Tle.nMissionID == 0)
        {
            m_Switch_Effect.SetActive(true);
        }
        else
        {
            // 寻找任务状态
            EMissionEvaLV ledLV = EMissionEvaLV.EMISSIONEVA_LV_NONE;

            MissionStatus status = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(m_Point_Tle.nMissionID);
            // With no stored status the grade stays NONE, so only the enabled background remains.
            if (status == null)
            {
                ledLV = EMissionEvaLV.EMISSIONEVA_LV_NONE;
                // 副本点可用.已经在HideAll中完成
            }
            else
            {
                ledLV = Common.MissionEvaLvByScore((int)status.score);
                // A graded point swaps the enabled background for the grade's own background, set
                // in the switch below.
                m_BG_Enable.SetActive(false); // 前景特效图标替换背景图
        
            }

            switch (ledLV)
            {
                case EMissionEvaLV.EMISSIONEVA_LV_NONE:
                    break;
                case EMissionEvaLV.EMISSIONEVA_LV_S:
                    m_BG_S.SetActive(true);
                    // The S grade splits by raw score: below 30001 shows S, below 40001 shows SS,
                    // otherwise SSS; e.g. 35000 shows SS. The status is non-null here because any
                    // grade other than NONE comes from it.
                    if (status.score < 30001)
                        m_S_Obj.SetActive(true);
                    else
                        if (status.score < 40001)
                            m_SS_Obj.SetActive(true);
                        else
                            m_SSS_Obj.SetActive(true);
                    break;
                case EMissionEvaLV.EMISSIONEVA_LV_A:
                    m_A_Obj.SetActive(true);
                    m_BG_A.SetActive(true);
                    break;
                case EMissionEvaLV.EMISSIONEVA_LV_B:
                    m_B_Obj.SetActive(true);
                    m_BG_B.SetActive(true);
                    break;
                case EMissionEvaLV.EMISSIONEVA_LV_C:
                    m_C_Obj.SetActive(true);
                    m_BG_C.SetActive(true);
                    break;
                case EMissionEvaLV.EMISSIONEVA_LV_F:
                    m_F_Obj.SetActive(true);
                    m_BG_F.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }

    void SelectOne()
    {
        // m_ftLockTime starts at -3600, so clicks work until a ShowPoint call; after that they are
        // ignored for five seconds, e.g. ShowPoint at time 10 blocks clicks until 15.
        if (m_ftLockTime + 5.0f > Time.time)
        {
            Debug.Log("新任务点激活，锁定中");
            return;
        }

        if (m_Point_Tle == null)
        {
            return;
        }

        // Map_Ctrl.Reset reads GameData.m_nCurPoint to place the actor, so setting it here makes a
        // later map reload start at this point.
        GameData.m_nCurPoint = m_nPointID;

        // Map_Ctrl's Girl_Move receives this when Map_Ctrl is on the parent, and walks the actor
        // to this point's index.
        transform.parent.SendMessage("Girl_Move", m_nMap_Index, SendMessageOptions.DontRequireReceiver);

        if (m_Point_Tle.nMissionID == 0)
        {// 切屏到下一个角色，影响角色地图！
        }
        else
        {// 准备开始关卡
            Singleton<PlayerHelper>.InStance().mPoint = m_Point_Tle.nMissionID; // 选中需要开始的关卡
        }
    }

	void SelectUnActive()
    {
        if (m_ftLockTime + 5.0f > Time.time)
        {
            Debug.Log("新任务点激活，锁定中");
            return;
        }
		
		// Locked points only show a tip; no other state changes.
		Base.GetInit().m_NewbieTipWindow.SetActive(true);
		Base.GetInit().m_NewbieTipWindow.SendMessage("Reset", "这个，还没有开启哦～～", SendMessageOptions.DontRequireReceiver);
    }

    // 相同代表需要show一次
    void ShowPoint(int nID)
    {
        // Every point receiving the broadcast is locked, not only the matching one.
        m_ftLockTime = Time.time;

        // Only the point whose definition ID matches replays its unlock, starting from the locked
        // look.
        if (m_Point_Tle != null && nID == m_Point_Tle.nID)
        {
            HideAll();
            m_BG_Disable.SetActive(true);

            for (int i = 0; i < m_Path_List.Count; ++i)
            {
                m_Path_List[i].SendMessage("SetStar", 0, SendMessageOptions.DontRequireReceiver);
            }

            // ShowPath increments before use, so -1 makes the first tick light node 0.
            m_nPathIndex = -1; // 从 0 开始
            // 在这个range中. 等待游戏摄像机到达.每个0.5的计时启动表演：（更改路点，播放闪光或是门特效，游戏摄像机播放特写范围）
            InvokeRepeating("ShowPath", 0.5f, 0.4f); // 三个拍子
        }
    }

    void ShowPath()
    {
        m_nPathIndex++;

        // The first tick comes at 0.5 s, then one every 0.4 s; with three nodes, nodes 0 to 2
        // light at 0.5, 0.9 and 1.3 s, and the fourth tick at 1.7 s restores the normal look.
        if (m_nPathIndex < m_Path_List.Count)
        {
            m_Path_List[m_nPathIndex].SendMessage("SetStar", 2, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // 最后一个点，全部播放。设置锁，不允许使用点击
            SetElement();
            CancelInvoke("ShowPath");
            // This must come after SetElement, because HideAll inside SetElement turns the unlock
            // effect off.
            m_Unlock_Effect.SetActive(true);
        }
    }
}
