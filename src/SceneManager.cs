/*
 * Drives a circular world map whose three layers turn about Z at different rates, 36 degrees per
 * mission point, and plays a timed reveal when a new point unlocks. Start resets children and
 * turns the layers to the player's current point. Each later change is queued in the m_ftTurnNum
 * fields, which Update_BG spends a little each frame while it scrolls two far textures and steers
 * the player figure. LookAt takes a new point once, locks input and starts a clock that Update
 * turns into stages 0 to 5 through CustomEvent. While unlocked, DragEvent gathers swipe distance
 * and PressEvent turns it into one step on release.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{ 
    public GameObject  m_UserObj         ;
    public int  m_nFirstPoint      ;
    public int  m_nFinalPoint      ;
    /// <summary>
    /// Swipe distance gathered by DragEvent in units of half the screen height. PressEvent reads
    /// its sign on release and zeroes it once it passes ±0.01.
    /// </summary>
    float  m_ftDragDistance;

    /// <summary>
    /// Latch so LookAt checks for a new point only once, after any item or event window has closed.
    /// </summary>
    bool   m_bLookAt       ;
    /// <summary>
    /// True while the reveal plays. It blocks drag and press input and enables the staged timeline
    /// in Update.
    /// </summary>
    bool   m_bLock         ;
    /// <summary>
    /// Time.time when the reveal started; the stage boundaries in Update are measured from it.
    /// </summary>
    float  m_ftTime        ;
    /// <summary>
    /// Map point being revealed, copied from Base.m_nNewMissionPoint. A value of 0 means none, and
    /// stage 5 sets it back to 0.
    /// </summary>
    int    m_nNewPointID   ;

	// Use this for initialization
	void Start()
    {
        // Sends Reset to this object and all its children. Receivers are optional, so objects
        // without the method are passed over.
        BroadcastMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Init();
    }

    /// <summary>
    /// Last stage fired by CustomEvent. The value -1 lets stage 0 fire, and LookAt sets it back to
    /// -1 for each new reveal.
    /// </summary>
    int    m_nProgress     = -1;
    /// <summary>
    /// Per-layer multipliers. Each step queues 36 times the rate in degrees, and the layer turns at
    /// 18 times the rate per second, so every layer needs 36 / 18 = 2 s per step. For example,
    /// layer 1 queues 54 degrees and turns at 27 degrees per second.
    /// </summary>
    float  m_ftTurnRate_1  = 1.5f;
    float  m_ftTurnRate_2  = 1f;
    float  m_ftTurnRate_3  = 0.5f;
    float  m_ftBaseTurnRate= 18f;
    public GameObject m_Layer_1   ;
    public GameObject m_Layer_2   ;
    public GameObject m_Layer_3   ;
    /// <summary>
    /// Degrees still to turn on each layer. Forward and backward steps cancel, and Update_BG drains
    /// these values toward zero.
    /// </summary>
    float  m_ftTurnNum_1   ;
    float  m_ftTurnNum_2   ;
    float  m_ftTurnNum_3   ;
    public GameObject  m_FarBG_0       ;
    public GameObject  m_FarBG_1       ;
    /// <summary>
    /// Accumulated horizontal texture offsets of the two far backgrounds.
    /// </summary>
    float  m_ftOffset_0    ;
    float  m_ftOffset_1    ;
    /// <summary>
    /// Object tagged UI, looked up lazily. Each method that uses it searches again while it is
    /// still null.
    /// </summary>
    GameObject m_UI        ;

	// Update is called once per frame
	void Update()
    {
        if (null == m_UI)
            m_UI = GameObject.FindWithTag("UI");

        // LookAt runs before the lock check, so a reveal it starts this frame already fires stage
        // 0 below.
        LookAt();

        // The layers keep turning every frame, locked or not, so steps queued by swipes and by the
        // timeline play out the same way.
        Update_BG();

        if (m_bLock == false)
            return;

        // Stage boundaries at 0.5, 2.5, 4.5, 6.5 and 8.5 s leave 2 s for each turning stage, the
        // time a 36-degree step takes in Update_BG. For example, 3.0 s after the start this passes
        // 2, which CustomEvent ignores once stage 2 has fired.
        float ftSpace = Time.time - m_ftTime;

        if (ftSpace < 0.5f)
        {
            CustomEvent(0);
        }
        else if (ftSpace < 2.5f)
        {
            CustomEvent(1);
        }
        else if (ftSpace < 4.5f)
        {
            CustomEvent(2);
        }
        else if (ftSpace < 6.5f)
        {
            CustomEvent(3);
        }
        else if (ftSpace < 8.5f)
        {
            CustomEvent(4);
        }
        else
        {
            // After 8.5 s, stage 5 ends the reveal and clears m_bLock, so later frames return
            // above.
            CustomEvent(5);
        }

	}
    
//////////////////////////////////////////////////////////////////////////
    void CustomEvent(int nProgress)
    {
        if (null == m_UI)
            m_UI = GameObject.FindWithTag("UI");

        // Stages only move forward and each fires once. A frame that jumps past a boundary runs
        // only the latest stage reached.
        if (m_nProgress >= nProgress)
            return;
        m_nProgress = nProgress;

        switch (m_nProgress)
        {
        // Stage 0 hides the world map window and the player figure while the map turns.
        case 0:
            m_UI.GetComponent<Base>().m_WorldMapWindow.SetActive(false);
            m_UserObj.SetActive(false);
            break;
        // Stage 1 turns every layer forward by one point.
        case 1:
            m_ftTurnNum_1 += 36 * m_ftTurnRate_1;
            m_ftTurnNum_2 += 36 * m_ftTurnRate_2;
            m_ftTurnNum_3 += 36 * m_ftTurnRate_3;
            break;
        case 2:
            // Stage 2 tells children to show the new point, which LookAt hid.
            BroadcastMessage("ShowPoint", m_nNewPointID, SendMessageOptions.DontRequireReceiver);
            break;
        case 3:
            // Stage 3 turns the layers back again.
            m_ftTurnNum_1 -= 36 * m_ftTurnRate_1;
            m_ftTurnNum_2 -= 36 * m_ftTurnRate_2;
            m_ftTurnNum_3 -= 36 * m_ftTurnRate_3;
            break;
        // Stage 4 shows the player and, like a leftward swipe in PressEvent, steps to the next
        // point. It wraps from m_nFinalPoint to m_nFirstPoint, so with points 1 to 10 the step
        // after 10 is 1.
        case 4:
            m_UserObj.SetActive(true);

            int Mission = GameData.MissionID_To_MissionPointID(Singleton<PlayerHelper>.InStance().mPoint);
            Mission += 1;
            if (Mission > m_nFinalPoint)
            {
                Mission = m_nFirstPoint;
            }
            // The step happens only when the target does not exceed nMaxActivePoint. mPoint
            // changes only if the map has that point, but the layers turn either way.
            if (Mission <= Singleton<PlayerHelper>.InStance().nMaxActivePoint)
            {
                MissionPoint mp = Singleton<MapHelper>.InStance().FindMapMissionPoint(Mission);
                if (mp != null)
                {
                    // mPoint holds the point's nMissionID, which
                    // GameData.MissionID_To_MissionPointID turns back into a point number where it
                    // is read.
                    Singleton<PlayerHelper>.InStance().mPoint = mp.nMissionID;
                }

                m_ftTurnNum_1 += 36 * m_ftTurnRate_1;
                m_ftTurnNum_2 += 36 * m_ftTurnRate_2;
                m_ftTurnNum_3 += 36 * m_ftTurnRate_3;
            }
            break;
        case 5:
            // Stage 5 reopens and resets the world map window, runs the tutorial hook, then
            // unlocks input.
            m_UI.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
            m_UI.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

            // NewbieEvent looks up m_nNewPointID, so it must run before that field is cleared
            // below.
            NewbieEvent();

            m_bLock = false;
            m_nNewPointID = 0;
            break;
        default:
            break;
        }        
    }

    /// <summary>
    /// Opens the tutorial cover tied to the mission of the newly revealed point and sends it Reset.
    /// Mission 6 uses the tip window with a text argument. Missions without a case, including 4 and
    /// 19, show nothing.
    /// </summary>
    void NewbieEvent()
    {
        if (null == m_UI)
            m_UI = GameObject.FindWithTag("UI");

        MissionPoint mp = Singleton<MapHelper>.InStance().FindMapMissionPoint(m_nNewPointID);
        // If the map has no point for this ID, no tutorial is shown.
        if (mp == null)
            return;

        switch (mp.nMissionID)
        {
        case 2:
            m_UI.GetComponent<Base>().m_Cover_Achieve.SetActive(true);
            m_UI.GetComponent<Base>().m_Cover_Achieve.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            break;
        case 3:
            m_UI.GetComponent<Base>().m_Cover_ToDepot.SetActive(true);
            m_UI.GetComponent<Base>().m_Cover_ToDepot.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            break;
        case 4:
            break;
        case 5:
            m_UI.GetComponent<Base>().m_Cover_ToDepot_2.SetActive(true);
            m_UI.GetComponent<Base>().m_Cover_ToDepot_2.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            break;
        case 6:
            m_UI.GetComponent<Base>().m_NewbieTipWindow.SetActive(true);
            m_UI.GetComponent<Base>().m_NewbieTipWindow.SendMessage("Reset", "收集到更多服装以后，试试看重做以前的任务，得分或许会提高哦~", SendMessageOptions.DontRequireReceiver);
            break;
        case 7:
            m_UI.GetComponent<Base>().m_Cover_To_1v1.SetActive(true);
            m_UI.GetComponent<Base>().m_Cover_To_1v1.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            break;
        case 10:
            m_UI.GetComponent<Base>().m_Cover_ToDepot_3.SetActive(true);
            m_UI.GetComponent<Base>().m_Cover_ToDepot_3.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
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
            m_UI.GetComponent<Base>().m_Cover_SetAttire.SetActive(true);
            m_UI.GetComponent<Base>().m_Cover_SetAttire.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            break;
        case 17:
            m_UI.GetComponent<Base>().m_Cover_Gaming.SetActive(true);
            m_UI.GetComponent<Base>().m_Cover_Gaming.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            break;
        case 19:
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Checks once, after the item and event windows have closed, for a point that was unlocked
    /// elsewhere and published in the static Base.m_nNewMissionPoint. A nonzero value starts the
    /// reveal: input locks, the clock starts, the stage counter resets, and children are told to
    /// hide that point until stage 2.
    /// </summary>
    void LookAt()
    {
        if (null == m_UI)
            m_UI = GameObject.FindWithTag("UI");

        if (m_bLookAt == true)
            return;
        if (m_UI.GetComponent<Base>().m_GetItemWindow.activeSelf == true)
            return;
        if (m_UI.GetComponent<Base>().m_EventWindow.activeSelf == true)
            return;

        // The latch is set before the ID check, so if the ID is 0 here, this check does not run
        // again.
        m_bLookAt    = true;

        m_nNewPointID = Base.m_nNewMissionPoint;

        if (0 == m_nNewPointID)
            return;
        
        m_bLock      = true;
        m_ftTime     = Time.time;

        m_nProgress   = -1;

        BroadcastMessage("HidePoint", m_nNewPointID, SendMessageOptions.DontRequireReceiver);

        // Clearing the static consumes the point, so the same reveal is not started again.
        Base.m_nNewMissionPoint = 0;
    }

    /// <summary>
    /// Turns the layers straight to the current point without animation. For example, point 3 with
    /// m_nFirstPoint 1 gives 72 degrees, so the layers turn 108, 72 and 36 degrees.
    /// </summary>
    void Init()
    {
        int curr_point = GameData.MissionID_To_MissionPointID(Singleton<PlayerHelper>.InStance().mPoint);
        float ftTurn = (curr_point - m_nFirstPoint) * 36;

        m_Layer_1.transform.Rotate(new Vector3(0, 0, ftTurn * m_ftTurnRate_1));
        m_Layer_2.transform.Rotate(new Vector3(0, 0, ftTurn * m_ftTurnRate_2));
        m_Layer_3.transform.Rotate(new Vector3(0, 0, ftTurn * m_ftTurnRate_3));
    }

    /// <summary>
    /// Spends part of each pending turn every frame and turns the player figure to match. Each step
    /// is 18 times the layer rate times deltaTime, capped at the amount left so no layer
    /// overshoots. For example, layer 1 with 54 degrees pending and a 0.02 s frame turns 0.54
    /// degrees. A positive pending value turns +Z and scrolls the far backgrounds the opposite way.
    /// </summary>
    void Update_BG()
    {
        float ftPercent_1 = m_ftBaseTurnRate * m_ftTurnRate_1 * Time.deltaTime;
        if (ftPercent_1 > Mathf.Abs(m_ftTurnNum_1))
        {
            ftPercent_1 = Mathf.Abs(m_ftTurnNum_1);
        }
        float ftPercent_2 = m_ftBaseTurnRate * m_ftTurnRate_2 * Time.deltaTime;
        if (ftPercent_2 > Mathf.Abs(m_ftTurnNum_2))
        {
            ftPercent_2 = Mathf.Abs(m_ftTurnNum_2);
        }
        float ftPercent_3 = m_ftBaseTurnRate * m_ftTurnRate_3 * Time.deltaTime;
        if (ftPercent_3 > Mathf.Abs(m_ftTurnNum_3))
        {
            ftPercent_3 = Mathf.Abs(m_ftTurnNum_3);
        }

        // With nothing pending, the else branch runs with a step of 0, which changes nothing.
        if (m_ftTurnNum_1 > 0)
        {
            m_Layer_1.transform.Rotate(new Vector3(0, 0, ftPercent_1));
            m_ftTurnNum_1 -= ftPercent_1;

            UpdateFarBG(-ftPercent_1);
        }
        else
        {
            m_Layer_1.transform.Rotate(new Vector3(0, 0, -ftPercent_1));
            m_ftTurnNum_1 += ftPercent_1;

            UpdateFarBG(ftPercent_1);
        }

        if (m_ftTurnNum_2 > 0)
        {
            m_Layer_2.transform.Rotate(new Vector3(0, 0, ftPercent_2));
            m_ftTurnNum_2 -= ftPercent_2;
        }
        else
        {
            m_Layer_2.transform.Rotate(new Vector3(0, 0, -ftPercent_2));
            m_ftTurnNum_2 += ftPercent_2;
        }

        if (m_ftTurnNum_3 > 0)
        {
            m_Layer_3.transform.Rotate(new Vector3(0, 0, ftPercent_3));
            m_ftTurnNum_3 -= ftPercent_3;
        }
        else
        {
            m_Layer_3.transform.Rotate(new Vector3(0, 0, -ftPercent_3));
            m_ftTurnNum_3 += ftPercent_3;
        }

        // update player
        if (m_ftTurnNum_1 > 0.01f)
        {
            // The figure follows layer 1. More than 0.01 degrees pending in the positive direction
            // sends SetMoveDir 1, a negative amount sends 0, and anything near zero stops it.
            m_UserObj.SendMessage("SetMoveDir", 1, SendMessageOptions.DontRequireReceiver);
        }
        else if (m_ftTurnNum_1 < -0.01f)
        {
            m_UserObj.SendMessage("SetMoveDir", 0, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // Both messages are sent on every frame the map is at rest.
            m_UserObj.SendMessage("Stop", SendMessageOptions.DontRequireReceiver);
            m_UI.GetComponent<Base>().m_WorldMapWindow.SendMessage("ShowCenterButtonGroup", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Converts a layer-1 turn in degrees to a fraction of a full turn, then scrolls m_FarBG_0 by
    /// 0.2 and m_FarBG_1 by 0.1 of that fraction. For example, -27 degrees gives -0.075, which
    /// moves offset 0 by -0.015 and offset 1 by -0.0075.
    /// </summary>
    void UpdateFarBG(float ftPercent)
    {
        ftPercent /= 360;

        m_ftOffset_0 += ftPercent * 0.2f;
        m_ftOffset_1 += ftPercent * 0.1f;

        m_FarBG_0.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(m_ftOffset_0, 0));
        m_FarBG_1.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(m_ftOffset_1, 0));
    }

    /// <summary>
    /// Adds horizontal drag scaled by screen height, so 100 pixels on a 1000-pixel-high screen adds
    /// 0.2. Drags are ignored while a reveal plays.
    /// </summary>
    void DragEvent(Vector2 delta)
    {
        if (m_bLock == true)
            return;

        m_ftDragDistance += delta.x / Screen.height * 2;
    }

    /// <summary>
    /// On release, a leftward swipe (negative distance) steps to the next point and a rightward one
    /// steps to the previous point. Either turns the layers by 36 degrees times each rate and hides
    /// the center buttons until Update_BG comes to rest. A target beyond nMaxActivePoint shows the
    /// tip window instead.
    /// </summary>
    void PressEvent(bool isDown)
    {
        if (m_bLock == true)
            return;

        int Mission = GameData.MissionID_To_MissionPointID(Singleton<PlayerHelper>.InStance().mPoint);

        // Pressing down does nothing; only the release acts.
        if (false == isDown)
        {
            if (m_ftDragDistance < -0.01f)
            {
                m_ftDragDistance = 0;

                Mission += 1;
                if (Mission > m_nFinalPoint)
                {
                    Mission = m_nFirstPoint;
                }
                if (Mission <= Singleton<PlayerHelper>.InStance().nMaxActivePoint)
                {
                    MissionPoint mp = Singleton<MapHelper>.InStance().FindMapMissionPoint(Mission);
                    if (mp != null)
                    {
                        Singleton<PlayerHelper>.InStance().mPoint = mp.nMissionID;
                    }

                    m_ftTurnNum_1 += 36 * m_ftTurnRate_1;
                    m_ftTurnNum_2 += 36 * m_ftTurnRate_2;
                    m_ftTurnNum_3 += 36 * m_ftTurnRate_3;

                    m_UI.GetComponent<Base>().m_WorldMapWindow.SendMessage("HideCenterButtonGroup", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    m_UI.GetComponent<Base>().m_NewbieTipWindow.SetActive(true);
                    m_UI.GetComponent<Base>().m_NewbieTipWindow.SendMessage("Reset", "需要完成这一关任务才能去下一关哦！", SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (m_ftDragDistance > 0.01f)
            {
                m_ftDragDistance = 0;

                // Going back wraps from m_nFirstPoint to m_nFinalPoint, which still has to pass
                // the unlock check below.
                Mission -= 1;
                if (Mission < m_nFirstPoint)
                {
                    Mission = m_nFinalPoint;
                }
                if (Mission <= Singleton<PlayerHelper>.InStance().nMaxActivePoint)
                {
                    MissionPoint mp = Singleton<MapHelper>.InStance().FindMapMissionPoint(Mission);
                    if (mp != null)
                    {
                        Singleton<PlayerHelper>.InStance().mPoint = mp.nMissionID;
                    }
                    m_ftTurnNum_1 -= 36 * m_ftTurnRate_1;
                    m_ftTurnNum_2 -= 36 * m_ftTurnRate_2;
                    m_ftTurnNum_3 -= 36 * m_ftTurnRate_3;

                    m_UI.GetComponent<Base>().m_WorldMapWindow.SendMessage("HideCenterButtonGroup", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    m_UI.GetComponent<Base>().m_NewbieTipWindow.SetActive(true);
                    m_UI.GetComponent<Base>().m_NewbieTipWindow.SendMessage("Reset", "需要完成这一关任务才能去下一关哦！", SendMessageOptions.DontRequireReceiver);
                }
            }
        }       
    }
}
