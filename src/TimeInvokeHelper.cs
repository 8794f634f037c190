/// <summary>
/// The timer helper DBHelper starts after all tables are loaded. No timed job is named anywhere in
/// the game, so Initialize has nothing to start.
/// </summary>
public class TimeInvokeHelper
{
    private static TimeInvokeHelper pInit = null;

    public static TimeInvokeHelper CreateInstance()
    {
        if (pInit == null)
        {
            pInit = new TimeInvokeHelper();
        }
        return pInit;
    }

    public void Initialize()
    {
    }
}
