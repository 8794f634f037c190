using UnityEngine;

/// <summary>
/// Message box with an OK button and, when asked for, a Cancel button; each button runs the action
/// given to Open and closes the box.
/// </summary>
public class CueWindow : MonoBehaviour
{
    public GameObject m_InfoLabel;
    public GameObject m_CancelBtn;

    private CueDelegate m_OkEvent;
    private CueDelegate m_CancelEvent;

    private static CueWindow pInit = null;

    void Awake()
    {
        pInit = this;
    }

    public static CueWindow GetInit()
    {
        if (pInit == null)
        {
            GameObject obj = new GameObject("CueWindow");
            pInit = obj.AddComponent<CueWindow>();
        }
        return pInit;
    }

    public void Open(string strText, bool bTwoButtons = false, CueDelegate okEvent = null, CueDelegate cancelEvent = null)
    {
        m_OkEvent = okEvent;
        m_CancelEvent = cancelEvent;
        gameObject.SetActive(true);
        // A box created by GetInit has no label or button objects.
        if (null != m_InfoLabel)
        {
            m_InfoLabel.GetComponent<UILabel>().text = strText;
        }
        if (null != m_CancelBtn)
        {
            m_CancelBtn.SetActive(bTwoButtons);
        }
        Debug.Log(strText);
    }

    void OkEvent()
    {
        gameObject.SetActive(false);
        if (m_OkEvent != null)
        {
            m_OkEvent();
        }
    }

    void CancelEvent()
    {
        gameObject.SetActive(false);
        if (m_CancelEvent != null)
        {
            m_CancelEvent();
        }
    }
}
