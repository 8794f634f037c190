/*
 * Moves the player to the map that the current point leads to when clicked, behind a short loading
 * cover.
 */
using UnityEngine;

public class ToSwitchMap : MonoBehaviour {
    void OnClick()
    {
        SmallLoading.GetInit().Open(1.3f, true, true);

        // The switch runs at 1.25 s, inside the 1.3 s loading cover.
        Invoke("Exec_Switch", 1.25f);
    }

    void Exec_Switch()
    {
        MissionPoint point = Singleton<MapHelper>.InStance().FindMapMissionPoint(GameData.m_nCurPoint);
        if (point == null)
        {
            return;
        }

        MissionMap map = Singleton<MapHelper>.InStance().FindMissionMap(point.nToWhere);
        if (map == null)
        {
            return;
        }

        // A point that targets its own map does nothing, though the target map lookup above must
        // still succeed first.
        if (point.nToWhere == point.nMap)
        {// 自身不响应
            return;
        }


        // 小心，这里不是重新开始mission
        if (point.nToWhere > point.nMap) // 向前推进
        {
            // Moving forward lands on the target map's first point, moving back on its last; e.g.
            // a point on map 2 leading to map 3 sets the current point to map 3's nFirstPoint.
            GameData.m_nCurPoint = map.nFirstPoint;
        }
        else if (point.nToWhere < point.nMap)
        {// 退回之前
            GameData.m_nCurPoint = map.nLastPoint;
        }

        Singleton<PlayerHelper>.InStance().nMap = point.nToWhere;
        

        // 设置当前的Point信息
        MissionPoint ptMission = Singleton<MapHelper>.InStance().FindMapMissionPoint(GameData.m_nCurPoint);
        if (ptMission == null)
        {
        }
        else
        {
            if (ptMission.nMissionID != 0)
            {// 准备开始关卡
                Singleton<PlayerHelper>.InStance().mPoint = ptMission.nMissionID; // 选中需要开始的关卡
            }
        }

        
        // ChangeLevel is sent only after nMap and the current point have been updated.
        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }
}
