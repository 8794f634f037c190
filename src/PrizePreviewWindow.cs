/*
 * Shows the prizes previewed for the mission that matches the player's mPoint. Reset pairs each
 * prize type with the prize ID at the same index, fills one prebuilt row per prize and hides the
 * remaining rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrizePreviewWindow : MonoBehaviour
{
	public    GameObject       m_Label_MissionName; 
	public    GameObject       m_Label_Info_1;
	public    GameObject       m_Label_Confirm;
	
	public    List<GameObject> m_ElementList=new List<GameObject>();
	
	private void Start ()
	{
		m_Label_Info_1.GetComponent<UILabel>().text="分数达到不同的阶段，幸运翻翻乐中必然出现以下奖品哦！";
		m_Label_Confirm.GetComponent<UILabel>().text="开始任务";
	}
	
	private void Reset ()
	{
		MissionHelper.MissionTle missionTle=Singleton<MissionHelper>.InStance().FindMissionTle(Singleton<PlayerHelper>.InStance().mPoint);
		// With no matching mission, the window keeps whatever it showed before.
		if(null==missionTle)
		{
			return;
		}
		
		m_Label_MissionName.GetComponent<UILabel>().text=missionTle.mName;

		List<ItemDesc> lstItemDesc=new List<ItemDesc>();
		// mPrizeIDPreview must be at least as long as mPrizeTypePreview, and the prize count must
		// not exceed m_ElementList.Count.
		for(int i=0;i<missionTle.mPrizeTypePreview.Length;i++)
		{
			ItemDesc item=new ItemDesc();
			item.type=missionTle.mPrizeTypePreview[i];
			item.param=missionTle.mPrizeIDPreview[i];
			lstItemDesc.Add(item);
		}
		for(int i=0;i<lstItemDesc.Count;i++)
		{
			m_ElementList[i].SetActive(true);
			// SetIndex gets a 0-based index, which the row uses to choose its score label.
			m_ElementList[i].SendMessage("SetIndex",i,SendMessageOptions.DontRequireReceiver);
			m_ElementList[i].SendMessage("SetData",lstItemDesc[i],SendMessageOptions.DontRequireReceiver);
		}
		for(int i=lstItemDesc.Count;i<m_ElementList.Count;i++)
		{
			m_ElementList[i].SetActive(false);
		}
	}
	
}
