/*
 * Displays one face option and applies it when chosen. SetBeautyData fills the icon and name from
 * a Beauty_Info. SelectOne writes that option's ID into the matching player face field and asks
 * the beauty background to show the face detail.
 */
using UnityEngine;

public class Beauty_Element : MonoBehaviour {
    public GameObject m_IconObj;
    public GameObject m_NameObj;

    private Beauty_Info m_Data = new Beauty_Info();

    private void SetBeautyData(Beauty_Info data) {
        m_Data = data;
        // The sprite name is a category prefix plus the ID, so type 1 with ID 3 gives mouth-3; an
        // unknown type keeps the old sprite but still updates the name.
        if (m_Data.nType == 0)
        {
            m_IconObj.GetComponent<UISprite>().spriteName = string.Format("eye-{0}", m_Data.nID);
        }
        else if (m_Data.nType == 1)
        {
            m_IconObj.GetComponent<UISprite>().spriteName = string.Format("mouth-{0}", m_Data.nID);
        }
        else if (m_Data.nType == 2)
        {
            m_IconObj.GetComponent<UISprite>().spriteName = string.Format("tattoo-{0}", m_Data.nID);
        }
        m_NameObj.GetComponent<UILabel>().text = m_Data.strName;
    }

    private void SelectOne() {
        switch (m_Data.nType)
        {
            case 0:
                Singleton<PlayerHelper>.InStance().mEyes = m_Data.nID;
                break;
            case 1:
                Singleton<PlayerHelper>.InStance().mMouth = m_Data.nID;
                break;
            case 2:
                Singleton<PlayerHelper>.InStance().mAdorn = m_Data.nID;
                break;
            default:
                break;
        }

        GameObject pUI = GameObject.FindWithTag("UI");
        pUI.GetComponent<Base>().m_Beauty_BG.SendMessage("ShowFaceDetail", true, SendMessageOptions.DontRequireReceiver);
    }
}
