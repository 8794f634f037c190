/// <summary>
/// State shared between the scenes.
/// </summary>
public static class CommonData
{
    // Set once the update step has run; until then GameData sends the game back to scene 1.
    public static bool bIsUpdate = false;
    // Set after the first successful login; later logins skip the login request.
    public static bool bLogIn = false;
    // 0 guest, 1 360 account.
    public static int iPlatform = 0;
}
