/*
 * Fills one goods slot from a material ID with an icon, a name and the quantity the player holds.
 * When the material table has no entry for the ID, all three are blanked.
 */
using UnityEngine;

public class StreetDetail_Element : MonoBehaviour {
    private int m_nID;
    public GameObject m_IconObj;
    public GameObject m_NameLabel;
    public GameObject m_NumLabel;


    void SetMaterialID(int nID) {
        m_nID = nID;
        MaterialTle tle = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_nID);
        if (tle == null)
        {
            m_IconObj.GetComponent<UISprite>().spriteName = string.Empty;
            m_NameLabel.GetComponent<UILabel>().text = string.Empty;
            m_NumLabel.GetComponent<UILabel>().text = string.Empty;
            return;
        }

        m_IconObj.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
        // The sprite name is built from the ID, so ID 12 gives "material-12"; the material atlas
        // needs a sprite with that name.
        m_IconObj.GetComponent<UISprite>().spriteName = string.Format("material-{0}", nID);
        m_NameLabel.GetComponent<UILabel>().text = tle.strName;

        LadiesAsset ast = Singleton<MaterialDepotHelper>.InStance().FindMaterial(nID);
        // A material missing from the depot is shown as held 0 times rather than left blank.
        if (ast == null)
        {
            m_NumLabel.GetComponent<UILabel>().text = string.Format("当前拥有：{0}个", 0);
        }
        else
        {
            m_NumLabel.GetComponent<UILabel>().text = string.Format("当前拥有：{0}个", ast.num);
        }
    }

    void OnClick() {
    }
}
