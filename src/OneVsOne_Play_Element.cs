using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One step of the 1v1 play screen: five garments; a tapped one is sent upwards to be tried on and picked.
/// </summary>
public class OneVsOne_Play_Element : MonoBehaviour {

	public List<UIButton> m_Button_List = new List<UIButton>();

	void Reset(List<int> data){

		GameObject oGameData = GameObject.FindWithTag("GameData");
		for(int i = 0; i < m_Button_List.Count; i++)
		{
			UIAtlas atlas = null;
			string sprite = string.Empty;
			oGameData.GetComponent<GameData>().GetClothingAtlas(data[i], out atlas, out sprite);
			m_Button_List[i].GetComponent<UISprite>().atlas = atlas;
			m_Button_List[i].GetComponent<UISprite>().spriteName = sprite;
			// An id of 0 is an empty slot (a theme part with fewer garments).
			m_Button_List[i].gameObject.SetActive(data[i] != 0);
			m_Button_List[i].SetUpEvent(SelectEvent, data[i]);
		}
	}

	void SelectEvent(object obj){
		SendMessageUpwards("TryOn", (int)obj, SendMessageOptions.DontRequireReceiver);
		SendMessageUpwards("SelectOne", (int)obj, SendMessageOptions.DontRequireReceiver);
	}
}
