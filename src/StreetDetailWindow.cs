/*
 * Lists the goods of one material street. Reset looks the street up by ID and hands each good's
 * material ID to the element in the same slot, and Close returns to the street list and refreshes
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class StreetDetailWindow : MonoBehaviour {
    public GameObject m_Title_Label;

    private int m_nStreetID;
    public List<GameObject> m_ElementList = new List<GameObject>();

    void Start() {
        m_Title_Label.GetComponent<UILabel>().text = "素材街详情";
    }

    void Reset(int nID) {
        // An unknown ID returns early, so the slots keep whatever the previous street put in them.
        m_nStreetID = nID;
        BusinessStreetHelper.BusinssStreetTle pData = Singleton<BusinessStreetHelper>.InStance().FindBusinessStreet(m_nStreetID);
        if (pData == null)
        {
            return;
        }

        // Goods map to slots by index: slot i shows nGoods[i], and slots beyond the goods count
        // are left untouched.
        for (int i = 0; i < pData.nGoods.Length; ++i)
        {
            m_ElementList[i].SendMessage("SetMaterialID", pData.nGoods[i], SendMessageOptions.DontRequireReceiver);
        }
    }

    void Close() {
        GameObject ui = GameObject.FindWithTag("UI");
        ui.GetComponent<Base>().m_StreetDetail.SetActive(false);
        ui.GetComponent<Base>().m_Street.SetActive(true);
        ui.GetComponent<Base>().m_Street.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }
}
