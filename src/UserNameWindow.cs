/*
 * Validates and submits a new user name. Start sets the title, caches the name label and builds
 * the list of rejected characters. CommitUserName checks the label text locally, then posts a
 * create request. The server's result code decides whether an error is shown, or the start window
 * loads basic data and this window closes itself.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

//用户名称窗口

public class UserNameWindow : MonoBehaviour {
	public GameObject m_TitleLabel;
	public GameObject m_UserNameLabel;
	private UILabel nameLab;
	/// <summary>
	/// Each entry is a single character, compared against single characters of the name.
	/// </summary>
	private List<string> SpecialCharList = new List<string>();	//特殊字符数组
	
	private string lastStr = string.Empty;
	
	void Start () { 
		m_TitleLabel.GetComponent<UILabel>().text = "创建用户名称";
		nameLab = m_UserNameLabel.GetComponent<UILabel>();
		InitSpecialChar();
	}

	void InitSpecialChar(){
		SpecialCharList.Clear();
		SpecialCharList.Add("_");
		SpecialCharList.Add("[");
		SpecialCharList.Add("]");
		SpecialCharList.Add("{");
		SpecialCharList.Add("}");
		SpecialCharList.Add(";");
		SpecialCharList.Add(":");
		SpecialCharList.Add("'");
		SpecialCharList.Add("\"");
		SpecialCharList.Add("/");
		SpecialCharList.Add(",");
		SpecialCharList.Add(".");
		SpecialCharList.Add("。");
		SpecialCharList.Add("，");
		SpecialCharList.Add("<");
		SpecialCharList.Add(">");
		SpecialCharList.Add("?");
		SpecialCharList.Add("-");
		SpecialCharList.Add("=");
		SpecialCharList.Add("+");
		SpecialCharList.Add("!");
		SpecialCharList.Add("@");
		SpecialCharList.Add("#");
		SpecialCharList.Add("$");
		SpecialCharList.Add("%");
		SpecialCharList.Add("^");
		SpecialCharList.Add("&");
		SpecialCharList.Add("*");
		SpecialCharList.Add("(");
		SpecialCharList.Add(")");
		SpecialCharList.Add("~");
		SpecialCharList.Add("`");
		SpecialCharList.Add("￥");
		SpecialCharList.Add("·");
		SpecialCharList.Add("【");
		SpecialCharList.Add("】");
		SpecialCharList.Add("《");
		SpecialCharList.Add("》");
		// A plain space is rejected too.
		SpecialCharList.Add(" ");
	}
	
	string CheckSpecialChar(string str){
		for(int i = 0;i<str.Length;i++){
			// Checks one UTF-16 char at a time and returns the first rejected one, so "ab_c"
			// returns "_". An empty result means every char passed.
			string substr = str[i].ToString();
			if(SpecialCharList.Contains(substr))
			{
				return substr;
			}
		}
		return string.Empty;
	}

	void ClearNameLable(){
		nameLab.text = string.Empty;
	}

	void CommitUserName()
	{
		//提交
		string str = nameLab.text;
		//检测合法性
		if(str.Length == 0)
		{
			Base.GetInit().m_ConfirmWindow.SetActive(true);
			Base.GetInit().m_ConfirmWindow.SendMessage("Reset","名称不能为空哦！",SendMessageOptions.DontRequireReceiver);
			return;
		}

		string wrongChar = CheckSpecialChar(str);
		if(wrongChar != string.Empty)
		{
			// Only the first rejected character found is named in the message.
			CueWindow.GetInit().Open("存在特殊字符【"+wrongChar+"】,请重新注册！",false, ClearNameLable, null);
			return ;
		}

		CSAskCreateLady req = new CSAskCreateLady();
		req.uid = Singleton<PlayerHelper>.InStance().mUID;
		req.name = str;
		Singleton<UnityHttpHelper>.InStance().Post(req, 5000, 
			(JsonData resp) => {
				int nRes = (int)resp["result"];
				// Codes 8 and 9 share one invalid-name message and 10 reports a taken name. 2 is
				// the success path, and any other code goes to GameData.ShowNotice.
				if(nRes == 8 || nRes == 9) {
					Base.GetInit().m_ConfirmWindow.SetActive(true);
					Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "名称不符合规范", SendMessageOptions.DontRequireReceiver);
				} else if(nRes == 10) {
					Base.GetInit().m_ConfirmWindow.SetActive(true);
					Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "该名称已存在", SendMessageOptions.DontRequireReceiver);
				} else if(nRes == 2) {
					Base.GetInit().m_StartWindow.SendMessage("RequestBasicDataFromServer",SendMessageOptions.DontRequireReceiver);
					// On success, this window closes through its own ScaleEnd handler after asking
					// the start window to load the player's data.
					SendMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
				} else {
					GameData.ShowNotice(nRes);
				}
			});
	}
	
}
