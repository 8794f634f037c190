/*
 * Sets the window's fixed label texts on Start; Reset broadcasts Refresh_Element so each map entry
 * below it updates itself.
 */
using UnityEngine;


public class MapSwitchWindow : MonoBehaviour
{
    public GameObject m_Label_Title;
    public GameObject m_Label_Close;

    void Start()
    {
        m_Label_Title.GetComponent<UILabel>().text = "地图切换";
        m_Label_Close.GetComponent<UILabel>().text = "关闭";
    }

    void Reset()
    {
        BroadcastMessage("Refresh_Element", SendMessageOptions.DontRequireReceiver);
    }
}
