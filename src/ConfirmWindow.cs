/*
 * Shows a given message on the info label; Clear empties it and sends ScaleEnd to the scripts on
 * this same object.
 */
using UnityEngine;

public class ConfirmWindow : MonoBehaviour
{
    public GameObject m_InfoLabel;

    void Reset(string strTemp)
    {
        m_InfoLabel.GetComponent<UILabel>().text = strTemp;
    }

    void Clear()
    {
        m_InfoLabel.GetComponent<UILabel>().text = string.Empty;

        this.SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
    }
}
