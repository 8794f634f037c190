/*
 * On press-down, looks up the object tagged UI; releases are ignored.
 */
using UnityEngine;

public class CloseCoverWindow : MonoBehaviour {

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            GameObject UI_Obj = GameObject.FindWithTag("UI");
        }
    }
}
