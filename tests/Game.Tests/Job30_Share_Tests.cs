/*
 * Covers the score screen's share and the back key on the start screen. Sharing writes a
 * screenshot to the persistent data folder, and a cancelled share must log no success and leave
 * the gems at 100. The back key opens the exit window, and only its exit button requests quitting.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ShareTests
{
    [Fact]
    public void Job30_ShareBoardExit_CancelledShareAddsNothing()
    {
        TestGame.Boot();
        ScoreWindow score = TestGame.Window<ScoreWindow>();
        // One frame lets the score window start before the share tap.
        TestGame.Frames(1);
        TestGame.Send(score.shareBtn, "OnClick");
        TestGame.Run(() => TestGame.Log.ToString().Contains("取消分享_"));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ScreenShot.png")));
        Assert.DoesNotContain("分享成功", TestGame.Log.ToString());
        Assert.Equal(100, Singleton<PlayerHelper>.InStance().GetGem());
        TestGame.NoErrors();
    }

    [Fact]
    public void Job30_ShareBoardExit_BackKeyOnTheStartScreenOpensTheExitWindowThatQuits()
    {
        TestGame.Boot(login: false);
        ExitGameWindow exit = TestGame.Attach<ExitGameWindow>(TestGame.UI.m_ExitGameWindow);
        TestGame.Run(() => Scenes.ShownStartWindow() != null);
        // Escape is held for two frames so the start screen's key check sees it, then released.
        UnityHost.KeysHeld.Add(KeyCode.Escape);
        TestGame.Frames(2);
        UnityHost.KeysHeld.Clear();
        Assert.Equal("你确定要退出游戏吗？", TestGame.Text(exit.m_Title_Label));
        Assert.False(UnityHost.QuitRequested);
        TestGame.Send(TestGame.Widget("Exit", exit.gameObject).AddComponent<ExitGameWindow_Exit>(), "OnClick");
        Assert.True(UnityHost.QuitRequested);
        TestGame.NoErrors();
    }
}
