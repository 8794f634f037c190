/*
 * Controls a gift box on the map that can be claimed. SetElement enables the box's collider only
 * when its point has been reached and the box context shows a prize value of zero. ShowPoint
 * replays the box's appearance when its point is revealed, and SelectOne asks for the claim and
 * refreshes the box from the response.
 */
using UnityEngine;

using LitJson;

public class Present_Box : MonoBehaviour {
    public int m_nPresent_ID; // 物品箱ID

    public int m_nPointID;

    public GameObject m_Box_Obj;
    public GameObject m_Effect_Obj;
    
    private float m_ftLockTime = -3600;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Reset()
    {// 由外部触发
		SetElement();
    }

    void SetElement()
    {
        if (m_nPointID > Singleton<PlayerHelper>.InStance().nMaxActivePoint)
        {// 没有到点不可触发
            // Before the point is reached the collider is off, but the box stays visible and falls
            // through to the reshow below.
            m_Box_Obj.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            OutpostHelper.OutpostCtx ctx = Singleton<OutpostHelper>.InStance().FindOutpostCtx(m_nPresent_ID);
            if (ctx == null)
            {
                // No context hides the box; a non-zero prize value is handled the same way below.
                m_Box_Obj.SetActive(false);
                return;
            }
            else
                if (ctx.prize == 0)
                {
                    m_Box_Obj.GetComponent<BoxCollider>().enabled = true; // 可以触发
                }
                else
                {
                    m_Box_Obj.SetActive(false);
                    return;
                }
        }

        // Deactivating and then reactivating re-runs the box's enable callbacks.
        m_Box_Obj.SetActive(false);
        m_Box_Obj.SetActive(true);

        m_Effect_Obj.SetActive(false);
    }

    void ShowPoint(int nID)
    {
        // Every box receiving the broadcast is locked against clicks for five seconds.
        m_ftLockTime = Time.time;
        
        if (nID == m_nPointID)
        {
            m_Box_Obj.GetComponent<BoxCollider>().enabled = false;
            m_Box_Obj.SetActive(false);
            m_Box_Obj.SetActive(true);

            // 之所以重设是为了播放box的出现动画，还要再触发点击逻辑，所以使用3.5s延后停止
            Invoke("SetElement", 3.5f);
        }
    }

    void SelectOne()
    {
        if (m_ftLockTime + 5.0f > Time.time)
        {
            Debug.Log("新任务点激活，锁定中");
            return;
        }

        m_Effect_Obj.SetActive(true);
        Singleton<OutpostHelper>.InStance().OnAskGetOutpost(m_nPresent_ID, (resp)=> {

            // Only result 2 counts as success: each prize is shown and the box state is refreshed;
            // any other result code is passed to ShowNotice.
            int nRet = (int)resp["result"];
            if (nRet == 2)
            {
                for (int i = 0; i < resp["prizes"].Count; ++i)
                {
                    GameData.ShowItemGet(new ItemDesc{
                        type    = (int)resp["prizes"][i]["type"],
                        param   = (int)resp["prizes"][i]["param"]} );
                }

                SetElement();
            }
            else {
                GameData.ShowNotice(nRet);
            }
        });
    }
}
