// Stand-in for the StatAgent platform SDK wrapper (analytics, 360 sign-in and billing, share).
// Analytics do nothing. Like the SDK, the other calls answer the named game object by message:
// sign-in answers signed in with this device's id, billing answers unpaid (only a test may set
// AnswerPaid), share answers cancelled.
using UnityEngine;

public class StatAgent
{
    public static bool AnswerPaid = false;

    public static void EntryScene(string scene)
    {
    }

    public static void QuitScene(string scene)
    {
    }

    public static void onEvent(string id, string label, int count)
    {
    }

    public static void Login_360(string objName)
    {
        Answer(objName, "onLoginSuccess", SystemInfo.deviceUniqueIdentifier);
    }

    public static void Pay_360(int amount, string objName)
    {
        if (AnswerPaid)
        {
            Answer(objName, "onBuySuccess", amount.ToString());
        }
        else
        {
            Answer(objName, "onBuyFailure", "unpaid");
        }
    }

    public static void OpenShare(string title, string content, string url, string picPath, string objName)
    {
        Answer(objName, "onShareCancel", "cancelled");
    }

    private static void Answer(string objName, string method, string arg)
    {
        GameObject.Find(objName).SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
    }
}
