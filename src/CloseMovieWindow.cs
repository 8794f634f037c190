/*
 * On click, sends StopMovie to the movie window held by the UI root's Base component.
 */
using UnityEngine;

public class CloseMovieWindow : MonoBehaviour {

	void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");
        UI_Obj.GetComponent<Base>().m_MovieWindow.SendMessage("StopMovie", SendMessageOptions.DontRequireReceiver);
    }
}
