/*
 * Holds the loaded level and background for the mission map. ChangeLevel clears both and resets
 * the scroll position, then loads the level and background prefabs named after the player's
 * current map. The level is parented under the scrolling m_PosObj, while Update moves the
 * background to a tenth of that object's position.
 */
using UnityEngine;

using LitJson;

public class MissionMapWindow : MonoBehaviour
{
    // 大地图移动的坐标系对象
    public GameObject m_PosObj;

    private GameObject m_Map_Obj;
    private GameObject m_BG_Obj;

    void Update()
    {
        Vector3 posBG = m_PosObj.transform.position;
        // This gives a parallax effect; e.g. m_PosObj at (2, -1, 0) puts the background at (0.2,
        // -0.1, 0).
        posBG *= 0.1f;
        if (null != m_BG_Obj) // 杂物在退出大地图的时候可能还在运行.
        {
            m_BG_Obj.transform.position = posBG;
        }
    }

    void ChangeLevel()
    {
        DeleteLevel();

        // Loads are asynchronous: each callback destroys whatever instance its field still holds
        // before creating its own, and a null prefab leaves the field null.
        DownloadManager.GetInit().LoadGameObject(string.Format("level-{0}", Singleton<PlayerHelper>.InStance().nMap), prefab_Level =>
        {
            if (null != m_Map_Obj)
            {
                Destroy(m_Map_Obj);
                m_Map_Obj = null;
            }

            if (null != prefab_Level)
            {
                m_Map_Obj = (GameObject)Instantiate(prefab_Level);
                m_Map_Obj.transform.parent = m_PosObj.transform;
            }
        });

        DownloadManager.GetInit().LoadGameObject(string.Format("bg-{0}", Singleton<PlayerHelper>.InStance().nMap), prefab_BG =>
        {
            if (null != m_BG_Obj)
            {
                Destroy(m_BG_Obj);
                m_BG_Obj = null;
            }

            if (null != prefab_BG)
            {
                m_BG_Obj = (GameObject)Instantiate(prefab_BG);
                m_BG_Obj.transform.parent = transform;
            }
        });
    }

    void DeleteLevel()
    {
        m_PosObj.transform.position = Vector3.zero;
        SendMessage("SetDest_X", 0.0f, SendMessageOptions.DontRequireReceiver);
        SendMessage("SetDest_Y", 0.0f, SendMessageOptions.DontRequireReceiver);

        if (null != m_Map_Obj)
        {
            Destroy(m_Map_Obj);
            m_Map_Obj = null;
        }

        if (null != m_BG_Obj)
        {
            Destroy(m_BG_Obj);
            m_BG_Obj = null;
        }
    }
}
