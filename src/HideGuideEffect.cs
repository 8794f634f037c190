using UnityEngine;

public class HideGuideEffect : MonoBehaviour {
	
	public GameObject guideEffect;
	public GameObject[] Windows;

	
	// Update is called once per frame
	void Update () {
		if(Windows.Length > 0)
		{
			// Any open window hides the effect; the effect shows only when every non-null
			// window is closed.
			for(int i = 0; i < Windows.Length; i++)
				if(Windows[i] && Windows[i].active)
				{
					setEffect(Windows[i]);
					return;
				}
			for(int i = 0; i < Windows.Length; i++)
				setEffect(Windows[i]);
		}
	}
	
	void setEffect(GameObject Windows)
	{
		if(!Windows) return;
			
		// Only a mismatch toggles, so SetActive isn't called every frame.
		if(Windows.active && guideEffect.active)
		{
			guideEffect.SetActive(false);
			return;
		}
		
		if(!Windows.active && !guideEffect.active)
		{
			guideEffect.SetActive(true);
			return;
		}
	}
}
