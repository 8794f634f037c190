/*
 * On click, quits the application.
 */
using UnityEngine;

public class ExitGameWindow_Exit : MonoBehaviour {

	private void OnClick()
	{
		Application.Quit();
	}
}
