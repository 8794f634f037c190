/*
 * On click, requests the daily sale mission prize and handles the JSON reply in a callback. A
 * SUCCESS result shows the returned gem count as an item gain, and any other result shows a notice
 * for that code. Either way, the sale target window is reset afterwards.
 */
using UnityEngine;
using LitJson;

public class GetDailyPrize : MonoBehaviour {

	void OnClick()
    {
        Singleton<PlayerMissionHelper>.InStance().OnAskDailySaleMissionPrize((resp) =>
        {
            int iResult = (int)resp["result"];

            if (iResult == (int)SaleMissionPrize.ReturnCode.SUCCESS)
            {
                int nGem = (int)resp["gem"];

                ItemDesc item = new ItemDesc();
                item.type = (int)PrizeTle.PrizeType.GEM;
                item.FillParam(nGem, 0);

                GameData.ShowItemGet(item);
            }
            else
            {
                GameData.ShowNotice(iResult);
            }

            Base.GetInit().m_SaleTarget.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        });
	}
}
