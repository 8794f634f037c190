/*
 * At Start, fills five labels with fixed gem rewards by rank: 50, 40 and 30 for first to third, 20
 * for fourth to tenth, and 10 for eleventh to thirtieth.
 */
using UnityEngine;
using LitJson;

public class PrizeTip_Display : MonoBehaviour
{
    public GameObject m_Label_Info_0;
    public GameObject m_Label_Info_1;
    public GameObject m_Label_Info_2;
    public GameObject m_Label_Info_3;
    public GameObject m_Label_Info_4;

    void Start()
    {
        m_Label_Info_0.GetComponent<UILabel>().text = "第一名奖励 50 宝石";
        m_Label_Info_1.GetComponent<UILabel>().text = "第二名奖励 40 宝石";
        m_Label_Info_2.GetComponent<UILabel>().text = "第三名奖励 30 宝石";
        m_Label_Info_3.GetComponent<UILabel>().text = "第四~十名奖励 20 宝石";
        m_Label_Info_4.GetComponent<UILabel>().text = "第十一~三十名奖励 10 宝石";
    }
}
