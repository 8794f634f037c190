/*
 * On click, hides the egg window, the girl and the mission score, then finds the mission at the
 * player's current point. If that mission has after-talk lines, the event window opens for it;
 * otherwise a loading overlay opens and the world map is shown 1.25 seconds later.
 */
using UnityEngine;

public class EggWindow_Close : MonoBehaviour {

    void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");
        UI_Obj.GetComponent<Base>().m_Egg.SetActive(false);
        // Each HideAll goes before its SetActive(false) because SendMessage does not reach
        // inactive objects.
        UI_Obj.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_Girl.SetActive(false);
        UI_Obj.GetComponent<Base>().m_MissionScore.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_MissionScore.SetActive(false);

        // 判断是否有剧情
        MissionHelper.MissionTle Mission_Tle = Singleton<MissionHelper>.InStance().FindMissionTle(Singleton<PlayerHelper>.InStance().mPoint);
        // When no mission exists for the point, neither the event window nor the world map is
        // opened.
        if (Mission_Tle != null)
        {
            if (Mission_Tle.mAfterTalk.Count > 0)
            {
                Base.GetInit().m_EventWindow.SetActive(true);
                Base.GetInit().m_EventWindow.SendMessage("Reset", Mission_Tle.mMissionID, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                SmallLoading.GetInit().Open(1.3f, false, true);
                // Invoke calls ToWorldMap by its name as a string, so a rename of that method must
                // also change this string.
                Invoke("ToWorldMap", 1.25f);
            }
        }

    }

    /// <summary>
    /// Shows and resets the world map, then asks the Base object to run ChangeLevel.
    /// </summary>
    private void ToWorldMap()
    {
        Base.GetInit().m_WorldMapWindow.SetActive(true);
        Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }
}
