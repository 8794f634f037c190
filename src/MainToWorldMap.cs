/*
 * On click, looks up the object tagged UI and takes no further action.
 */
using UnityEngine;

public class MainToWorldMap : MonoBehaviour
{
    void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");
	}
}
