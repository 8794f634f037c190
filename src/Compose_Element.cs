/*
 * Drives one material slot in the compose UI. SetData stores the material ID and shows its icon
 * from the material atlas. SetMaterialNum, SetCover and SetInvalid set the count label and toggle
 * the cover and invalid overlays. A click opens the material info window for the stored ID.
 */
using UnityEngine;

public class Compose_Element : MonoBehaviour
{
    public GameObject m_Icon_Obj;
    public GameObject m_Num_Label;
    public GameObject m_Invalid_Obj;
    public GameObject m_Cover_Obj;
    int m_nID;

    // UI设置
    void SetData(int nID)
    {
        m_nID = nID;
        m_Icon_Obj.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
        // The sprite name is built from the ID, so ID 12 shows the sprite material-12.
        m_Icon_Obj.GetComponent<UISprite>().spriteName = string.Format("material-{0}", m_nID);
    }

    void SetMaterialNum(string strNum)
    {
        m_Num_Label.GetComponent<UILabel>().text = strNum;
    }

    void SetCover(bool bCover)
    {
        if(bCover == true)
        {
            m_Cover_Obj.SetActive(true);
        }
        else
        {
            m_Cover_Obj.SetActive(false);
        }
    }

    void SetInvalid(bool bInvalid)
    {
        if(bInvalid == true)
        {
            m_Invalid_Obj.SetActive(true);
        }
        else
        {
            m_Invalid_Obj.SetActive(false);
        }
    }

    void OnClick()
    {
        // 材料错误处理
        MaterialTle mTle = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_nID);
        // An ID with no material table entry makes the click do nothing, so neither the info
        // window nor the cover changes.
        if (mTle == null)
            return;

        Base.GetInit().m_MaterialInfo.SetActive(true);
        Base.GetInit().m_MaterialInfo.SendMessage("SetMaterialID_2", m_nID, SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Cover_ToDepot_3.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
    }
}
