/*
 * Redraws money, gems and power every frame, with power shown as current/max such as 40/100.
 * Reading PlayerHelper on each frame means the labels need no change events.
 */
using UnityEngine;
using LitJson;

public class PlayerWindow : MonoBehaviour
{
    public GameObject m_MoneyLabel;
    public GameObject m_GemLabel;
    public GameObject m_PowerLabel;

    void Update()
    {
        m_MoneyLabel.GetComponent<UILabel>().text = string.Format("{0}", PlayerHelper.InStance().GetMoney());
        m_GemLabel.GetComponent<UILabel>().text = string.Format("{0}", PlayerHelper.InStance().GetGem());
        m_PowerLabel.GetComponent<UILabel>().text = string.Format("{0}/{1}", PlayerHelper.InStance().GetPower(), PlayerHelper.InStance().GetPowerMax());
    }
}
