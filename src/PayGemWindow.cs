/*
 * Keeps the latest instance in a static field for GetInit and tells each BuyGemInfo child to
 * refresh with UpdateGem(false).
 */
using UnityEngine;

public class PayGemWindow : MonoBehaviour {
	
	BuyGemInfo[] InfoList;
	static PayGemWindow pInit = null;
	
	void Awake(){
		pInit = this;
	}
	
	public static PayGemWindow GetInit(){
		return pInit;
	}
	
	
	// Use this for initialization
	void Start () {
		// Children are collected in Start, so calling UpdateInfo before Start finds InfoList null.
		InfoList = gameObject.GetComponentsInChildren<BuyGemInfo>();
	}
	
	public void UpdateInfo(){
		for(int i=0 ; i < InfoList.Length; i ++){
			InfoList[i].UpdateGem(false);
		}
	}
}
