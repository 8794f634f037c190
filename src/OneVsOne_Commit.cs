/*
 * Submit button for a 1v1 outfit. OnClick serialises the stored outfit together with the player's
 * eyes, mouth and tattoo, and sends it through HeartArenaHelper. It then hides itself and sends
 * Play_Complete, which stops the play window's countdown. The server reply decides what follows.
 */
using UnityEngine;
using LitJson;
using System;

public class OneVsOne_Commit : MonoBehaviour {

	static Action<JsonData> ht;

	void Start () {
	}
	
	void Update () {
	}
	
	void OnClick(){
		AvtData avtData = new AvtData();
		avtData = GameData.m_Avt;
		avtData.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes; 		//眼睛
		avtData.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;	//嘴巴
		avtData.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;	//纹身
		string strClothing = GameData.AvtData_To_String(avtData);
		Singleton<HeartArenaHelper>.InStance().OnAskCommitMatchScore ( strClothing , 
		delegate(JsonData resp)
		{
			// Result 2 starts result polling (GetResult) and 44 sends CommitFail. Any other code
			// shows a notice and shows this button again for another try.
			int result = (int)resp["result"];
			
			//  如果一切正常，就直接返回等待界面
			if(result == 2)
			{
				Base.GetInit().m_1v1_Play.SendMessage("GetResult",SendMessageOptions.DontRequireReceiver);
			}
			else if(result == 44)
			{
				Base.GetInit().m_1v1_Play.SendMessage("CommitFail",SendMessageOptions.DontRequireReceiver);
			}else{
				
				GameData.ShowNotice (result);
				gameObject.SetActive(true);
			}
		});
		
		
		
		gameObject.SetActive(false);
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_1v1_Play.SendMessage("Play_Complete",SendMessageOptions.DontRequireReceiver);
	}
}
