/*
 * Represents one map entry in the map switch window. Refresh_Element shows its name, its
 * current-map marker and whether it can be clicked. A click on another map opens a loading
 * overlay, and 1.25 seconds later EventFun moves the player to that map's first point and sends
 * ChangeLevel to Base.
 */
using UnityEngine;

public class MapSwitch_Element : MonoBehaviour
{
    public int m_nMapID;

    public GameObject m_CurMap_Sign;
    public GameObject m_Name_Label;

    void Refresh_Element()
    {
        MissionMap mm = Singleton<MapHelper>.InStance().FindMissionMap(m_nMapID);
        if (mm == null)
        {
            return;
        }

        m_Name_Label.GetComponent<UILabel>().text = mm.strName;

        if (m_nMapID == Singleton<PlayerHelper>.InStance().nMap)
            m_CurMap_Sign.SetActive(true);
        else
            m_CurMap_Sign.SetActive(false);

        // Without an enabled collider the entry receives no clicks, so maps with isActive 0 or
        // less cannot be picked.
        if (mm.isActive > 0)
            GetComponent<BoxCollider>().enabled = true;
        else
            GetComponent<BoxCollider>().enabled = false;

        // Turning the object off and on again makes its components run OnDisable and OnEnable once
        // more.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    void OnClick()
    {
        MissionMap mm = Singleton<MapHelper>.InStance().FindMissionMap(m_nMapID);
        if (mm == null)
        {
            return;
        }

        // Clicking the map the player is already on does nothing.
        if (m_nMapID == Singleton<PlayerHelper>.InStance().nMap)
            return;

        SmallLoading.GetInit().Open(1.3f,true,true);
        Invoke("EventFun", 1.25f);
    }

    void EventFun()
    {
        MissionMap mm = Singleton<MapHelper>.InStance().FindMissionMap(m_nMapID);
        if (mm == null)
        {
            return;
        }

        GameData.m_nCurPoint = mm.nFirstPoint;
        MissionPoint mp = Singleton<MapHelper>.InStance().FindMapMissionPoint(GameData.m_nCurPoint);
        if (mp != null)
        {
            // A mission ID of 0 leaves the player's current mPoint unchanged.
            if ( mp.nMissionID != 0 )
                Singleton<PlayerHelper>.InStance().mPoint = mp.nMissionID;
        }

        Singleton<PlayerHelper>.InStance().nMap = m_nMapID;

        Base.GetInit().m_MapSwitchWindow.SetActive(false);

        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }
}
