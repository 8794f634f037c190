/*
 * Manages a six-slot counter of clothing items for offline sale. Add moves up to 20 of one attire
 * out of the player's depot into a slot, returning whatever the slot held before. ScaleEnd returns
 * every filled slot to the depot and empties it. Confirm also returns the slot contents, copies
 * the slot IDs and counts into the shop helper's offline sale arrays, clears the slots and sends
 * the sale request. RefreshElement pushes the slots to the element objects.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CounterWindow : MonoBehaviour
{
    public GameObject m_Label_Title;
    public GameObject m_Label_Confirm;
    public GameObject m_Label_Cancel;

    GameObject m_GameData;

    public List<GameObject> m_ElementList = new List<GameObject>();

    /// <summary>
    /// These are parallel per-slot arrays and an ID of 0 marks an empty slot; RefreshElement
    /// indexes them by element position, so m_ElementList may hold at most six elements.
    /// </summary>
    int[] m_ItemID = new int[6];
    int[] m_ItemNum = new int[6];

    void Start()
    {
        m_Label_Title.GetComponent<UILabel>().text = "柜台设置";
        m_Label_Confirm.GetComponent<UILabel>().text = "确认";
        m_Label_Cancel.GetComponent<UILabel>().text = "取消";

        if (null == m_GameData)
        {
            m_GameData = GameObject.FindWithTag("GameData");
        }
    }

    void OnEnable()
    {
        RefreshElement();
    }

    void RefreshElement()
    {
        for (int i = 0; i < m_ElementList.Count; i++)
        {
            ItemDesc itemDesc = new ItemDesc();
            itemDesc.type = 8;
            itemDesc.FillParam(m_ItemID[i], m_ItemNum[i]);

            m_ElementList[i].SendMessage("SetData", itemDesc, SendMessageOptions.DontRequireReceiver);
        }
    }

    public struct AddItem
    {
        public int nIndex;
        public int nAttireID;
    }

    // 确认按钮
    void Confirm()
    {
        Base.GetInit().m_Cover_ToAinShop.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);

        for (int i = 0; i < m_ItemID.Length; i++)
        {
            if (m_ItemID[i] > 0)
            {
                // 把未确定的道具数量减回去
                Singleton<PlayerHelper>.InStance().AddClothToDepot(m_ItemID[i], m_ItemNum[i]);
            }
        }
        // Both arrays are copied for all six slots, so the shop helper's offline sale arrays need
        // at least six entries; empty slots are written as 0.
        for (int i = 0; i < m_ItemID.Length; i++)
        {
            Singleton<ShopHelper>.InStance().mOffLineSaleItemID[i] = m_ItemID[i];
            Singleton<ShopHelper>.InStance().mOffLineSaleItemNum[i] = m_ItemNum[i];

            m_ItemID[i] = 0;
            m_ItemNum[i] = 0;
        }

        gameObject.SetActive(false);
        Singleton<ShopHelper>.InStance().OnAskOfflineSaleItem(delegate(JsonData resp)
        {
            int result = (int)(resp["result"]);
            // A result of 2 is the only one treated as success; any other value is shown as a
            // notice.
            if (result != 2)
            {
                GameData.ShowNotice(result);
                return;
            }
        });
    }

    // 动画播放完毕回调
    void ScaleEnd()
    {
        for (int i = 0; i < m_ItemID.Length; i++)
        {
            if (m_ItemID[i] > 0)
            {
                // 把未确定的道具数量减回去
                Singleton<PlayerHelper>.InStance().AddClothToDepot(m_ItemID[i], m_ItemNum[i]);

                m_ItemID[i] = 0;
                m_ItemNum[i] = 0;
            }
        }

        RefreshElement();
    }

    void Add(AddItem add_Info)
    {
        AttireInst pAttireInst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(add_Info.nAttireID);
        if (pAttireInst == null)
            return;
        // 把未确定的道具数量减回去
        if (m_ItemID[add_Info.nIndex] > 0)
        {
            Singleton<PlayerHelper>.InStance().AddClothToDepot(m_ItemID[add_Info.nIndex], m_ItemNum[add_Info.nIndex]);
        }

        // Caps the amount taken at 20: owning 35 moves 20 into the slot, while owning 7 moves all
        // 7.
        int nMaxNum = pAttireInst.nNum;
        if (nMaxNum >= 20)
        {
            nMaxNum = 20;
        }

        // A negative count takes the items out of the depot while they sit in the slot.
        Singleton<PlayerHelper>.InStance().AddClothToDepot(add_Info.nAttireID, -nMaxNum);

        m_ItemID[add_Info.nIndex] = add_Info.nAttireID;
        m_ItemNum[add_Info.nIndex] = nMaxNum;

        RefreshElement();
    }
}
