/*
 * Confirmation window for leaving the outfit-change screen, which then returns the player to
 * whichever screen opened it. Reset stores the screen type that Close later reads. Exit_Confirm
 * opens a loading overlay and schedules Close by name. Close then resets the avatar, clears
 * clothing bundles, restores the screen for the stored type and deactivates itself.
 */
using UnityEngine;

public class ChangeExitConfirmWindow : MonoBehaviour {
    public GameObject m_Title_Label;
    /// <summary>
    /// Defaults to FreeChange, so Close goes back to the world map if Reset never ran.
    /// </summary>
    private EUI_Type m_eType = EUI_Type.FreeChange;
	// Use this for initialization
	void Start () {
        m_Title_Label.GetComponent<UILabel>().text = "确定要退出换装吗？";
	}

    /// <summary>
    /// Only records the type; nothing changes on screen until Close reads it.
    /// </summary>
    void Reset(EUI_Type eType) { m_eType = eType; }

    void Exit_Confirm()
    {
        SmallLoading.GetInit().Open(1.3f, false, true);
        // Close is scheduled at 1.25 s, slightly below the 1.3 passed to the overlay, so the
        // teardown runs while the overlay is still open.
        Invoke("Close", 1.25f);
    }

    void Close()
    {
        // Walks the enum by integer cast from AVTMIN up to but not including AVTMAX, so every part
        // in that range gets AVTMIN's integer value.
        for ( int i = (int)AttireTle.EAvtPart.AVTMIN;
            i < (int)AttireTle.EAvtPart.AVTMAX; ++i )
        {
            GameData.ModifyAvtInfo((AttireTle.EAvtPart)i, 
                (int)AttireTle.EAvtPart.AVTMIN);
        }
        // Bundles are cleared only after the avatar reset above.
        ClothingResManager.GetInit().ClearAllAssetBundle(true);
        GameObject ui = GameObject.FindWithTag("UI");
        // FreeChange and MissionChange share the world-map branch; a type with no case restores
        // nothing, but the window still deactivates below.
        switch ( m_eType )
        {
            case EUI_Type.FreeChange:
            case EUI_Type.MissionChange:
                {
                    ui.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
                    ui.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset", 
                        SendMessageOptions.DontRequireReceiver);
                    ui.SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Girl.SetActive(false);
                    ui.GetComponent<Base>().m_ChangeClothing.SetActive(false);
                }
                break;
            case EUI_Type.Beauty:
                {
                    ui.GetComponent<Base>().m_Attire_Beauty.SetActive(true);
                    ui.GetComponent<Base>().m_Attire_Beauty.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Girl.SetActive(false);
                    ui.GetComponent<Base>().m_ChangeClothing.SetActive(false);
                }
                break;
            case EUI_Type.Display:
                {
                    ui.GetComponent<Base>().m_Attire_Display.SetActive(true);
                    ui.GetComponent<Base>().m_Attire_Display.SendMessage("Reset",
                        SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Girl.SetActive(false);
                    ui.GetComponent<Base>().m_ChangeClothing.SetActive(false);
                }
                break;
            // Unlike the other branches, Theme hides m_Theme_BG and m_Theme_UI instead of the girl
            // and the change-clothing screen.
            case EUI_Type.Theme:
                {
                    ui.GetComponent<Base>().m_Attire_Theme.SetActive(true);
                    ui.GetComponent<Base>().m_Attire_Theme.SendMessage("Reset",
                        SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Theme_BG.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Theme_BG.SetActive(false);
                    ui.GetComponent<Base>().m_Theme_UI.SetActive(false);
                }
                break;
            case EUI_Type.PK:
                {
                    ui.GetComponent<Base>().m_AinShop.SetActive(true);
                    ui.GetComponent<Base>().m_AinShop.SendMessage("Reset",
                        SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
                    ui.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset",
                        SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                    ui.GetComponent<Base>().m_Girl.SetActive(false);
                    ui.GetComponent<Base>().m_ChangeClothing.SetActive(false);
                    // Only the PK branch advances a cover, m_Cover_SetAttire, after restoring both
                    // shop objects.
                    ui.GetComponent<Base>().m_Cover_SetAttire.SendMessage("Cover_Next",
                        SendMessageOptions.DontRequireReceiver);
                }
                break;
        }
        // The window's own deactivation comes last, after every branch's restore.
        gameObject.SetActive(false);
    }
}
