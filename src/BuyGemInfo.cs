using UnityEngine;

/// <summary>
/// One gem pack in PayGemWindow. Its first-purchase bonus mark is shown while the player has not
/// bought gems yet (welfare flag 8000); PayGemWindow hides it after that first purchase.
/// </summary>
public class BuyGemInfo : MonoBehaviour
{
    public GameObject m_FirstPayMark;

    public void UpdateGem(bool bFirstPay)
    {
        m_FirstPayMark.SetActive(bFirstPay);
    }
}
