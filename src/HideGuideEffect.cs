using UnityEngine;

public class HideGuideEffect : MonoBehaviour {
	
	public GameObject guideEffect;
	public GameObject[] Windows;

	
	// Update is called once per frame
	void Update () {
		if(Windows.Length > 0)
		{
			// Later windows are applied after earlier ones, so the last non-null window decides
			// visibility.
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
