/*
 * Fills a notice panel from a list of announcements and fits its vertical range to the text. Reset
 * joins each title and body into one label, then sends SetMinTop, SetDest_Y, ResetForce and
 * SetMaxTop to components on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

public class GamePlacardWindow : MonoBehaviour
{

    public GameObject m_Label_Close;

    public GameObject m_Text_Label;

    float m_ftTop = 215f;

    /// <summary>
    /// Converts pixel amounts to the units passed in the range messages; 215 px gives about 0.336.
    /// </summary>
    float ftUIScale = 1.0f/640.0f;



    void Start()
    {
        m_Label_Close.GetComponent<UILabel>().text = "关闭";
    }

    void Reset(List<LadiesAnnouncement> tempList)
    {
        string strNewRow = string.Empty;

        for (int i = 0; i < tempList.Count; i ++)
        {
            strNewRow += tempList[i].title;
            strNewRow += "\n";
            strNewRow += tempList[i].ctx;
            strNewRow += "\n";
        }

        m_Text_Label.GetComponent<UILabel>().text = strNewRow;

        float ftMinTop = m_ftTop * ftUIScale;
        SendMessage("SetMinTop", ftMinTop, SendMessageOptions.DontRequireReceiver);

        float ftDestTop = ftMinTop;
        SendMessage("SetDest_Y", ftDestTop, SendMessageOptions.DontRequireReceiver);

        SendMessage("ResetForce", SendMessageOptions.DontRequireReceiver);

        // Label heights over 300 widen the range: a height of 500 gives an extra 200, so max is
        // 0.336 + 200/640 ≈ 0.648. A height of 300 or less gives a negative extra, and the clamp
        // below then keeps max equal to min.
        float ftExtraHeight = m_Text_Label.GetComponent<UILabel>().height - 300;
        float ftMaxTop = ftMinTop + ftExtraHeight * ftUIScale;
        if (ftMaxTop < ftMinTop)
        {
            ftMaxTop = ftMinTop;
        }
        SendMessage("SetMaxTop", ftMaxTop, SendMessageOptions.DontRequireReceiver);
    }

	void Close()
	{
		gameObject.SetActive(false);
	}
}
