/*
 * Shows a random tip and a row of sprites that light up in turn while scene build index 3 loads in
 * the background, if isloadLevel is set. Awake fills the tip list before OnEnable first picks a
 * tip. Update counts curTime down and calls OnEnable again when it runs out, so the tip changes
 * every fChangeTime seconds. At the same time Update fades the sprites in one after another, then
 * out in reverse order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelLoading : MonoBehaviour {

	public UILabel TipLab;
	public List<UISprite> PointSpr = new List<UISprite>();
	/// <summary>
	/// Put in front of every tip string before it is assigned to TipLab.
	/// </summary>
	public string fontColor = "[ff7b5c]";
	
	List<string> TipList = new List<string>();
	
	/// <summary>
	/// Kept out of serialization, so it starts true unless code changes it before Start runs.
	/// </summary>
	[System.NonSerialized]
	public bool isloadLevel = true;
	public float fChangeTime = 3.0f;


	int pointIndex = 0;
	bool isAdd = true;
	float curTime = 0;
	AsyncOperation async;

	void Awake(){
		InitTips();
	}

	// Use this for initialization
	void Start () {
		if(isloadLevel)	StartCoroutine(loadScene());
	}

	void OnEnable(){
		curTime = fChangeTime;
		// The int overload of Random.Range leaves out the upper bound, so index runs from 0 to
		// Count-1.
		int index = Random.Range(0,TipList.Count);
		TipLab.text = fontColor+ TipList[index];
	}
	
	void InitTips(){
		TipList.Add("服装制作要比直接购买便宜哦，可以省不少银子。");
		TipList.Add("衣衣可以去店铺寄售，卖给小伙伴们哦~");
		TipList.Add("米娜桑可以去别人的店铺里买衣服，超省钱！");
		TipList.Add("每件售出的衣服，都会被扣除30%的税金，掌柜们要注意啊！");

		TipList.Add("很多衣服都有销售奖励的哦~");
		TipList.Add("30天累计登录中的服装是可以补签的。");
		TipList.Add("心跳1V1既拼审美，还拼手速> <");
		TipList.Add("在店铺里挑战其他玩家只有前五次会有奖励哦！");
		TipList.Add("消息中心最多只能保留20条消息(⊙o⊙)");
		TipList.Add("米娜桑可以在“奖励预览”中查看不同得分段的奖品哦~");
		TipList.Add("鸣人拍了拍路飞的肩膀说：耗死柯南的任务就交给你了！我是顶不住了……");
	}
	
	IEnumerator loadScene(){
		// Waits one frame end so a frame with the tip is drawn before the load starts.
		yield	return new WaitForEndOfFrame();
		async = Application.LoadLevelAsync(3);
		yield return async;
	}
	
	// Update is called once per frame
	void Update () {
		curTime -= Time.deltaTime;
		if(curTime <=0){
			// Reusing OnEnable resets curTime and picks a new tip.
			OnEnable();
		}

		if(isAdd){
			// Alpha rises 2 per second, so each sprite takes about half a second; with 3 sprites
			// the order is 0,1,2 in, then 2,1,0 out.
			PointSpr[pointIndex].alpha += Time.deltaTime*2;
			if(PointSpr[pointIndex].alpha >=1.0f){
				pointIndex ++;
				if(pointIndex >= PointSpr.Count){
					// Clamping to the last index makes the fade-out start from the sprite that
					// just reached full alpha.
					pointIndex = PointSpr.Count-1;
					isAdd = false;
				}
			}
		}else{
			PointSpr[pointIndex].alpha -= Time.deltaTime*2;
			if(PointSpr[pointIndex].alpha <=0f){
				pointIndex --;
				if(pointIndex <0){
					pointIndex = 0;
					isAdd = true;
				}
			}
		}
	}
}
