/*
 * Acts as a timeout. Reset records the open time and the delay; once that delay has passed, Update
 * hides this window and opens the confirm window with a fixed message.
 */
using UnityEngine;

public class LoadingWindow : MonoBehaviour {

    private float m_ftOpenTime = 0.0f;
    private float m_ftDelay = 60.0f;

	void Update () 
    {
	    // Without a Reset, the open time stays 0 and the 60 s default counts from game start.
	    if (m_ftOpenTime + m_ftDelay < Time.time)
        {
            //结束了
            gameObject.SetActive(false);

            GameObject baseObj1 = GameObject.FindWithTag("UI");
            baseObj1.GetComponent<Base>().m_ConfirmWindow.SetActive(true);
            baseObj1.GetComponent<Base>().m_ConfirmWindow.SendMessage("Reset", "与服务器通信失败", SendMessageOptions.DontRequireReceiver);
        }
	}

    void Reset(float ftDelay)
    {
        m_ftDelay = ftDelay;
        m_ftOpenTime = Time.time;
    }
}
