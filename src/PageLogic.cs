/*
 * SetPage shows a page indicator as current/max, for example 2/5.
 */
using UnityEngine;
using LitJson;

public class PageLogic : MonoBehaviour
{
    public GameObject m_Page_Label;

    void SetPage(PageNumInfo info)
    {
        m_Page_Label.GetComponent<UILabel>().text = string.Format("{0}/{1}", info.nCurPage, info.nMaxPage);
    }
}
