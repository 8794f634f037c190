/*
 * Asks the player to confirm spending m_nCost of material 76. On confirm it deducts them and
 * switches from the theme screen to the mission screen, or it shows a shortage message in the
 * confirm window when the stock is too small.
 */
using UnityEngine;

public class StarCostWindow : MonoBehaviour {
    public GameObject m_Info_Label;
    /// <summary>
    /// This single value feeds both the prompt text in Reset and the check and deduction in
    /// Cost_Confirm.
    /// </summary>
    private int m_nCost = 5;

    void Reset() {
        string msg = System.String.Format("需要花费 {0} 个星星素材，\n你确定要参加吗？", m_nCost);
        m_Info_Label.GetComponent<UILabel>().text = msg;
    }

    void Cost_Confirm() {
        GameObject ui = GameObject.FindWithTag("UI");

        int nHas = 0;
        // A material missing from the depot counts as zero held, so the check below fails instead
        // of throwing.
        LadiesAsset ast = Singleton<MaterialDepotHelper>.InStance().FindMaterial(76);
        if (ast != null)
        {
            nHas = ast.num;
        }
        // For example, with 5 held and a cost of 5 the check passes, AddMaterial receives -5, and
        // the stock drops to 0.
        if (nHas >= m_nCost)
        {
            Singleton<MaterialDepotHelper>.InStance().AddMaterial(76, -m_nCost);

            ui.GetComponent<Base>().m_StarCostWindow.SetActive(false);

            ui.GetComponent<Base>().m_Attire_Theme.SetActive(false);
            ui.SendMessage("ResetThemeProgress", SendMessageOptions.DontRequireReceiver);
            ui.GetComponent<Base>().m_Mission.SetActive(true);
            ui.GetComponent<Base>().m_Mission.SendMessage("Reset", EUI_Type.Theme, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            ui.GetComponent<Base>().m_ConfirmWindow.SetActive(true);
            ui.GetComponent<Base>().m_ConfirmWindow.SendMessage("Reset", "星星素材不够，\n不能参加啊！", SendMessageOptions.DontRequireReceiver);
        }
    }
}
