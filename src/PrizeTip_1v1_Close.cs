/*
 * On press down, not on release, sends ScaleEnd to the 1v1 prize tip held by Base.
 */
using UnityEngine;
using LitJson;

public class PrizeTip_1v1_Close : MonoBehaviour
{
    void OnPress(bool isDown)
    {
        if(isDown)
        {
            GameObject obj = GameObject.FindWithTag("UI");
            obj.GetComponent<Base>().m_PrizeTip_1v1.SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
        }
    }
}
