/*
 * Shows one refit offer, either a floor or a carpet change with its gold price, as a list row, and
 * reacts when the row is selected. If the player lacks the gold, selection opens the gold pay-tip
 * window. Otherwise it opens the refit confirmation and brings up the shop and its scene with the
 * chosen floor or carpet applied. SetRefitData and SelectOne are both reached through SendMessage
 * and read the same m_Data, so SetRefitData has to run before a selection means anything. The
 * floor ID is tested before the carpet ID in both methods, so an entry with both set is treated as
 * a floor.
 */
using UnityEngine;

public class ShopRefit_Element : MonoBehaviour {
    public GameObject m_InfoLabel;
    private GameObject m_UI;
    /// <summary>
    /// Starts as a new ShopRefit rather than null, so SelectOne reached before SetRefitData still
    /// has an object to read.
    /// </summary>
    private ShopRefit m_Data = new ShopRefit();

    void SetRefitData(ShopRefit data) {
        m_Data = data;

        string str = System.String.Empty;
        // A nonzero floor ID wins over a carpet ID, and an entry with neither set leaves the label
        // empty.
        if (0 != m_Data.nFloorID)
        {
            str = System.String.Format("更换地板为：{0}，价格：{1}金币", m_Data.refitInfo.name, m_Data.refitInfo.money);
        }
        else if (0 != m_Data.nCarpetID)
        {
            str = System.String.Format("更换地毯为：{0}，价格：{1}金币", m_Data.refitInfo.name, m_Data.refitInfo.money);
        }
        m_InfoLabel.GetComponent<UILabel>().text = str;
    }

    void SelectOne() {
        // The UI root is found by tag on the first selection and cached for later ones.
        if (null == m_UI)
        {
            m_UI = GameObject.FindWithTag("UI");
        }

        if (0 != m_Data.nFloorID)
        {
            // The pay tip opens only when money is strictly below the price, so a player holding
            // exactly the price can proceed.
            if (Singleton<PlayerHelper>.InStance().GetMoney() < m_Data.refitInfo.money)
            {
                m_UI.GetComponent<Base>().m_PayTipWindow.SetActive(true);
                m_UI.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, SendMessageOptions.DontRequireReceiver);

            }
            else
            {
                m_UI.GetComponent<Base>().m_RefitConfirm.SetActive(true);
                m_UI.GetComponent<Base>().m_RefitConfirm.SendMessage("SetRefitData", m_Data, SendMessageOptions.DontRequireReceiver);

                // The refit list is hidden before the shop and its scene are shown; the scene is
                // reset first and then receives the floor ID through SetFloor.
                m_UI.GetComponent<Base>().m_ShopRefitWindow.SetActive(false);

                m_UI.GetComponent<Base>().m_AinShop.SetActive(true);
                m_UI.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

                m_UI.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
                m_UI.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                m_UI.GetComponent<Base>().m_AinShop_Scene.SendMessage("SetFloor", m_Data.nFloorID, SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (0 != m_Data.nCarpetID)
        {
            if (Singleton<PlayerHelper>.InStance().GetMoney() < m_Data.refitInfo.money)
            {
                m_UI.GetComponent<Base>().m_PayTipWindow.SetActive(true);
                m_UI.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, SendMessageOptions.DontRequireReceiver);

            }
            else
            {
                m_UI.GetComponent<Base>().m_RefitConfirm.SetActive(true);
                m_UI.GetComponent<Base>().m_RefitConfirm.SendMessage("SetRefitData", m_Data, SendMessageOptions.DontRequireReceiver);

                m_UI.GetComponent<Base>().m_ShopRefitWindow.SetActive(false);

                m_UI.GetComponent<Base>().m_AinShop.SetActive(true);
                m_UI.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

                m_UI.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
                m_UI.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                // This mirrors the floor branch, except that the scene receives SetCarpet with the
                // carpet ID.
                m_UI.GetComponent<Base>().m_AinShop_Scene.SendMessage("SetCarpet", m_Data.nCarpetID, SendMessageOptions.DontRequireReceiver);

            }
        }
    }
}
