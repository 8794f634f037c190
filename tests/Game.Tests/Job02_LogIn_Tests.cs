/*
 * Checks the login paths: a guest whom the server asks to create a name, the name checks with
 * their notices, and account login through the SDK. GuestWithoutName boots without login, makes
 * 6002 answer with code 7, taps the guest button and returns the name window. Commit clears the
 * log, writes a name into the label and sends CommitUserName.
 */
using UnityEngine;
using Xunit;

public class LogInTests
{
    /// <summary>A fresh world whose login reply says the player must create a name; the guest taps login.</summary>
    static UserNameWindow GuestWithoutName()
    {
        TestGame.Boot(login: false);
        // Code 7 is the answer that brings up the name window, as the assertion below confirms.
        TestGame.Reply(6002, "{}", 7);
        StartWindow start = null;
        TestGame.Run(() => (start = Scenes.ShownStartWindow()) != null);
        TestGame.Send(start.YouKeBtn, "OnClick");
        TestGame.Answered(6002);
        TestGame.Frames(1);
        Assert.True(TestGame.UI.m_UserName.activeSelf);
        return TestGame.UI.m_UserName.GetComponent<UserNameWindow>();
    }

    static void Commit(UserNameWindow window, string name)
    {
        // Clearing the log means later checks for a 6003 request see only what this commit sent.
        TestGame.ClearLog();
        window.m_UserNameLabel.GetComponent<UILabel>().text = name;
        TestGame.Send(window, "CommitUserName");
    }

    [Fact]
    public void Job02_LogIn_GuestCreatesHerNameThenTheInitChainRuns()
    {
        UserNameWindow window = GuestWithoutName();
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, (string)ProtocolTests.Sent(6002)["paras"]["uid"]);
        Assert.Equal(0, (int)ProtocolTests.Sent(6002)["paras"]["loginType"]);
        Commit(window, "Lily");
        TestGame.Run(() => CommonData.bLogIn);
        Assert.Equal("Lily", (string)ProtocolTests.Sent(6003)["paras"]["name"]);
        Assert.Contains("[server] cmd 6901 -> err 2", TestGame.Log.ToString());
        TestGame.NoErrors();
    }

    [Fact]
    public void Job02_LogIn_NameErrorsShowTheirNotice()
    {
        UserNameWindow window = GuestWithoutName();
        UILabel notice = TestGame.Window<ConfirmWindow>(TestGame.UI.m_ConfirmWindow).m_InfoLabel.GetComponent<UILabel>();
        // An empty name is refused locally with the confirm notice. Li_ly is refused for its
        // underscore in the cue box, and OK there empties the label.
        Commit(window, "");
        Assert.Equal("名称不能为空哦！", notice.text);
        Commit(window, "Li_ly");
        Assert.Equal("存在特殊字符【_】,请重新注册！", CueWindow.GetInit().m_InfoLabel.text);
        TestGame.Frames(1);
        TestGame.Send(CueWindow.GetInit().m_OkBtn, "OnClick");
        Assert.Equal("", window.m_UserNameLabel.GetComponent<UILabel>().text);
        // Neither refused name reached the server as a 6003 request.
        Assert.DoesNotContain("\"cmd\":6003", TestGame.Log.ToString());
        // The server now refuses a valid-looking name with code 8. The notice shows and the player
        // stays logged out.
        TestGame.Reply(6003, "{}", 8);
        Commit(window, "Lily");
        TestGame.Answered(6003);
        Assert.Equal("名称不符合规范", notice.text);
        Assert.False(CommonData.bLogIn);
    }

    [Fact]
    public void Job02_LogIn_360AccountSignsInThroughTheSdk()
    {
        TestGame.Boot(login: false);
        StartWindow start = null;
        TestGame.Run(() => (start = Scenes.ShownStartWindow()) != null);
        TestGame.Send(start.AccountBtn, "OnClick");
        TestGame.Run(() => CommonData.bLogIn);
        // Account login sets platform 1 and sends loginType 1, where the guest sends 0.
        Assert.Equal(1, CommonData.iPlatform);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, (string)ProtocolTests.Sent(6002)["paras"]["uid"]);
        Assert.Equal(1, (int)ProtocolTests.Sent(6002)["paras"]["loginType"]);
        TestGame.NoErrors();
    }
}
