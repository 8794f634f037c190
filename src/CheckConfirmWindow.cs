/*
 * Confirmation dialog for listing one clothing item in a shop slot at a chosen gem price. Reset
 * looks the item up and shows its icon and the price. Price_Add steps the price within 10 to 100.
 * Confirm sends an online add-item request with the slot index, the item ID and the price, then
 * switches the UI back to the shop.
 */
using UnityEngine;
using LitJson;

public class CheckConfirmWindow : MonoBehaviour 
{
    public GameObject m_IconObj;
    public GameObject m_InfoLabel;

    /// <summary>
    /// Slot index set by SetCheckIndex and forwarded unchanged to OnAskOnlineAddItem.
    /// </summary>
    private int m_nCheckIndex = 0;

    private AttireTle m_Data = new AttireTle();

    /// <summary>
    /// Current asking price in gems; every Reset puts it back to 20.
    /// </summary>
    private int m_nGem = 20;

    /// <summary>
    /// A null lookup blanks the icon and label. m_Data then stays null, and Confirm sends
    /// nothing.
    /// </summary>
    void Reset(int nID)
    {
        m_Data = Singleton<AttireTleHelper>.InStance().FindAttireTle(nID);
        m_nGem = 20;

        if (null == m_Data)
        {
            m_IconObj.GetComponent<UISprite>().spriteName = string.Empty;
            m_InfoLabel.GetComponent<UILabel>().text = string.Empty;
            return;
        }

        UIAtlas atlas = null;
        string szSprite = string.Empty;
        GameObject game = GameObject.FindWithTag("GameData");
        game.GetComponent<GameData>().GetClothingAtlas(m_Data.nItemID,
            out atlas, out szSprite);

        m_IconObj.GetComponent<UISprite>().atlas = atlas;
        m_IconObj.GetComponent<UISprite>().spriteName = szSprite;

        m_InfoLabel.GetComponent<UILabel>().text = string.Format("{0}宝石", m_nGem);
    }

    void SetCheckIndex(int nIndex) { m_nCheckIndex = nIndex; }

    /// <summary>
    /// Clamps the price to 10..100: at 100, adding keeps 100; at 10, subtracting keeps 10; at 20,
    /// subtracting gives 19.
    /// </summary>
    void Price_Add(bool bAdd)
    {
        if ( bAdd ) 
        {
            ++m_nGem;
            if ( m_nGem > 100 ) 
            {
                m_nGem = 100;
            }
        }
        else
        {
            --m_nGem;
            if ( m_nGem < 10 )
            {
                m_nGem = 10;
            }
        }

        m_InfoLabel.GetComponent<UILabel>().text = string.Format("{0}宝石", m_nGem);
    }

    void Confirm()
    {
        if (null == m_Data)
        {
            return;
        }

        GameObject ui = GameObject.FindWithTag("UI");

        // In the response, result 2 reopens the check window with Reset(false); any other result
        // goes to GameData.ShowNotice.
        Singleton<ShopHelper>.InStance().OnAskOnlineAddItem(m_nCheckIndex, m_Data.nItemID,
            m_nGem, (JsonData resp) =>
            {
                int result = (int)resp["result"];

                if ( 2 == result ) 
                {
                    ui.GetComponent<Base>().m_CheckWindow.SetActive(true);
                    ui.GetComponent<Base>().m_CheckWindow.SendMessage("Reset", false, SendMessageOptions.DontRequireReceiver);
                }
                else 
                {
                    GameData.ShowNotice(result);
                }
            });
        // These UI changes run right after the request is sent, without waiting for the response.
        ui.GetComponent<Base>().m_CheckConfirm.SetActive(false);
        ui.GetComponent<Base>().m_ClothingList.SetActive(false);
        ui.GetComponent<Base>().m_AinShop.SetActive(true);
        ui.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        ui.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
        ui.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

}
