/*
 * Displays one day's login prize. SetData picks the icon from the item type and fills the day and
 * amount labels, and SelectFlag shows or hides the selection marker.
 */
using UnityEngine;

public class LogInPrize_Element : MonoBehaviour {

    public GameObject m_Icon_Obj;
    public GameObject m_Num_Obj;

    public GameObject m_Day_Obj;

    public GameObject m_Select_Obj;

    private DailyAttendPrize m_Data = new DailyAttendPrize();

    void SetData(DailyAttendPrize data)
    {
        m_Data = data;

        // Only money and gem types get an icon; any other type clears the sprite name.
        switch ((EGameItemType)(m_Data.type))
        {
            case EGameItemType.EITEM_TYPE_MONEY:
                {
                    m_Icon_Obj.GetComponent<UISprite>().spriteName = "money";
                }
                break;
            case EGameItemType.EITEM_TYPE_GEM:
                {
                    m_Icon_Obj.GetComponent<UISprite>().spriteName = "gem";
                }
                break;
            default:
                {
                    m_Icon_Obj.GetComponent<UISprite>().spriteName = string.Empty;
                }
                break;
        }
        // days is shown plus one, so days 0 displays as day 1 and days 6 as day 7.
        m_Day_Obj.GetComponent<UILabel>().text = string.Format("第{0}天",m_Data.days + 1);
        m_Num_Obj.GetComponent<UILabel>().text = string.Format("{0}",m_Data.num);
    }

    void SelectFlag(bool bShow)
    {
        if (bShow)
            m_Select_Obj.SetActive(true);
        else
            m_Select_Obj.SetActive(false);
    }
}
