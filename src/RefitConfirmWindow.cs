/*
 * Confirmation dialog for changing a shop's floor or carpet. SetRefitData stores a ShopRefit and
 * writes its name and price into the label. RefitConfirm closes the dialog through ScaleEnd and
 * asks ShopAssistHelper for the change, while RefitCancel closes it without a request. A
 * successful confirm, or a cancel, sends Reset to both m_AinShop and m_AinShop_Scene.
 */
using UnityEngine;
using LitJson;

public class RefitConfirmWindow : MonoBehaviour {
	
	public GameObject m_InfoLabel;
	
	private ShopRefit m_Data = new ShopRefit();

	void SetRefitData(ShopRefit data)
	{
		m_Data = data;

		string str = string.Empty;
		// A nonzero floor ID takes precedence over the carpet ID, and RefitConfirm checks them in
		// the same order. With both IDs zero, the label is emptied.
		if (m_Data.nFloorID != 0)
        {
			str = string.Format("更换地板为：{0}，\n价格：{1}金币",m_Data.refitInfo.name,m_Data.refitInfo.money);
        }
		else if (m_Data.nCarpetID != 0)
        {
			str = string.Format("更换地毯为：{0}，\n价格：{1}金币",m_Data.refitInfo.name,m_Data.refitInfo.money);
        }
		
		m_InfoLabel.GetComponent<UILabel>().text = str;
		
	}
	
	void RefitConfirm()
	{
		// ScaleEnd goes out before any request, so the dialog closes whatever the server answers.
		// The ui object found next is captured by the callbacks.
		SendMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
		
		GameObject ui = GameObject.FindWithTag("UI");

		// 换地板
		if (m_Data.nFloorID != 0)
        {
			Singleton<ShopAssistHelper>.InStance().OnAskChangeFloor(m_Data.nFloorID,(JsonData resp)=>{
				
				int result = (int)resp["result"];
				if(result == 2)
                {
					ui.GetComponent<Base>().m_AinShop.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
					ui.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);					
				}
                else
                {
                    GameData.ShowNotice(result);
                }
				
				Debug.Log("换地板"+result);
			});
			
		}
        // 换地毯
        else if (m_Data.nCarpetID != 0)
        {
			Singleton<ShopAssistHelper>.InStance().OnAskChangeCarpet(m_Data.nCarpetID,(JsonData resp)=>{
				
				int result = (int)resp["result"];
				if(result == 2)
				{
					ui.GetComponent<Base>().m_AinShop.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
					ui.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
				}
                else
                {
                    GameData.ShowNotice(result);
                }
				Debug.Log("换地毯"+result);
			});
        }

	}

	void RefitCancel()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		SendMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_AinShop.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
	}
}
