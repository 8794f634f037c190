/*
 * Caches the player's challenge avatar string, score and free attempts from the server.
 * OnAskLadiesChalleageAvt fills them, OnAskCommitChalleageAvt sends the cached avatar and score
 * back, and a challenge against another player replaces them with the values in its response, so
 * the info request should come before a commit.
 */
using System;
using LitJson;

class ChallengeHelper : Singleton<ChallengeHelper>
{
    public int mChallengeScore;
    public int mChallengeFreeTimes;
    public string mChallengeAvts = string.Empty;

    public ChallengeHelper()
    {

    }

    //! 请求挑战形象信息
    public void OnAskLadiesChalleageAvt(Action<JsonData> cb)
    {
        CSAskChallengeAvtInfo data = new CSAskChallengeAvtInfo();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                mChallengeAvts = (string)resp["avt"];
                mChallengeScore = (int)resp["score"];
                mChallengeFreeTimes = (int)resp["times"];
            }

            if (cb != null)
                cb(resp);
        });
    }

    //! 提交挑战形象
    public void OnAskCommitChalleageAvt(Action<JsonData> cb)
    {
        // Before any successful info request, the commit sends an empty avatar and a score of 0.
        CSAskChallengeCommitAvt data = new CSAskChallengeCommitAvt();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.name = Singleton<PlayerHelper>.InStance().mName;
        data.avt = mChallengeAvts;
        data.score = mChallengeScore;

        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            // The response is passed on without checking the result or changing the cache.
            if (cb != null)
                cb(resp);
        });
    }

    //! 向其他玩家发起挑战
    public void OnAskChallengeToOtherLadies(string who, Action<JsonData> cb)
    {
        CSAskChallengeWithSB data = new CSAskChallengeWithSB();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.defier = who;

        Singleton<UnityHttpHelper>.InStance().Post(data, 5000, (resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)ERespResultCode.ERRC_SUCCESS)
            {
                int win = (int)resp["win"];
                int star = (int)resp["star"];
                mChallengeFreeTimes = (int)resp["times"];
                mChallengeAvts = (string)resp["savt"];
                mChallengeScore = (int)resp["sscore"];

                // Stars won are added to the material depot under a fixed material id, and the win
                // value becomes the event's parameter.
                Singleton<PlayerHelper>.InStance().AddMaterialToDepot(76, star);
                Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_CHALLEAGE_COMPLETE, win, 0);
            }

            if (cb != null)
                cb(resp);
        });
    }
}
