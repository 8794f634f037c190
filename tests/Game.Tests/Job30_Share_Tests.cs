using System.IO;
using UnityEngine;
using Xunit;

public class ShareTests
{
    [Fact]
    public void Job30_ShareBoardExit_CancelledShareAddsNothingBoardOpensExitQuits()
    {
        TestGame.Boot();
        ScoreWindow score = TestGame.Window<ScoreWindow>();
        TestGame.Frames(1);
        TestGame.Send(score.shareBtn, "OnClick");
        TestGame.Run(() => TestGame.Log.ToString().Contains("取消分享_"));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ScreenShot.png")));
        Assert.DoesNotContain("分享成功", TestGame.Log.ToString());
        Assert.Equal(100, Singleton<PlayerHelper>.InStance().GetGem());

        TestGame.Send(new GameObject("BBS").AddComponent<BBS_Open>(), "OnClick");
        Assert.DoesNotContain("该功能暂未开放", TestGame.Log.ToString());

        ExitGameWindow exit = TestGame.Window<ExitGameWindow>(TestGame.UI.m_ExitGameWindow);
        TestGame.Frames(1);
        Assert.Equal("你确定要退出游戏吗？", exit.m_Title_Label.GetComponent<UILabel>().text);
        Assert.False(UnityHost.QuitRequested);
        TestGame.Send(TestGame.Widget("Exit", exit.gameObject).AddComponent<ExitGameWindow_Exit>(), "OnClick");
        Assert.True(UnityHost.QuitRequested);
        TestGame.NoErrors();
    }
}
