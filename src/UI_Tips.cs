/*
 * Sets the tip text and picks the win or lose face sprite. Each step is skipped when its widget is
 * not assigned.
 */
using UnityEngine;

//小提示UI

public class UI_Tips : MonoBehaviour {
	//控件
	public UILabel textLab;
	public UISprite npcPic;
	
	void SetTipXInfo(string str,bool isWin = true){
		//设置文本
		if(textLab){
			textLab.text = str;
		}
		//设置表情
		if(npcPic){
			if(isWin){
				npcPic.spriteName = "胜利表情";
			}else{
				npcPic.spriteName = "失败表情";
			}
		}
	}
}
