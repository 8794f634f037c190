/*
 * At Start, writes a fixed line about the top-ten prize, then three reward amounts taken from
 * entries 0 to 2 of mSessionPrize for competition theme 1. The labels tie those amounts to stages
 * three, six and ten.
 */
using UnityEngine;
using LitJson;

public class PrizeTip_Theme : MonoBehaviour
{
    public GameObject m_Label_Info_0;
    public GameObject m_Label_Info_1;
    public GameObject m_Label_Info_2;
    public GameObject m_Label_Info_3;

    void Start ()
    {
        m_Label_Info_0.GetComponent<UILabel>().text = "前10名可获得随机五星级服装一件哦，机不可失，失不再来。";

        CompetitionThemeDetail desc = CompetitionThemeTleHelper.InStance().FindCompetTheme(1);
        // If theme 1 is not found, the three reward labels keep their current text.
        if(null == desc)      return;
        m_Label_Info_1.GetComponent<UILabel>().text = string.Format("完成第三关奖励 {0} 金币", desc.mSessionPrize[0]);
        m_Label_Info_2.GetComponent<UILabel>().text = string.Format("完成第六关奖励 {0} 金币", desc.mSessionPrize[1]);
        m_Label_Info_3.GetComponent<UILabel>().text = string.Format("完成第十关奖励 {0} 宝石", desc.mSessionPrize[2]);
    }
}
