using UnityEngine;

/// <summary>
/// One street in the material street list; shows the street, marks itself when selected and
/// reports a tap to the street window and the street scene.
/// </summary>
public class Street_Element : MonoBehaviour
{
    public GameObject m_Name_Label;
    public GameObject m_Power_Label;
    public GameObject m_Select_Sign;

    private BusinessStreetHelper.BusinssStreetTle m_Data = new BusinessStreetHelper.BusinssStreetTle();

    void SetStreetData(BusinessStreetHelper.BusinssStreetTle data)
    {
        m_Data = data;

        m_Name_Label.GetComponent<UILabel>().text = m_Data.strDesc;
        m_Power_Label.GetComponent<UILabel>().text = string.Format("体力：{0}", m_Data.nPower);
    }

    void SelectSign(int nID)
    {
        m_Select_Sign.SetActive(nID == m_Data.nID);
    }

    void OnClick()
    {
        Base.GetInit().m_Street.SendMessage("SelectStreet", m_Data.nID, SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Street_Scene.SendMessage("SelectStreet", m_Data.nID, SendMessageOptions.DontRequireReceiver);
    }
}
