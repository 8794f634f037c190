/*
 * Displays one owned material as a depot row. SetMaterialData fills the icon, name, description
 * and count, and SelectOne opens the material info window for it with source 1.
 */
using UnityEngine;

public class Material_Element : MonoBehaviour {

    public GameObject m_IconObj;
    public GameObject m_NameObj;
    public GameObject m_Label_Desc;
    public GameObject m_NumObj;

    private LadiesAsset m_Data = new LadiesAsset();

    void SetMaterialData(LadiesAsset data)
    {
        m_Data = data;

        m_IconObj.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
        m_IconObj.GetComponent<UISprite>().spriteName = string.Format("material-{0}", data.id);

        MaterialTle mt = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_Data.id);
        // With no template the row shows a blank name and description and a count of 0, whatever
        // the stored num.
        if (mt == null)
        {
            m_NameObj.GetComponent<UILabel>().text = string.Empty;
            m_NumObj.GetComponent<UILabel>().text = string.Format("数量:0");
            m_Label_Desc.GetComponent<UILabel>().text = string.Empty;
        }
        else
        {
            m_NameObj.GetComponent<UILabel>().text = mt.strName;
            m_NumObj.GetComponent<UILabel>().text = string.Format("数量:{0}", m_Data.num);
            m_Label_Desc.GetComponent<UILabel>().text = mt.nDesc;
        }
    }

    void SelectOne()
    {
        GameObject baseObj = GameObject.FindWithTag("UI");
        Base.GetInit().m_MaterialInfo.SetActive(true);
        // SetMaterialID_1 marks the depot as the source, which ToStreet later passes to the
        // street.
        Base.GetInit().m_MaterialInfo.SendMessage("SetMaterialID_1", m_Data.id, SendMessageOptions.DontRequireReceiver);
    }
}
