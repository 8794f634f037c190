/*
 * Runs the countdown shown before a 1v1 round. Reset records the start time, and Update maps the
 * seconds since then onto six stages, one per second. CustomEvent shows the ready image, then 3,
 * 2, 1 and go; at stage 5 it hides this panel and sends Play_Start to the play, clothing-change
 * and gaming windows. Reset must be called each time the countdown should start again.
 */
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class OneVsOne_ReadyToGo : MonoBehaviour
{
    public GameObject m_Ready_Obj = null;

    public GameObject m_3_Obj = null;

    public GameObject m_2_Obj = null;

    public GameObject m_1_Obj = null;

    public GameObject m_Go_Obj = null;

    /// <summary>
    /// Time.time of the last Reset; Update measures elapsed seconds from it.
    /// </summary>
    float m_ftTime;
    /// <summary>
    /// Highest stage already handled; -1 means none, so stage 0 runs on the first frame after
    /// Reset.
    /// </summary>
    int m_nProgress = -1;

    void Start()
    {
        
    }

    void Update()
    {

        // E.g. 2.4 s after Reset selects stage 2, which shows only the "2" object.
        float dt = Time.time - m_ftTime;
        if (dt < 1.0f)
        {
            CustomEvent(0);
        }
        else if (dt < 2.0f)
        {
            CustomEvent(1);
        }
        else if (dt < 3.0f)
        {
            CustomEvent(2);
        }
        else if (dt < 4.0f)
        {
            CustomEvent(3);
        }
        else if (dt < 5.0f)
        {
            CustomEvent(4);
        }
        else
        {
            CustomEvent(5);
        }


    }

    void CustomEvent(int nProgress)
    {
        GameObject oUI = GameObject.FindWithTag("UI");

        // Stages only move forward and each runs once; this return also stops stage 5 from
        // repeating on every frame after it has run.
        if (m_nProgress >= nProgress)
        {
            return;
        }
        // A late frame can skip a stage, e.g. going from 0.5 s to 2.3 s runs stage 2 without stage
        // 1; each case sets all five objects itself, so the display still matches the stage.
        m_nProgress = nProgress;
        switch (m_nProgress)
        {
            case 0:
                {
                    m_Ready_Obj.SetActive(true);
                    m_3_Obj.SetActive(false);
                    m_2_Obj.SetActive(false);
                    m_1_Obj.SetActive(false);
                    m_Go_Obj.SetActive(false);
                }
                break;
            case 1:
                {
                    m_Ready_Obj.SetActive(false);
                    m_3_Obj.SetActive(true);
                    m_2_Obj.SetActive(false);
                    m_1_Obj.SetActive(false);
                    m_Go_Obj.SetActive(false);
                }
                break;
           
            case 2:
                {
                    m_Ready_Obj.SetActive(false);
                    m_3_Obj.SetActive(false);
                    m_2_Obj.SetActive(true);
                    m_1_Obj.SetActive(false);
                    m_Go_Obj.SetActive(false);
                }
                break;
            case 3:
                {
                    m_Ready_Obj.SetActive(false);
                    m_3_Obj.SetActive(false);
                    m_2_Obj.SetActive(false);
                    m_1_Obj.SetActive(true);
                    m_Go_Obj.SetActive(false);
                }
                break;
            case 4:
                {
                    m_Ready_Obj.SetActive(false);
                    m_3_Obj.SetActive(false);
                    m_2_Obj.SetActive(false);
                    m_1_Obj.SetActive(false);
                    m_Go_Obj.SetActive(true);
                }
                break;
            case 5:
                {
                    m_Ready_Obj.SetActive(false);
                    m_3_Obj.SetActive(false);
                    m_2_Obj.SetActive(false);
                    m_1_Obj.SetActive(false);
                    m_Go_Obj.SetActive(false);

                    //进入1v1 Play界面
                    oUI.GetComponent<Base>().m_1v1_ReadyToGo.SetActive(false);

                    // This panel is deactivated first, which ends its Update calls; three windows
                    // then each receive Play_Start.
                    oUI.GetComponent<Base>().m_1v1_Play.SendMessage("Play_Start", SendMessageOptions.DontRequireReceiver);
                    oUI.GetComponent<Base>().m_ChangeClothing.SendMessage("Play_Start", SendMessageOptions.DontRequireReceiver);
                    oUI.GetComponent<Base>().m_GamingWindow.SendMessage("Play_Start", SendMessageOptions.DontRequireReceiver);

                }
                break;
            default:
                break;

        }


    }

    void Reset()
    {
        m_ftTime = Time.time;
        m_nProgress = -1;
        
    }


}
