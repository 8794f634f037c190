/*
 * Plays a timed effect sequence started by the MagicStart message. Update measures time since the
 * start and maps it to stages 0 to 3 at 0.6 s, 3.7 s and 5.0 s. CustomEvent runs each stage's
 * action once: show the effect, then show the UI's white cover, then send MagicEnd to the attire
 * magic window and hide the effect.
 */
using UnityEngine;

public class AttireMagic : MonoBehaviour {

    bool m_bActive = false;
    float m_ftTime = 0;
    int m_nProgress = -1;

    public GameObject m_Effect_Obj = null;

    // Update is called once per frame
    void Update ()
    {
        if (!m_bActive)
        {
            return;
        }

        // The bands are checked in order, so elapsed time picks exactly one stage. Example: 4.2 s
        // falls in the third band and asks for stage 2.
        float ftPassLen = Time.time - m_ftTime;
        if (ftPassLen < 0.6f)
        {
            CustomEvent(0);
        }
        else if (ftPassLen < 3.7f)
        {
            CustomEvent(1);
        }
        else if (ftPassLen < 5.0f)
        {
            CustomEvent(2);
        }
        else
        {
            CustomEvent(3);
        }
	}
    
    void CustomEvent(int nProgress)
    {
        // Progress only rises, so a stage's action runs once however many frames fall in its band.
        // If a long frame jumps straight to a later band, the skipped stages' actions never run.
        if (m_nProgress >= nProgress)
        {
            return;
        }

        m_nProgress = nProgress;

        GameObject ui_main = GameObject.FindWithTag("UI");

        switch (m_nProgress)
        {
            case 0:
                {
                    
                }
                break;
            case 1:
                {
                    m_Effect_Obj.SetActive(true);
                }
                break;
            case 2:
                {
                    ui_main.GetComponent<Base>().m_WhiteCover.SetActive(true);
                    ui_main.GetComponent<Base>().m_WhiteCover.SendMessage("Reset", 1, SendMessageOptions.DontRequireReceiver);
                }
                break;
            case 3:
                {
                    ui_main.GetComponent<Base>().m_AttireMagicWindow.SendMessage("MagicEnd", SendMessageOptions.DontRequireReceiver);
                    m_Effect_Obj.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Stops the sequence; progress returns to -1 so the next MagicStart replays every stage.
    /// </summary>
    void Reset()
    {
        m_bActive = false;
        m_ftTime = Time.time;
        m_nProgress = -1;
    }

    void MagicStart()
    {
        m_bActive = true;
        m_ftTime = Time.time;
        m_nProgress = -1;
    }
}
