/*
 * Runs the timed rapid-draw round. GamingStart resets the clock and the tap count. Update then
 * moves through three one-way stages by elapsed time: 0–3 s counts taps under a countdown, 3–4 s
 * shows the end text, and from 4 s the round stops, hides the tap effects and sends the tap total
 * to the game window's ExecGaming.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gaming_CrazyGold : MonoBehaviour {

    /// <summary>
    /// -1 means no stage has run yet, so the first Update after GamingStart enters stage 0.
    /// </summary>
    int m_nProgress = -1;

    bool m_bStart = false;

    float m_ftTime = 0.0f;

    int m_nClick = 0;

    public GameObject m_CountDown_Obj;

    public List<GameObject> m_EffectList = new List<GameObject>();

	void Update () 
    {
	    if (false == m_bStart)
        {
            return;
        }

        float dt = Time.time - m_ftTime;
        
        if (dt < 3.0f)
        {
            CustomEvent(0);
        }
        else if (dt < 4.0f)
        {
            CustomEvent(1);
        }
        else
        {
            CustomEvent(2);
        }

        if (m_nProgress == 0)
        {
            float ftTime = 3.0f - dt;
            if (ftTime < 0.0f)
            {
                ftTime = 0.0f;
            }
            m_CountDown_Obj.GetComponent<UILabel>().text = string.Format("倒计时：{0:f2}", ftTime);
        }
	}

    void CustomEvent(int nProgress)
    {
        // Stages only move forward, so each stage's actions run once per round even though Update
        // asks every frame.
        if (m_nProgress >= nProgress)
        {
            return;
        }

        m_nProgress = nProgress;

        switch (m_nProgress)
        {
            case 0:
                {
                }
                break;
            case 1:
                {
                    m_CountDown_Obj.GetComponent<UILabel>().text = "3秒连抽结束";
                }
                break;
            case 2:
                {
                    m_bStart = false;
                    m_CountDown_Obj.GetComponent<UILabel>().text = string.Empty;
                    for (int i = 0; i < m_EffectList.Count; i++)
                    {
                        m_EffectList[i].SetActive(false);
                    }

                    GameObject baseObj = GameObject.FindWithTag("UI");
                    baseObj.GetComponent<Base>().m_GamingWindow.SendMessage("ExecGaming", m_nClick, SendMessageOptions.DontRequireReceiver);
                }
                break;
            default:
                break;
        }
    }

    void GamingStart()
    {
        m_bStart = true;
        m_ftTime = Time.time;
        m_nProgress = -1;
        m_nClick = 0;
    }

    void Card_Click()
    {
        if (false == m_bStart)
        {
            return;
        }

        if (m_nProgress != 0)
        {
            return;
        }

        m_nClick++;

        // Cycles through eight effects starting at index 1, so the 8th tap uses index 0; the list
        // needs at least eight entries.
        int nIndex = m_nClick % 8;
        m_EffectList[nIndex].SetActive(false);
        m_EffectList[nIndex].SetActive(true);
    }
}
