using UnityEngine;

/// <summary>
/// The timer helper DBHelper starts after all tables are loaded: every Common.nPowerRecoverTime
/// seconds, while the player's power is below its maximum, it asks the server to recover power and
/// adds what a success reply grants. It runs on the game's loop, on an object of its own.
/// </summary>
public class TimeInvokeHelper : MonoBehaviour
{
    private static TimeInvokeHelper pInit = null;

    public static TimeInvokeHelper CreateInstance()
    {
        if (pInit == null)
        {
            GameObject obj = new GameObject("TimeInvokeHelper");
            pInit = obj.AddComponent<TimeInvokeHelper>();
        }
        return pInit;
    }

    /// <summary>(Re)starts the timer; each login starts it again, so one timer runs.</summary>
    public void Initialize()
    {
        CancelInvoke();
        InvokeRepeating("PowerRecover", Common.nPowerRecoverTime, Common.nPowerRecoverTime);
    }

    /// <summary>Sends CSAskCommitPowerRecover (4700 -> 6005) with the current power.</summary>
    void PowerRecover()
    {
        if (Singleton<PlayerHelper>.InStance().GetPower() >= Singleton<PlayerHelper>.InStance().GetPowerMax())
        {
            return;
        }
        CSAskCommitPowerRecover data = new CSAskCommitPowerRecover();
        data.uid = Singleton<PlayerHelper>.InStance().mUID;
        data.power = Singleton<PlayerHelper>.InStance().GetPower();
        Singleton<UnityHttpHelper>.InStance().PostLit(data, 5000, resp =>
        {
            if ((int)resp["result"] == (int)ERespResultCode.ERRC_SUCCESS)
            {
                Singleton<PlayerHelper>.InStance().SetPower(Singleton<PlayerHelper>.InStance().GetPower() + (int)resp["power"]);
            }
        });
    }
}
