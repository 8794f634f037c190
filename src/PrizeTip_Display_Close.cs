/*
 * On press down, not on release, sends ScaleEnd to the display prize tip held by Base.
 */
using UnityEngine;
using LitJson;

public class PrizeTip_Display_Close : MonoBehaviour
{
    void OnPress(bool isDown)
    {
        if(isDown)
        {
            GameObject obj = GameObject.FindWithTag("UI");
            obj.GetComponent<Base>().m_PrizeTip_Display.SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
        }
    }
}
