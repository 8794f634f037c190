/*
 * Plays the result screen of a PK challenge as a timed sequence. Reset stores the result, restarts
 * the clock and hides every reveal element. Update then maps the elapsed time to a stage, and
 * CustomEvent runs each stage once. The scores count up at 2 s, the winner marker appears at 5 s,
 * a gem reward is shown at 7 s when stars were won, and the exit button appears at 8 s.
 */
using UnityEngine;
using LitJson;

public class PK_UI : MonoBehaviour
{
    public GameObject m_Title_Label;
    public GameObject m_Win_Ain;
    public GameObject m_Win_Other;
    public GameObject m_Score_Ain;
    public GameObject m_Score_Other;
    public GameObject m_Name_Label_Ain;
    public GameObject m_Name_Label_Other;

    public GameObject m_Button_Exit;

    /// <summary>
    /// Start time of the sequence, set by Reset.
    /// </summary>
    private float m_ftTime;
    private SCRetChallengeResult m_Data = new SCRetChallengeResult();
    /// <summary>
    /// Last stage that has run. The value -1 means none, so stage 0 still counts as new after a
    /// Reset.
    /// </summary>
    private int m_nProgress = -1;

	// Use this for initialization
	void Start ()
    {
        m_Title_Label.GetComponent<UILabel>().text = "形象PK";
	}
	
	// Update is called once per frame
	void Update ()
    {
        // For example, 6 s after Reset the elapsed time falls between 5 and 7, so stage 2 is
        // requested.
        float ftOffsetTime = Time.time - m_ftTime;
        if (ftOffsetTime < 2.0f)         CustomEvent(0);
        else if (ftOffsetTime < 5.0f)    CustomEvent(1);
        else if (ftOffsetTime < 7.0f)    CustomEvent(2);
        else if (ftOffsetTime < 8.0f)    CustomEvent(3);
        else                             CustomEvent(4);
    }

    void CustomEvent(int nProgress)
    {
        GameObject ui_obj = GameObject.FindWithTag("UI");
        // Stages that are equal to or lower than the last one return here, so each stage runs at
        // most once. If a single frame jumps from 1 s to 9 s, only stage 4 runs and the reveals in
        // between are skipped.
        if(m_nProgress >= nProgress)    return;
        m_nProgress = nProgress;
        switch(m_nProgress)
        {
            case 0:
                break;
            case 1:
                {
                    // One ScoreInfo is used for both sends, and its fields are set again before
                    // the second one.
                    ScoreLerp.ScoreInfo si = new ScoreLerp.ScoreInfo();
                    si.bReset = true;
                    si.ftDestNum = m_Data.sscore;
                    m_Score_Ain.SetActive(true);
                    m_Score_Ain.SendMessage("SetDestNum", si, SendMessageOptions.DontRequireReceiver);
                    si.bReset = true;
                    si.ftDestNum = m_Data.score;
                    m_Score_Other.SetActive(true);
                    m_Score_Other.SendMessage("SetDestNum", si, SendMessageOptions.DontRequireReceiver);
                }
                break;
            case 2:
                {
                    Vector3 pos = Vector3.zero;
                    // A win value of 1 shows the Ain marker. Any other value shows the Other
                    // marker.
                    if (m_Data.win == 1)
                    {
                        m_Win_Ain.SetActive(true);
                        m_Win_Ain.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
						pos = m_Win_Ain.transform.position;  
                    }
                    else
                    {
                        m_Win_Other.SetActive(true);
                        m_Win_Other.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
						pos = m_Win_Other.transform.position;
                    }
                }
                break;
            case 3:
                {
                    // Stars are shown as gems of item type 4 from the challenge source. Nothing is
                    // shown when star is 0.
                    if(m_Data.star > 0)
                    {
                        ItemDesc item = new ItemDesc();
                        item.type = 4;  // ITEM_TYPE_GEM
                        item.FillParam((int)EGemApproach.EGEM_APPROACH_CHALLENGE, m_Data.star);
                        GameData.ShowItemGet(item);
                    }
                }
                break;
            case 4:
                {
                    m_Button_Exit.SetActive(true);
                }
                break;
            default:
                break;
        }
    }

    void HideAll()
    {
        m_Win_Ain.SetActive(false);
        m_Win_Other.SetActive(false);
        m_Score_Ain.SetActive(false);
        m_Score_Other.SetActive(false);
        m_Button_Exit.SetActive(false);
    }

    void Reset(SCRetChallengeResult data)
    {
        m_Data = data;
        m_ftTime = Time.time;
        m_nProgress = -1;
        m_Name_Label_Ain.GetComponent<UILabel>().text = PlayerHelper.InStance().mName;
        m_Name_Label_Other.GetComponent<UILabel>().text = data.name;
        // Hides every reveal element so the sequence starts from a blank screen.
        HideAll();
    }
}
