using UnityEngine;
using Xunit;

public class ActivitiesTests
{
    // A page of the activities window, wired and hidden until the window shows it.
    static T Page<T>(GameObject window) where T : MonoBehaviour
    {
        // The object is named after the page type and deactivated before the component is added,
        // so the page stays hidden until the window activates it.
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        go.transform.parent = window.transform;
        T page = go.AddComponent<T>();
        TestGame.Wire(page);
        return page;
    }

    /// <summary>
    /// Stands in for an activity button; m_nIndex is the position in m_PageList that the window
    /// opens.
    /// </summary>
    static void Tap(int index)
    {
        HuoDong_Open button = new GameObject("HuoDong").AddComponent<HuoDong_Open>();
        button.m_nIndex = index;
        TestGame.Send(button, "OnClick");
    }

    [Fact]
    public void Job28_Activities_InvestPage_InviteCodePage_BackButtonsCloseTheWindow()
    {
        TestGame.Boot();
        GameObject window = TestGame.UI.m_ActivitiesWindow;
        ActivitiesWindow activities = window.AddComponent<ActivitiesWindow>();
        WenZhuanEvent invest = Page<WenZhuanEvent>(window);
        InviteCodeWindow invite = Page<InviteCodeWindow>(window);
        HuoDong_CashRecharge recharge = Page<HuoDong_CashRecharge>(window);
        // The order here defines the tap indices: 0 is the invest page, 1 the invite page, 2 the
        // recharge page.
        activities.m_PageList = new[] { invest.gameObject, invite.gameObject, recharge.gameObject };

        // Invest: 5 rounds at rising gem prices; this is the second (20 gems), it pays 35.
        TestGame.Reply(8601, "{\"time\":1,\"prizes\":[10,20,30,40,50]}");
        Tap(0);
        TestGame.Answered(8601);
        Assert.True(window.activeSelf && invest.gameObject.activeSelf && !invite.gameObject.activeSelf);
        // With time 1 the shown price is prizes[1] = 20, and the chances text counts the five
        // rounds minus one used, giving 4.
        Assert.Equal(("20", "你还有4次机会"), (invest.GenLab.text, invest.TimeLab.text));
        TestGame.Reply(8602, "{\"times\":2,\"gems\":15}");
        TestGame.Send(invest.TouZiBtn, "OnClick");
        TestGame.Answered(8602);
        // The reply reports times 2 and gems 15, and the balance ends at 115 from the 100 that the
        // second test shows unchanged after a refusal.
        Assert.Equal(115, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Equal(("30", "你还有3次机会"), (invest.GenLab.text, invest.TimeLab.text));
        TestGame.Send(invest.BackBtn, "OnClick");
        Assert.False(window.activeSelf);

        // Invite code page: the player's own code; its close button closes the window.
        TestGame.Reply(8603, "{\"code\":\"MINA42\"}");
        Tap(1);
        TestGame.Answered(8603);
        Assert.True(window.activeSelf && invite.gameObject.activeSelf && !invest.gameObject.activeSelf);
        Assert.Equal("您的邀请码：MINA42", invite.m_Label_AinCode.GetComponent<UILabel>().text);
        TestGame.Send(invite.m_Button_Share, "OnClick");
        // The share button only leads to the cancelled-share log line here, so the test waits for
        // that line before closing.
        TestGame.Run(() => TestGame.Log.ToString().Contains("取消分享_"));
        GameObject close = TestGame.Widget("Close", invite.gameObject);
        TestGame.Send(close.AddComponent<InviteCodeWindow_Close>(), "OnClick");
        Assert.False(window.activeSelf);

        // The recharge page leads to the mall's recharge.
        Tap(2);
        TestGame.Send(recharge, "ToMall");
        Assert.False(window.activeSelf);
        Assert.True(TestGame.UI.m_MallWindow.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job28_Activities_InvestNeedsTheGems_RefusedInvestShowsNotice()
    {
        TestGame.Boot();
        WenZhuanEvent invest = TestGame.Window<WenZhuanEvent>();
        // With time 3 the next price is prizes[3] = 400, more than the player's gems, so the tap
        // must open the pay tip and send no 8602.
        TestGame.Reply(8601, "{\"time\":3,\"prizes\":[10,20,30,400,500]}");
        TestGame.Answered(8601);
        TestGame.Send(invest.TouZiBtn, "OnClick");
        Assert.True(TestGame.UI.m_PayTipWindow.activeSelf);
        Assert.DoesNotContain("\"cmd\":8602", TestGame.Log.ToString());

        TestGame.ClearLog();
        TestGame.Reply(8601, "{\"time\":2,\"prizes\":[10,20,30,400,500]}");
        // Re-asks for the content so the page takes time 2 and a price of 30 that the player can
        // afford.
        Singleton<InvestContentHelper>.InStance().OnAskInvestContent(null);
        TestGame.Answered(8601);
        // An err code other than the default 2 makes the server refuse; the gems and m_time must
        // stay as they were.
        TestGame.Reply(8602, "{}", 64);
        TestGame.Send(invest.TouZiBtn, "OnClick");
        TestGame.Answered(8602);
        Assert.Contains("ENotice_InvestMaxTime", TestGame.Log.ToString());
        Assert.Equal(100, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Equal(2, Singleton<InvestContentHelper>.InStance().m_time);
        TestGame.NoErrors();
    }
}
