/*
 * On a click, shows the achievement tip window with a not-yet-available notice. Turning the window
 * off and then on makes it run its disable and enable again, even when it is already open.
 */
using UnityEngine;

public class LockTip : MonoBehaviour
{
    void OnClick()
    {
        GameObject your_uiRoot = GameObject.FindWithTag("UI");

        your_uiRoot.GetComponent<Base>().m_AchieveTipWindow.SetActive(false);
        your_uiRoot.GetComponent<Base>().m_AchieveTipWindow.SetActive(true);
        your_uiRoot.GetComponent<Base>().m_AchieveTipWindow.SendMessage("Reset", "此功能暂未开放，敬请期待", SendMessageOptions.DontRequireReceiver);
    }
}
