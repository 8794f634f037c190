/*
 * On click, asks the server for the rater prize for the current player. Result 2 credits the
 * returned money as an item of type 1, shows it and sends GetPrize to m_Attire_Mark; any other
 * result is passed to ShowNotice.
 */
using LitJson;
using UnityEngine;


public class Mark_GetPrize : MonoBehaviour {


    void OnClick()
    {
        CSAskRaterPrize cs = new CSAskRaterPrize();
        cs.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(cs, 5000, delegate(JsonData resp) {

            int result = (int)resp["result"];
            // money is read before result is checked, so the response is expected to carry it
            // whatever the result.
            int money = (int)resp["money"];

            Debug.Log(string.Format("领取评选赛奖励 {0}  {1}" , result , money));

            if (result == 2)
            {
                ItemDesc desc = new ItemDesc();

                desc.type = 1;
                desc.FillParam(money, 0);

                Singleton<PlayerHelper>.InStance().AddItem(desc);
                GameData.ShowItemGet(desc);

                Base.GetInit().m_Attire_Mark.SendMessage("GetPrize", SendMessageOptions.DontRequireReceiver);

            }
            else
            {
                GameData.ShowNotice(result);
            }


        }); 
       
    }
}
