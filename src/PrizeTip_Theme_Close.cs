/*
 * On press down, not on release, sends ScaleEnd to the theme prize tip held by Base.
 */
using UnityEngine;
using LitJson;

public class PrizeTip_Theme_Close : MonoBehaviour
{
    void OnPress(bool isDown)
    {
        if(isDown)
        {
            GameObject obj = GameObject.FindWithTag("UI");
            obj.GetComponent<Base>().m_PrizeTip_Theme.SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
        }
    }
}
