/*
 * Keeps the title label set to the player's name every frame, and on Reset broadcasts
 * RefreshNewbie to its children.
 */
using UnityEngine;
using LitJson;

public class MainWindow : MonoBehaviour
{
    bool m_bGetLogInPrize = false;

    public GameObject m_Title_Label; 

    private void Update()
    {
        m_Title_Label.GetComponent<UILabel>().text = Singleton<PlayerHelper>.InStance().mName;
    }

    void Reset()
    {
        BroadcastMessage("RefreshNewbie",SendMessageOptions.DontRequireReceiver);

        // The flag makes the log line appear only once per component instance.
        if (!m_bGetLogInPrize)
        {
            m_bGetLogInPrize = true;

            DebugLogManager.Log("申请每日登录奖励");
        }
    }
}
