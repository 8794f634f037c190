/*
 * Shows one shared message box. Open stores the OK and Cancel actions, sets the text, and shows or
 * hides the Cancel button. Either button hides the box first and then runs its stored action, so
 * an action that calls Open again leaves the new message showing. GetInit returns the instance
 * registered in Awake or, when there is none, builds an inactive object with bare label and button
 * children.
 */
using UnityEngine;

/// <summary>
/// Message box with an OK button and, when asked for, a Cancel button; each button runs the action
/// given to Open and closes the box.
/// </summary>
public class CueWindow : MonoBehaviour
{
    public UILabel m_InfoLabel;
    public UIButton m_OkBtn;
    public UIButton m_CancelBtn;

    private CueDelegate m_OkEvent;
    private CueDelegate m_CancelEvent;

    private static CueWindow pInit = null;

    void Awake()
    {
        pInit = this;
    }

    void Start()
    {
        m_OkBtn.SetUpEvent(OkEvent, string.Empty);
        m_CancelBtn.SetUpEvent(CancelEvent, string.Empty);
    }

    public static CueWindow GetInit()
    {
        if (pInit == null)
        {
            GameObject obj = new GameObject("CueWindow");
            // Created inactive, so Awake and Start wait until Open first shows it; the buttons get
            // their handlers only in Start.
            obj.SetActive(false);
            pInit = obj.AddComponent<CueWindow>();
            pInit.m_InfoLabel = AddPart<UILabel>(obj, "InfoLabel");
            pInit.m_OkBtn = AddPart<UIButton>(obj, "OkBtn");
            pInit.m_CancelBtn = AddPart<UIButton>(obj, "CancelBtn");
        }
        return pInit;
    }

    static T AddPart<T>(GameObject box, string name) where T : Component
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = box.transform;
        return obj.AddComponent<T>();
    }

    public void Open(string strText, bool bTwoButtons = false, CueDelegate okEvent = null, CueDelegate cancelEvent = null)
    {
        // Both actions are replaced on every call, so an earlier action never carries over; a null
        // action makes its button only close the box.
        m_OkEvent = okEvent;
        m_CancelEvent = cancelEvent;
        gameObject.SetActive(true);
        m_InfoLabel.text = strText;
        m_CancelBtn.gameObject.SetActive(bTwoButtons);
        Debug.Log(strText);
    }

    void OkEvent(object obj)
    {
        gameObject.SetActive(false);
        if (m_OkEvent != null)
        {
            m_OkEvent();
        }
    }

    void CancelEvent(object obj)
    {
        gameObject.SetActive(false);
        if (m_CancelEvent != null)
        {
            m_CancelEvent();
        }
    }
}
