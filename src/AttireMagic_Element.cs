/*
 * Displays one clothing item as its front and back layer textures, scaled to fit a fixed box,
 * together with its name and level marker. When clicked it opens the try-on window. SetData
 * records the ID and sends LoadClothingRes to the other components on the same object.
 * SetClothingResource builds the layer objects from the resource info it receives. SetIconToNull
 * destroys those objects and resets the ID to 0, which OnClick treats as empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttireMagic_Element : MonoBehaviour
{
	/// <summary>
	/// Instances created by SetClothingResource under m_Attire_Point. Both are destroyed before new
	/// ones are made and when the card is cleared.
	/// </summary>
	GameObject m_Clothing_Obj_Front;
	GameObject m_Clothing_Obj_Back;

	public GameObject m_Attire_Point;
	public GameObject m_Name_Label;
	public GameObject m_Label_Tip;
	
	/// <summary>
	/// A value of 0 means no item, and OnClick ignores clicks until SetData stores a nonzero ID.
	/// </summary>
	int m_nAttireID;

	public List<GameObject> m_Lv_List = new List<GameObject>();

	/// <summary>
	/// Size of the box, in texture pixels, that the layers are shrunk to fit; they are never
	/// enlarged.
	/// </summary>
	public float m_ftWidth = 200f;
	public float m_ftHeight = 200f;

	/// <summary>
	/// Decides both the tip text set in Start and whether clicks open the try-on window.
	/// </summary>
	public bool m_bTryOn = true;

	void Start()
	{
		if(m_bTryOn == true)
		{
			m_Label_Tip.GetComponent<UILabel>().text = "点击试穿";
		}
		else
		{
			m_Label_Tip.GetComponent<UILabel>().text = "点击更换";
		}
	}

	void SetData(int nID)
	{
		m_nAttireID = nID;
		SendMessage("LoadClothingRes",nID,SendMessageOptions.DontRequireReceiver);

		AttireTle data = Singleton<AttireTleHelper>.InStance().FindAttireTle(nID);
		m_Name_Label.GetComponent<UILabel>().text = data.strName;

		for(int i = 0;i<m_Lv_List.Count;i++)
		{
			if((uint)(i+1) == data.nLv)
			{
				m_Lv_List[i].SetActive(true);
			}
			else
			{
				m_Lv_List[i].SetActive(false);
			}
		}
	}

	void SetIconToNull()
	{
		if(null != m_Clothing_Obj_Front)
		{
			GameObject.Destroy(m_Clothing_Obj_Front);
			m_Clothing_Obj_Front = null;
		}
		if(null != m_Clothing_Obj_Back)
		{
			GameObject.Destroy(m_Clothing_Obj_Back);
			m_Clothing_Obj_Back = null;
		}
		m_Name_Label.GetComponent<UILabel>().text = string.Empty;

		for(int i = 0;i<m_Lv_List.Count;i++)
		{
			m_Lv_List[i].SetActive(false);
		}
		m_nAttireID = 0;
	}

	void SetClothingResource(ClothingResInfo info)
	{
		if(null != m_Clothing_Obj_Front)
		{
			GameObject.Destroy(m_Clothing_Obj_Front);
			m_Clothing_Obj_Front = null;
		}
		if(null != m_Clothing_Obj_Back)
		{
			GameObject.Destroy(m_Clothing_Obj_Back);
			m_Clothing_Obj_Back = null;
		}
		
		UnityEngine.Object prefab0 = info.prefab_0;
		UnityEngine.Object prefab1 = info.prefab_1;
		ClothingOffset offset0 = info.offset_0;
		ClothingOffset offset1 = info.offset_1;
		float ftScale = 1f;
		int nMinX = int.MaxValue;
		int nMinY = int.MaxValue;
		int nMaxX = 0;
		int nMaxY = 0;
		
		// Only layers with positive width and height take part in the bounding box, which is the
		// union of their rectangles in texture pixels.
		if(offset0.nWidth > 0 && offset0.nHeight > 0)
		{
			if(nMinX > offset0.nLeft)
			{
				nMinX = offset0.nLeft;
			}
			if(nMinY > offset0.nTop)
			{
				nMinY = offset0.nTop;
			}
			if(nMaxX < offset0.nLeft + offset0.nWidth)
			{
				nMaxX = offset0.nLeft + offset0.nWidth;
			}
			if(nMaxY < offset0.nTop + offset0.nHeight)
			{
				nMaxY = offset0.nTop + offset0.nHeight;
			}
		}
		
		if(offset1.nWidth > 0 && offset1.nHeight > 0)
		{
			if(nMinX > offset1.nLeft)
			{
				nMinX = offset1.nLeft;
			}
			if(nMinY > offset1.nTop)
			{
				nMinY = offset1.nTop;
			}
			if(nMaxX < offset1.nLeft + offset1.nWidth)
			{
				nMaxX = offset1.nLeft + offset1.nWidth;
			}
			if(nMaxY < offset1.nTop + offset1.nHeight)
			{
				nMaxY = offset1.nTop + offset1.nHeight;
			}
		}
		
		// Example: layer 0 at left 10, top 20, size 300×100, and layer 1 at left 50, top 0, size
		// 100×400, give a box from (10,0) to (310,400), so nDx is 300 and nDy is 400.
		int nDx = nMaxX - nMinX;
		int nDy = nMaxY - nMinY;
		
		// The scale starts at 1 and can only fall. In the example, 200/300 gives 0.667 and 200/400
		// gives 0.5, so 0.5 is kept and the box becomes 150×200.
		if(nDx > (int)m_ftWidth && ftScale > m_ftWidth / nDx)
		{
			ftScale = m_ftWidth / nDx;
		}
		if(nDy > (int)m_ftHeight && ftScale > m_ftHeight / nDy)
		{
			ftScale = m_ftHeight / nDy;
		}

		Vector3 vec = m_Attire_Point.transform.position;
		// Pixel sizes are turned into world units by the fixed factor. Moving left by half the
		// width and up by half the height places the box's top-left corner so that the box is
		// centred on the attire point.
		vec.x -= nDx * ftScale  * 0.5f * 0.001041667f;
		vec.y += nDy * ftScale  * 0.5f * 0.001041667f;

		if(null != prefab0)
		{
			Vector3 vecT = vec;
			// Each layer sits at its own offset from the box's top-left corner, with y subtracted
			// because texture offsets grow downward. Its texture size is scaled by the same
			// factor.
			vecT.x += (offset0.nLeft - nMinX) * ftScale  * 0.001041667f;
			vecT.y -= (offset0.nTop - nMinY ) * ftScale  * 0.001041667f;

			m_Clothing_Obj_Front = (GameObject)GameObject.Instantiate(prefab0,vecT,Quaternion.identity);
			m_Clothing_Obj_Front.GetComponent<UITexture>().width = (int)(offset0.nWidth * ftScale);
			m_Clothing_Obj_Front.GetComponent<UITexture>().height = (int)(offset0.nHeight * ftScale);
			// Setting the parent after Instantiate keeps the world position computed above.
			m_Clothing_Obj_Front.transform.parent = m_Attire_Point.transform;
		}
		
		if(null != prefab1)
		{
			Vector3 vecT = vec;
			vecT.x += (offset1.nLeft - nMinX) * ftScale  * 0.001041667f;
			vecT.y -= (offset1.nTop - nMinY ) * ftScale  * 0.001041667f;

			m_Clothing_Obj_Back = (GameObject)GameObject.Instantiate(prefab1,vecT,Quaternion.identity);
			m_Clothing_Obj_Back.GetComponent<UITexture>().width = (int)(offset1.nWidth * ftScale);
			m_Clothing_Obj_Back.GetComponent<UITexture>().height = (int)(offset1.nHeight * ftScale);
			m_Clothing_Obj_Back.transform.parent = m_Attire_Point.transform;
		}
	}

	void OnClick()
	{
		if(m_bTryOn == false)
		{
			return ;
		}
		
		if(m_nAttireID == 0)
		{
			return ;
		}

		//穿戴测试
		List<int> tmp = new List<int>();
		tmp.Add(m_nAttireID);
		AvtData data = GameData.ConvertToAvtDataFromArray(tmp);
		data.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes;
		data.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;
		data.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;
		
		Base.GetInit().m_TryOnWindow.SetActive(true);
		Base.GetInit().m_TryOnWindow.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_TryOnWindow.SendMessage("Reset",data,SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_TryOnWindow.SendMessage("SetAttireID",m_nAttireID,SendMessageOptions.DontRequireReceiver);
	}
}
