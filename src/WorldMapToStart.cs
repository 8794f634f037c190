/*
 * Clicking closes the world map, sends DeleteLevel, then opens and resets the start window
 * immediately, with no loading delay.
 */
using UnityEngine;

public class WorldMapToStart : MonoBehaviour {

    void OnClick()
    {
        GameObject ui = GameObject.FindWithTag("UI");

        ui.GetComponent<Base>().m_WorldMapWindow.SetActive(false);
        ui.SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
        ui.GetComponent<Base>().m_StartWindow.SetActive(true);
        ui.GetComponent<Base>().m_StartWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

}
