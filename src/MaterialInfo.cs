/*
 * Shows details for one material and links to the street where it is obtained. SetMaterialID_1 and
 * SetMaterialID_2 store the ID and the calling source, re-enable the street button and refresh the
 * labels. ToStreet then looks up the material's origin street. If that street exists, it closes
 * the depot, compose and info windows and opens the street UI on that street, passing the stored
 * source.
 */
using UnityEngine;

public class MaterialInfo : MonoBehaviour {

    public GameObject m_Label_Title;
    public GameObject m_IconObj;
    public GameObject m_NameLabel;
    public GameObject m_InfoLabel;
    public GameObject m_NumLabel;
    public GameObject m_Button_ToStreet;

    public GameObject m_Label_ToStreet;

    private int m_nMaterialID = 0;

    private int m_nSrc = -1;  //1 - 素材仓库 ，2 - 服饰合成   

    void Start()
    {
        m_Label_Title.GetComponent<UILabel>().text = "素材信息";
        m_Label_ToStreet.GetComponent<UILabel>().text = "去素材街获取";
    }

    void ShowMaterialInfo()
    {
        // The icon's sprite name is built from the ID, so ID 12 needs a sprite named material-12
        // in the material atlas.
        m_IconObj.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
        m_IconObj.GetComponent<UISprite>().spriteName = string.Format("material-{0}",m_nMaterialID);

        MaterialTle mt = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_nMaterialID);

        // Without a template all three labels are cleared, even if the player owns some of the
        // material.
        if (mt == null)
        {
            m_NameLabel.GetComponent<UILabel>().text = string.Empty;
            m_InfoLabel.GetComponent<UILabel>().text = string.Empty;
            m_NumLabel.GetComponent<UILabel>().text = string.Empty;
        }
        else
        {
            m_NameLabel.GetComponent<UILabel>().text = mt.strName;
            m_InfoLabel.GetComponent<UILabel>().text = mt.nDesc;

            LadiesAsset la = Singleton<MaterialDepotHelper>.InStance().FindMaterial(m_nMaterialID);
            // A material missing from the depot is shown with a count of 0.
            if (la == null)
            {
                m_NumLabel.GetComponent<UILabel>().text = string.Format("拥有数量:{0}个", 0);
            }
            else
            {
                m_NumLabel.GetComponent<UILabel>().text = string.Format("拥有数量:{0}个", la.num);

            }
        }
    }

    void SetMaterialID_1(int nID)
    {
        m_nMaterialID = nID;
        m_nSrc = 1 ;

        m_Button_ToStreet.GetComponent<BoxCollider>().enabled = true;
        // Toggling the button off and on reactivates it after its collider is switched back on.
        m_Button_ToStreet.SetActive(false);
        m_Button_ToStreet.SetActive(true);
        ShowMaterialInfo();

        // Children are told to refresh their newbie state after the new material is shown.
        BroadcastMessage("RefreshNewbie", SendMessageOptions.DontRequireReceiver);
    }

    void SetMaterialID_2(int nID)
    {
        m_nMaterialID = nID;
        m_nSrc = 2;

        m_Button_ToStreet.GetComponent<BoxCollider>().enabled = true;
        m_Button_ToStreet.SetActive(false);
        m_Button_ToStreet.SetActive(true);
        ShowMaterialInfo();

        BroadcastMessage("RefreshNewbie", SendMessageOptions.DontRequireReceiver);
    }

    void ToStreet()
    {
        MaterialTle mt = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_nMaterialID);
        // An unknown material ID makes the street button do nothing.
        if (mt == null)
            return;

        BusinessStreetHelper.BusinssStreetTle bs = Singleton<BusinessStreetHelper>.InStance().FindBusinessStreet(mt.nOrigin);
        // A missing street opens the confirm window with a notice and leaves the current windows
        // open.
        if (bs == null)
        {
            Base.GetInit().m_ConfirmWindow.SetActive(true);
            Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "此素材街暂未开放", SendMessageOptions.DontRequireReceiver);
            return;
        }

        Base.GetInit().m_MaterialDepotWindow.SetActive(false);
        Base.GetInit().m_ClothingCompose.SetActive(false);
        Base.GetInit().m_MaterialInfo.SetActive(false);

        Base.GetInit().m_Street.SetActive(true);
        // Both street objects get Reset first, and the source and street selection are sent after
        // it.
        Base.GetInit().m_Street.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Street_Scene.SetActive(true);
        Base.GetInit().m_Street_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        Base.GetInit().m_Street.SendMessage("SetSource",m_nSrc, SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Street.SendMessage("SelectStreet", mt.nOrigin, SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Street_Scene.SendMessage("SelectStreet", mt.nOrigin, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Forwards ScaleEnd as Cover_Next to m_Cover_ToDepot_3.
    /// </summary>
    void ScaleEnd()
    {
        Base.GetInit().m_Cover_ToDepot_3.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
    }
}
