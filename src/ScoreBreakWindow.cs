/*
 * Dialog shown when a theme stage's pass requirement is missed. Reset stores the retry gem cost
 * and describes the stage. Continue either opens the gem pay tip or closes the dialog through
 * ScaleEnd, and Break abandons the theme and returns to the world map.
 */
using UnityEngine;

public class ScoreBreakWindow : MonoBehaviour 
{
	private int m_nGemCost;
	
	public	GameObject		m_Info_Label;

	void Reset(int nCost)
	{
		m_nGemCost = nCost;
		
		GameObject ui = UnityEngine.GameObject.FindWithTag("UI");
		
		int nLv = ui.GetComponent<Base>().m_nTheme_Progress;
		int nRetry = ui.GetComponent<Base>().m_nTheme_Retry;
		
		string str = string.Empty;
		// m_nTheme_Progress is shown plus one, so a progress of 2 reads as stage 3. A cost of 0
		// drops the gem amount from the question.
		str += string.Format("当前进行到第 {0} 关，\n",nLv+1);
		
		if (m_nGemCost == 0)
        {
			str += string.Format("没有达到过关要求，\n是否重试？");
			m_Info_Label.GetComponent<UILabel>().text = str;
        }
		else
		{
			str += string.Format("没有达到过关要求，\n是否要花费 {0} 宝石重试？",m_nGemCost);
			m_Info_Label.GetComponent<UILabel>().text = str;
        }
	}
	
	void Continue()
	{
		GameObject ui = UnityEngine.GameObject.FindWithTag("UI");
		
		// 先判断是否有足够的宝石
		if(Singleton<PlayerHelper>.InStance().GetGem() < m_nGemCost)
		{
			ui.GetComponent<Base>().m_PayTipWindow.SetActive(true);
			ui.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset",EUI_Type.PayTip_Gem,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			SendMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
			
		}
	}
	
	public void Break()
	{
		GameObject ui = UnityEngine.GameObject.FindWithTag("UI");
		
		
		

        // The dialog hides itself first; then the mission screen is hidden, the world map is
        // shown, and ChangeLevel goes to the UI root.
        gameObject.SetActive(false);
		
		// 隐藏主题界面
		ui.GetComponent<Base>().m_Mission.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_Mission.SetActive(false);
		
		// 显示世界地图
		ui.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
		ui.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		
		// 放弃主题
		ui.SendMessage("ChangeLevel",SendMessageOptions.DontRequireReceiver);
	}
}
