/*
 * On click, sends ScaleEnd to the material info window through the Base singleton.
 */
using UnityEngine;

public class CloseMaterialInfo : MonoBehaviour {

	void OnClick()
    {
        Base.GetInit().m_MaterialInfo.SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
    }
}
