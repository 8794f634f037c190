/*
 * Runs the shop scene. Each frame it may spawn a random NPC prefab at one of two entries, handing
 * it an NpcInitInfo route of entry, exit and the In and Out waypoints. GetItemPosList lets a
 * caller pick a counter whose slot in ShopHelper's mOffLineSaleItemID is positive.
 * ExecBuyLogicStand drops coin prefabs one at a time from the four coin counters. Reset lays out
 * the counters and rebuilds the floor and carpet from ShopHelper's IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class AinShop : MonoBehaviour {

    public GameObject m_Money_Prefab_0;
    public GameObject m_Money_Prefab_1;
    public GameObject m_Money_Prefab_2;
    public GameObject m_Money_Prefab_3;
    public GameObject m_Entry_0;
    public GameObject m_Entry_1;
    public GameObject m_In_0;
    public GameObject m_In_1;
    public GameObject m_Out_0;
    public GameObject m_Out_1;
    public GameObject m_CounterLeft;
    public GameObject m_CounterRight;

    public List<GameObject> m_NpcPrefab = new List<GameObject>();
    public List<GameObject> m_CounterList = new List<GameObject>();

    public GameObject m_Floor_Point;
    GameObject m_Floor_Obj = null;
    public GameObject m_Carpet_Point;
    GameObject m_Carpet_Obj = null;

    /// <summary>
    /// Starting far in the past makes the first spawn check pass on the first frame, so one NPC
    /// appears at once and then one every m_ftNpcInterval seconds.
    /// </summary>
    float m_ftLastNpcTime = -3600;
    public float m_ftNpcInterval = 5;
    
    uint nCash = 0;
    /// <summary>
    /// Coins still to drop, one counter per denomination; ExecBuyLogicStand lowers each counter
    /// once per coin it spawns.
    /// </summary>
    uint nCoinNum1000 = 0;
    uint nCoinNum100 = 0;
    uint nCoinNum10 = 0;
    uint nCoinNum1 = 0;
    
    
    /// <summary>
    /// Coin spawn point used by ExecBuyLogicStand. standTime is the earliest time the next coin may
    /// drop, and delay is the gap between coins.
    /// </summary>
    Vector3 vPos = Vector3.zero;
    float standTime = 0f;
    float delay = 0.1f;

    // Update is called once per frame
    void Update ()
    {
        CreateNpc();
    }

    void CreateNpc()
    {
        // Compares with the time of the last spawn, so with an interval of 5 and a last spawn at
        // 10.0 the next spawn happens on the first frame after 15.0.
        if (m_ftLastNpcTime + m_ftNpcInterval < Time.time)
        {
            m_ftLastNpcTime = Time.time;

            NpcInitInfo info = new NpcInitInfo();

            // The int overload of Random.Range excludes 100, so rnd is 0 to 99 and each direction
            // has an even chance. The In and Out waypoints are the same for both directions; only
            // the start and end entries swap.
            int rnd = UnityEngine.Random.Range(0, 100);
            if (rnd < 50)
            {
                info.nInitDir = NpcMoveDir.nRight;
                info.vStart = m_Entry_0.transform.position;
                info.vEnd = m_Entry_1.transform.position;
                info.vIn_0 = m_In_0.transform.position;
                info.vIn_1 = m_In_1.transform.position;
                info.vOut_0 = m_Out_0.transform.position;
                info.vOut_1 = m_Out_1.transform.position;
            }
            else
            {
                info.nInitDir = NpcMoveDir.nLeft;
                info.vStart = m_Entry_1.transform.position;
                info.vEnd = m_Entry_0.transform.position;
                info.vIn_0 = m_In_0.transform.position;
                info.vIn_1 = m_In_1.transform.position;
                info.vOut_0 = m_Out_0.transform.position;
                info.vOut_1 = m_Out_1.transform.position;
            }

            // Picks any prefab in the list at random; the list must not be empty.
            int cnt = UnityEngine.Random.Range(0, m_NpcPrefab.Count);
            GameObject npc = (GameObject)GameObject.Instantiate(m_NpcPrefab[cnt], info.vStart, Quaternion.identity);
            // Init goes out before the NPC is parented to the shop. DontRequireReceiver keeps a
            // prefab without an Init method from raising an error.
            npc.SendMessage("Init", info, SendMessageOptions.DontRequireReceiver);
            npc.transform.parent = this.gameObject.transform;
        }
    }

    /// <summary>
    /// Returns false with a zero position when no sale slot is active. Otherwise it returns true
    /// with the position of a random active slot's counter.
    /// </summary>
    public bool GetItemPosList(out Vector3 vPos)
    {
        vPos = Vector3.zero;

        List<int> ActiveIDs = new List<int>();

        // A slot counts as active when its ID is above zero. Its index is used directly as an
        // index into m_CounterList, so the counter list must be at least as long as the ID array.
        for (int i = 0; i < ShopHelper.InStance().mOffLineSaleItemID.Length; ++i)
        {
            if (ShopHelper.InStance().mOffLineSaleItemID[i] > 0)
            {
                ActiveIDs.Add(i);
            }
        }

        if (ActiveIDs.Count == 0)
        {
            return false;
        }
        else
        {
            int tmpIndex = UnityEngine.Random.Range(0, ActiveIDs.Count); ;

            int itemIndex = ActiveIDs[tmpIndex];
            
            // The height is taken from m_In_1 so the target sits at the NPCs' walking height, not
            // at the counter's height. Example: a counter at (2, -7.1, 19) with m_In_1 at y = -3
            // gives (2, -3, 19).
            vPos = m_CounterList[itemIndex].transform.position;
            vPos.y = m_In_1.transform.position.y;
            
            return true;
        }
    }

    void ExecBuyLogicStand()
    {
        // Every branch that fires pushes standTime forward, so the later branches fail their time
        // check in the same call. At most one coin spawns per call, largest denomination first.
        // Example: 2 hundreds and 1 one, called each frame, give prefab 2, prefab 2, then prefab
        // 0, at least 0.1 s apart.
        if (nCoinNum1000 > 0 && Time.time >= standTime)
        {
            standTime = Time.time + delay;
            GameObject money_0 = (GameObject)GameObject.Instantiate(m_Money_Prefab_3, vPos, Quaternion.identity);
            money_0.transform.parent = this.gameObject.transform;
            nCoinNum1000--;
        }
        if (nCoinNum100 > 0 && Time.time >= standTime)
        {
            standTime = Time.time + delay;
            GameObject money_0 = (GameObject)GameObject.Instantiate(m_Money_Prefab_2, vPos, Quaternion.identity);
            money_0.transform.parent = this.gameObject.transform;
            nCoinNum100--;
        }
        if (nCoinNum10 > 0 && Time.time >= standTime)
        {
            standTime = Time.time + delay;
            GameObject money_0 = (GameObject)GameObject.Instantiate(m_Money_Prefab_1, vPos, Quaternion.identity);
            money_0.transform.parent = this.gameObject.transform;
            nCoinNum10--;
        }
        if (nCoinNum1 > 0 && Time.time >= standTime)
        {
            standTime = Time.time + delay;
            GameObject money_0 = (GameObject)GameObject.Instantiate(m_Money_Prefab_0, vPos, Quaternion.identity);
            money_0.transform.parent = this.gameObject.transform;
            nCoinNum1--;
        }
    }

    /// <summary>
    /// Restarts the NPC timer so the next NPC comes one interval later. It then places every
    /// counter, shows only the first nCnt and rebuilds the decor.
    /// </summary>
    void Reset()
    {
        m_ftLastNpcTime = Time.time;

        int nCnt = 3;
        Vector3 vPos = Vector3.zero;
        float ftBetweenDis = 2;
        vPos = new Vector3(0, -7.1f, 19);
        // Centres the row on x = 0. With 3 counters 2 apart, the start is 0 - 2 * 0.5 * 2 = -2,
        // giving x = -2, 0 and 2. Counters past index 2 keep stepping right to 4, 6 and so on, but
        // are hidden.
        vPos.x -= (nCnt - 1) * 0.5f * ftBetweenDis;

        for (int i = 0; i < m_CounterList.Count; ++i)
        {
            m_CounterList[i].transform.position = vPos;
            vPos.x += ftBetweenDis;

            if (i < nCnt)
            {
                m_CounterList[i].SetActive(true);
            }
            else
            {
                m_CounterList[i].SetActive(false);
            }
        }
        
        // The end pieces sit 1.35 outside the first and last visible counters, at x = -3.35 and
        // 3.35. Indexing nCnt - 1 needs at least three counters in the list.
        Vector3 vLeft = m_CounterList[0].transform.position;
        vLeft.x -= 1.35f;
        m_CounterLeft.transform.position = vLeft;
        
        Vector3 vRight = m_CounterList[nCnt - 1].transform.position;
        vRight.x += 1.35f;
        m_CounterRight.transform.position = vRight;
        
        SetFloor(ShopHelper.InStance().mFloorID);
        SetCarpet(ShopHelper.InStance().mCarpetID);
    }

    void SetFloor(int nID)
    {
        // Removes the previous floor first, so repeated calls never stack floors.
        if (null != m_Floor_Obj)
        {
            GameObject.Destroy(m_Floor_Obj);
            m_Floor_Obj = null;
        }

        // The prefab path is built from the ID. If no prefab exists for that ID, the shop is left
        // with no floor.
        UnityEngine.Object floorResource = Resources.Load(string.Format("shop/prefab/floor-{0}", nID));
        if (null != floorResource)
        {
            m_Floor_Obj = (GameObject)GameObject.Instantiate(floorResource, m_Floor_Point.transform.position, m_Floor_Point.transform.rotation);
            m_Floor_Obj.transform.parent = this.gameObject.transform;
        }
    }

    /// <summary>
    /// Same pattern as SetFloor: drop the old carpet, then load carpet-{ID} at the carpet point and
    /// parent it to the shop.
    /// </summary>
    void SetCarpet(int nID)
    {
        if (null != m_Carpet_Obj)
        {
            GameObject.Destroy(m_Carpet_Obj);
            m_Carpet_Obj = null;
        }

        UnityEngine.Object carpetResource = Resources.Load(string.Format("shop/prefab/carpet-{0}", nID));
        if (null != carpetResource)
        {
            m_Carpet_Obj = (GameObject)GameObject.Instantiate(carpetResource, m_Carpet_Point.transform.position, m_Carpet_Point.transform.rotation);
            m_Carpet_Obj.transform.parent = this.gameObject.transform;
        }
    }

    /// <summary>
    /// Both handlers pass the same scene name to StatAgent, so each enable is paired with a
    /// matching quit on disable.
    /// </summary>
    void OnEnable ()
    {
        StatAgent.EntryScene("Dianpu");
    }

    void OnDisable()
    {
        StatAgent.QuitScene("Dianpu");
    }
}
