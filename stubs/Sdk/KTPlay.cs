// Stand-in for the KTPlay community SDK: the community board is not rebuilt, Show does nothing.
public class KTPlay
{
    public static void Show()
    {
    }
}
