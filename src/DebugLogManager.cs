using UnityEngine;

/// <summary>
/// Debug.Log that can be switched off.
/// </summary>
public static class DebugLogManager
{
    public static bool EnableLog = true;

    public static void Log(object message)
    {
        if (EnableLog)
        {
            Debug.Log(message);
        }
    }

    public static void LogError(object message)
    {
        if (EnableLog)
        {
            Debug.LogError(message);
        }
    }
}
