/// <summary>
/// Base of the helpers: one instance per type, created on first use.
/// </summary>
public class Singleton<T> where T : new()
{
    private static T mInstance;

    public static T InStance()
    {
        if (mInstance == null)
        {
            mInstance = new T();
        }
        return mInstance;
    }
}
