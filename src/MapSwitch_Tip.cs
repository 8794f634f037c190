/*
 * On click, shows the achieve tip window with the name of map m_nMapID and its nPassA count;
 * nothing happens if the map is not found.
 */
using UnityEngine;

public class MapSwitch_Tip : MonoBehaviour
{
    public int m_nMapID;

    void OnClick()
    {
        MissionMap mm = Singleton<MapHelper>.InStance().FindMissionMap(m_nMapID);
        if (mm == null)
        {
            return;
        }

        string strtip = string.Format("未解锁，需要在 {0} 地图获得 {1} 个A级以上评价", mm.strName, mm.nPassA);


        GameObject baseObj = GameObject.FindWithTag("UI");
        // Deactivating before activating restarts the window even if it is already open, and Reset
        // then hands it the text.
        baseObj.GetComponent<Base>().m_AchieveTipWindow.SetActive(false);
        baseObj.GetComponent<Base>().m_AchieveTipWindow.SetActive(true);
        baseObj.GetComponent<Base>().m_AchieveTipWindow.SendMessage("Reset", strtip, SendMessageOptions.DontRequireReceiver);
    }
}
