/*
 * On click, hides the material depot window and shows the depot window.
 */
using UnityEngine;

public class MaterialDepotToDepot : MonoBehaviour
{
    void OnClick()
    {
        Base.GetInit().m_MaterialDepotWindow.SetActive(false);
        Base.GetInit().m_DepotWindow.SetActive(true);

    }
}
