/*
 * Shows reward pop-ups one at a time from a queue. Add appends an Item_Get and tries to show the
 * head of the queue. NextOne drops the head, then shows the next item or sends ScaleEnd once the
 * queue is empty. ShowItemInfo clears the previous icons, level badges and clothing, then fills in
 * the icon and text for the head's type. For clothing it sends LoadClothingRes, and
 * SetClothingResource places the front and back images within a 400 by 400 box.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetItemWindow : MonoBehaviour {

    public GameObject m_Label_Title = null;

    
    public GameObject m_IconObj_Material = null;
    public GameObject m_IconObj_Gold = null;
    public GameObject m_IconObj_Gem = null;
    public GameObject m_IconObj_Power = null;
    /// <summary>
    /// Clothing images created by SetClothingResource; they are destroyed before each new item and
    /// before each new resource.
    /// </summary>
    private GameObject m_Clothing_Obj_Front = null;
    private GameObject m_Clothing_Obj_Back = null;
    public GameObject m_Attire_Point = null;
    public GameObject m_InfoLabel = null;

    public GameObject m_Scale_Obj = null;

    /// <summary>
    /// Values are set explicitly. ShowItemInfo has no branch for any other value, so such an item
    /// leaves every icon hidden.
    /// </summary>
    public enum EItemType
    {
        Gold = 1,
		Gem = 2,
		Materials = 3,
        Attire = 4,

        Power = 5,
        MaxPower = 6,
    }

    //当获得服饰时 装上哪套服饰 显示对应的等级资源
    public List<GameObject> m_Lv_List = new List<GameObject>();
		
	public struct Item_Get
    {
        public EItemType eType;
        public int nID;
        public int nNum;
    }

    /// <summary>
    /// Queue of pending rewards; index 0 is the one on screen.
    /// </summary>
    List<Item_Get> m_DataList = new List<Item_Get>();

    /// <summary>
    /// Starts an hour in the past so the first ShowItemInfo always passes the 0.2 s throttle.
    /// </summary>
    private float m_ftLastShowTime = -3600.0f;

	void Start () 
    {
	    m_Label_Title.GetComponent<UILabel>().text = "获得物品";
	}
	
    void Add(Item_Get newOne)
    {
        m_DataList.Add(newOne);
        ShowItemInfo();
    }

    void NextOne()
    {
        if (m_DataList.Count > 0)
        {
            m_DataList.RemoveAt(0);
        }

        if (m_DataList.Count == 0)
        {
            SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            ShowItemInfo();
        }
    }

    void ShowItemInfo()
    {
        if (m_DataList.Count == 0)
        {
            return;
        }

        // A call within 0.2 s of the last shown item returns without changing the display; the
        // item stays queued.
        if (m_ftLastShowTime + 0.2f > Time.time)
        {
            return;
        }
        m_ftLastShowTime = Time.time;

        // Toggling the scale object off and on re-runs its components' OnEnable once for each item
        // shown.
        m_Scale_Obj.SetActive (false);
		m_Scale_Obj.SetActive (true);

		Item_Get tempItem = m_DataList [0]; 
        // Every per-type visual is reset first so only the current item's icon, badge and clothing
        // remain.
        DeleteAttire_HD();

        m_IconObj_Material.GetComponent<UISprite>().spriteName = string.Empty;
        m_IconObj_Gold.SetActive(false);
        m_IconObj_Gem.SetActive(false);
        m_IconObj_Power.SetActive(false);
        for (int i = 0; i < m_Lv_List.Count; i++)
        {
            m_Lv_List[i].SetActive(false);
        }


        if (tempItem.eType == EItemType.Materials)
        {
            m_IconObj_Material.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
            m_IconObj_Material.GetComponent<UISprite>().spriteName = string.Format ("material-{0}", tempItem.nID);
            
            MaterialTle tempTle = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(tempItem.nID);
            if(null != tempTle)
            {
                m_InfoLabel.GetComponent<UILabel>().text = string.Format("恭喜你获得了\n{0} {1} 个", tempTle.strName, tempItem.nNum);
            }
            else
            {
                m_InfoLabel.GetComponent<UILabel>().text = string.Empty;
            }
        }
        else if (tempItem.eType == EItemType.Attire)
        {
            // The clothing image comes through the LoadClothingRes message sent to this object;
            // this branch only sets the name text and the level badge.
            SendMessage("LoadClothingRes", tempItem.nID, SendMessageOptions.DontRequireReceiver);

            //等级资源
            AttireTle tempTle = Singleton<AttireTleHelper>.InStance().FindAttireTle(tempItem.nID);
            if (null != tempTle)
            {
                m_InfoLabel.GetComponent<UILabel>().text = string.Format("恭喜你获得了\n{0} {1} 件", tempTle.strName, tempItem.nNum);
                // Level badges are 1-based: an attire of level 2 shows m_Lv_List[1] and hides the
                // rest, and a level outside the list shows none.
                for (int i = 0; i < m_Lv_List.Count; i++)
                {
                    if ((i + 1) == tempTle.nLv)
                    {
                        m_Lv_List[i].SetActive(true);
                    }
                    else
                    {
                        m_Lv_List[i].SetActive(false);
                    }
                }
            }
            else
            {
                m_InfoLabel.GetComponent<UILabel>().text = string.Empty;
            }
        }
        else if (tempItem.eType == EItemType.Gold)
        {
            m_IconObj_Gold.SetActive(true);
            m_InfoLabel.GetComponent<UILabel>().text = string.Format("恭喜你获得了\n{0} 金币", tempItem.nNum);
		} 
        else if (tempItem.eType == EItemType.Gem)
        {
            m_IconObj_Gem.SetActive(true);
            m_InfoLabel.GetComponent<UILabel>().text = string.Format("恭喜你获得了\n{0} 宝石", tempItem.nNum);
        }else if(tempItem.eType==EItemType.Power)
        {
            m_IconObj_Power.SetActive(true);
			m_InfoLabel.GetComponent<UILabel>().text = string.Format("恭喜你获得了\n{0} 体力", tempItem.nNum);
        }
        else if(tempItem.eType==EItemType.MaxPower)
        {
            // A max-power gain reuses the power icon with different text.
            m_IconObj_Power.SetActive(true);
			m_InfoLabel.GetComponent<UILabel>().text = string.Format("体力上限+{0}", tempItem.nNum);
        }
    }

    private void DeleteAttire_HD()
    {
        if (null != m_Clothing_Obj_Front)
        {
            Destroy(m_Clothing_Obj_Front);
            m_Clothing_Obj_Front = null;
        }
        if (null != m_Clothing_Obj_Back)
        {
            Destroy(m_Clothing_Obj_Back);
            m_Clothing_Obj_Back = null;
        }
    }

    /// <summary>
    /// Replaces any shown clothing with the two prefabs in info, fitted together into one shared
    /// box.
    /// </summary>
    void SetClothingResource(ClothingResInfo info)
    {
        if (null != m_Clothing_Obj_Front)
        {
            Destroy(m_Clothing_Obj_Front);
            m_Clothing_Obj_Front = null;
        }
        if (null != m_Clothing_Obj_Back)
        {
            Destroy(m_Clothing_Obj_Back);
            m_Clothing_Obj_Back = null;
        }

        Object obj_0 = info.prefab_0;
        Object obj_1 = info.prefab_1;

        ClothingOffset offset_0 = info.offset_0;
        ClothingOffset offset_1 = info.offset_1;

        // Builds the bounding box around every part with positive width and height, in the
        // offsets' pixel coordinates.
        float ftNewScale = 1;
        int nMinX = int.MaxValue;
        int nMinY = int.MaxValue;
        int nMaxX = 0;
        int nMaxY = 0;
        int nWidth = 0;
        int nHeight = 0;
        if (offset_0.nWidth > 0 && offset_0.nHeight > 0)
        {
            if (nMinX > offset_0.nLeft)
            {
                nMinX = offset_0.nLeft;
            }
            if (nMinY > offset_0.nTop)
            {
                nMinY = offset_0.nTop;
            }
            if (nMaxX < offset_0.nLeft + offset_0.nWidth)
            {
                nMaxX = offset_0.nLeft + offset_0.nWidth;
            }
            if (nMaxY < offset_0.nTop + offset_0.nHeight)
            {
                nMaxY = offset_0.nTop + offset_0.nHeight;
            }
        }
        if (offset_1.nWidth > 0 && offset_1.nHeight > 0)
        {
            if (nMinX > offset_1.nLeft)
            {
                nMinX = offset_1.nLeft;
            }
            if (nMinY > offset_1.nTop)
            {
                nMinY = offset_1.nTop;
            }
            if (nMaxX < offset_1.nLeft + offset_1.nWidth)
            {
                nMaxX = offset_1.nLeft + offset_1.nWidth;
            }
            if (nMaxY < offset_1.nTop + offset_1.nHeight)
            {
                nMaxY = offset_1.nTop + offset_1.nHeight;
            }
        }

        nWidth = nMaxX - nMinX;
        nHeight = nMaxY - nMinY;
        // Shrinks both parts by the same factor so neither side of the box exceeds 400. A width of
        // 800 and a height of 300 give a scale of 0.5; if both sides are 400 or less, the scale
        // stays 1.
        if (nWidth > 400 && ftNewScale > 400.0f / nWidth)
        {
            ftNewScale = 400.0f / nWidth;
        }
        if (nHeight > 400 && ftNewScale > 400.0f / nHeight)
        {
            ftNewScale = 400.0f / nHeight;
        }

        Vector3 pos = m_Attire_Point.transform.position;
        // Pixel amounts are divided by 960 to become world offsets. The box's top-left corner is
        // moved left and up by half its scaled size, which centres the box on the attire point.
        pos.x -= nWidth * ftNewScale * 0.5f * 1.0f / 960.0f * 1.0f;
        pos.y += nHeight * ftNewScale * 0.5f * 1.0f / 960.0f * 1.0f;
        if (null != obj_0)
        {
            Vector3 posCho = pos;
            // Each part sits at its own offset from the box's top-left corner. Y grows downward in
            // the offset data, hence the subtraction.
            posCho.x += (offset_0.nLeft - nMinX) * ftNewScale * 1.0f / 960.0f * 1.0f;
            posCho.y -= (offset_0.nTop - nMinY) * ftNewScale * 1.0f / 960.0f * 1.0f;
            m_Clothing_Obj_Front = (GameObject)Instantiate(obj_0, posCho, Quaternion.identity);
            m_Clothing_Obj_Front.GetComponent<UITexture>().width = (int)(offset_0.nWidth * ftNewScale);
            m_Clothing_Obj_Front.GetComponent<UITexture>().height = (int)(offset_0.nHeight * ftNewScale);
            // The part is parented after sizing; setting transform.parent keeps the world position
            // given at instantiation.
            m_Clothing_Obj_Front.transform.parent = m_Attire_Point.transform;
        }
        if (null != obj_1)
        {
            Vector3 posCho = pos;
            posCho.x += (offset_1.nLeft - nMinX) * ftNewScale * 1.0f / 960.0f * 1.0f;
            posCho.y -= (offset_1.nTop - nMinY) * ftNewScale * 1.0f / 960.0f * 1.0f;
            m_Clothing_Obj_Back = (GameObject)Instantiate(obj_1, posCho, Quaternion.identity);
            m_Clothing_Obj_Back.GetComponent<UITexture>().width = (int)(offset_1.nWidth * ftNewScale);
            m_Clothing_Obj_Back.GetComponent<UITexture>().height = (int)(offset_1.nHeight * ftNewScale);
            m_Clothing_Obj_Back.transform.parent = m_Attire_Point.transform;
        }
    }
}
