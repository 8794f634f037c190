/*
 * One slot in the check window. SetData shows an item's clothing icon and its price in gems. A
 * click hides the check window and both shop objects, then opens the clothing list. It sends the
 * list counter index -3, part AVTMAX and this slot's index, so a later pick is tied to the slot.
 */
using UnityEngine;

public class Check_Element : MonoBehaviour 
{
    public int m_nIndex = 0;
    public GameObject m_Icon_Obj;
    public GameObject m_Price_Obj;

    void SetData(CheckWindow.AttireInfo info)
    {
        UIAtlas atlas = null;
        string szSprite = string.Empty;
        GameObject game = GameObject.FindWithTag("GameData");
        game.GetComponent<GameData>().GetClothingAtlas(info.nID,
            out atlas, out szSprite);

        m_Icon_Obj.GetComponent<UISprite>().atlas = atlas;
        m_Icon_Obj.GetComponent<UISprite>().spriteName = szSprite;
        // The price is the nPrice passed in, not looked up from the item table.
        m_Price_Obj.GetComponent<UILabel>().text = string.Format("{0}宝石", info.nPrice);
    }
    void OnClick()
    {
        GameObject ui1 = GameObject.FindWithTag("UI");
        ui1.GetComponent<Base>().m_Cover_Check.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
        ui1.GetComponent<Base>().m_CheckWindow.SetActive(false);
        ui1.GetComponent<Base>().m_AinShop.SetActive(false);
        ui1.GetComponent<Base>().m_AinShop_Scene.SetActive(false);
        ui1.GetComponent<Base>().m_ClothingList.SetActive(true);
        ui1.GetComponent<Base>().m_ClothingList.SendMessage("SetCounterIndex", -3, SendMessageOptions.DontRequireReceiver);
        ui1.GetComponent<Base>().m_ClothingList.SendMessage("Reset", AttireTle.EAvtPart.AVTMAX, SendMessageOptions.DontRequireReceiver);
        ui1.GetComponent<Base>().m_ClothingList.SendMessage("SetCheckIndex", m_nIndex, SendMessageOptions.DontRequireReceiver);
    }
}
