/*
 * On click, opens the loading overlay and, 1.25 seconds later, moves from the mission screen to
 * the change-clothing screen. EventFun hides the mission confirm and mission windows, then looks
 * up the mission at the player's point, and stops if there is none. Otherwise it dresses the girl
 * from the mission's prefix IDs plus the player's own face parts, shows her on background 1, and
 * opens the change-clothing window in MissionChange mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionToChange : MonoBehaviour {

    void OnClick()
    {
        SmallLoading.GetInit().Open(1.3f, false, true);
        Invoke("EventFun", 1.25f);

    }

    private void EventFun()
    {
        Base.GetInit().m_MissionConfirm.SetActive(false);
        Base.GetInit().m_Mission.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Mission.SetActive(false);

        MissionHelper.MissionTle missionEntry = Singleton<MissionHelper>.InStance().FindMissionTle(Singleton<PlayerHelper>.InStance().mPoint);
        // The mission windows are already hidden at this point, so a missing mission leaves
        // neither screen open.
        if (missionEntry == null)
        {
            return;
        }

        // Copies the prefix array into a list for ConvertToAvtDataFromArray; a prefix of {3, 7}
        // becomes the list [3, 7].
        List<int> wearingList = new List<int>();

        for (int i = 0; i < missionEntry.mPrefix.Length; ++i)
        {
            wearingList.Add(missionEntry.mPrefix[i]);
        }

        AvtData avtData = GameData.ConvertToAvtDataFromArray(wearingList);
        // Eyes, mouth and tattoo come from the player, not the mission, and overwrite whatever the
        // conversion set.
        avtData.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes;
        avtData.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;
        avtData.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;

        Base.GetInit().m_Girl.SetActive(true);
        Base.GetInit().m_Girl.SendMessage("Reset", avtData, SendMessageOptions.DontRequireReceiver);

        Base.GetInit().m_Girl.SendMessage("Change_BG", 1, SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Girl.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);

        Base.GetInit().m_ChangeClothing.SetActive(true);
        Base.GetInit().m_ChangeClothing.SendMessage("Reset", EUI_Type.MissionChange, SendMessageOptions.DontRequireReceiver);

        // Only a mission with a nonzero mTimeLimit opens and resets the ready-to-go panel; a limit
        // of 0 skips it.
        if (missionEntry.mTimeLimit == 0)
        {

        }
        else
        {
            Base.GetInit().m_1v1_ReadyToGo.SetActive(true);
            Base.GetInit().m_1v1_ReadyToGo.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        }

        Base.GetInit().m_Cover_ChangeAttire.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
        
        // Missions 2 and 5 each show an extra cover, but only when FindMapMissionStatus finds no
        // status for the player's current point.
        if (missionEntry.mMissionID == 2)
        {
            MissionStatus missionStatus = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(Singleton<PlayerHelper>.InStance().mPoint);
            if (missionStatus == null)
            {
                Base.GetInit().m_Cover_ChangeAttire_2.SetActive(true);
                Base.GetInit().m_Cover_ChangeAttire_2.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            }            
        }

        if (missionEntry.mMissionID == 5)
        {
            MissionStatus missionStatus = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(Singleton<PlayerHelper>.InStance().mPoint);
            if (missionStatus == null)
            {
                Base.GetInit().m_Cover_ChangeAttire_3.SetActive(true);
                Base.GetInit().m_Cover_ChangeAttire_3.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            }
        }

    }
}
