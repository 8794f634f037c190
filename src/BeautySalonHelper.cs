/*
 * Posts the player's chosen eye, mouth and adornment ids and, on success, copies the values the
 * server returns into PlayerHelper before calling back.
 */
using System;
using LitJson;

class BeautySalonHelper : Singleton<BeautySalonHelper>
{
    /* 8033定义 请求改变女性角色形象 { api : 8033, uid : 用户id , eye : 眼睛id , mouth : 嘴巴id , adron : 发饰id } */
    public void OnAskChangeAvt(int eye, int mouth, int adorn, Action<JsonData> cb)
    {
        CSAskBeautySalonChangeAvt data = new CSAskBeautySalonChangeAvt();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.eye = eye;
        data.mouth = mouth;
        data.adorn = adorn;
        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                int rw_mouth = (int)resp["mouth"];
                int rw_eye = (int)resp["eye"];
                int rw_adorn = (int)resp["adorn"];

                // The stored face values come from the response, not the arguments, and the
                // callback still runs on failure.
                Singleton<PlayerHelper>.InStance().mEyes = rw_eye;
                Singleton<PlayerHelper>.InStance().mMouth = rw_mouth;
                Singleton<PlayerHelper>.InStance().mAdorn = rw_adorn;
            }

            if (cb != null)
                cb(resp);
        });
    }
}
