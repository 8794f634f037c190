/*
 * Lists items put on sale in the online shop; each element in m_ElementList gets the ID and price
 * at its own index in ShopHelper's sale arrays. Reset shows the cached data at once and, when
 * asked, redraws again after the server returns the shop content. UnCheckOne withdraws the item at
 * one index and shows the clothing item the server returns.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class CheckWindow : MonoBehaviour {

    public struct AttireInfo 
    { 
        public int nID;
        public int nPrice;
    };
 
    public GameObject m_Label_Title;
    public List<GameObject> m_ElementList = new List<GameObject>();
    
	// Use this for initialization
	void Start () 
    {
        m_Label_Title.GetComponent<UILabel>().text = "物品寄售";
	}

    void Reset(bool bRequestData) 
    {
        RefreshElement();
        if ( bRequestData )
        Singleton<ShopHelper>.InStance().OnAskOnlineShopContent((JsonData resp) =>
            {
                int result = (int)resp["result"];

                // The second refresh runs only on result 2; any other code shows a notice and
                // leaves the first refresh on screen.
                if ( 2 == result )
                {
                    RefreshElement();
                }
                else
                {
                    GameData.ShowNotice(result);
                }
            });
    }

    void RefreshElement()
    {

        // Element i reads index i of both sale arrays, so those arrays need at least as many
        // entries as m_ElementList.
        for (int i = 0; i < m_ElementList.Count; ++i)
        {
            AttireInfo info;
            info = new AttireInfo();
            info.nID = Singleton<ShopHelper>.InStance().mOnlineSaleItemID[i];
            info.nPrice = Singleton<ShopHelper>.InStance().mOnlineSalePrize[i];
            m_ElementList[i].SendMessage("SetData", info, SendMessageOptions.DontRequireReceiver);
        }
    }

    void UnCheckOne(int nIndex)
    {
        // An item ID of 0 at that index stops the call before any request is sent.
        if (Singleton<ShopHelper>.InStance().mOnlineSaleItemID[nIndex] == 0)
        {
            Debug.Log("撤销寄售，物品 == 0，中断");
            return;
        }
        Singleton<ShopHelper>.InStance().OnAskOnlineRemoveItem(nIndex, (JsonData resp) => 
        {
            int result = (int)resp["result"];
            // The returned iid is the item shown to the player, as one normal clothing piece.
            int indx = (int)resp["indx"];
            int iid = (int)resp["iid"];
            if ( 2 == result ) 
            {
                ItemDesc rewardItem = new ItemDesc();
                rewardItem.type = (int)ItemDesc.EType.CLOTHING_NORMAL;
                rewardItem.FillParam(iid, 1);
                GameData.ShowItemGet(rewardItem);
            }
            else
            {
                GameData.ShowNotice(result);
            }
 
            // The list is redrawn whether or not the removal succeeded.
            RefreshElement();
        });
    }
}
