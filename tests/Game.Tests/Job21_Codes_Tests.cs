using UnityEngine;
using Xunit;

public class CodesTests
{
    static void SetText(GameObject go, string text) { go.GetComponent<UILabel>().text = text; }

    /// <summary>The exchange-code window on its Base object, opened by the world map's button.</summary>
    static ExchangeCodeWindow OpenExchange()
    {
        // The window is added and wired before the map's button opens it.
        ExchangeCodeWindow exchange = TestGame.UI.m_ExchangeCodeWindow.AddComponent<ExchangeCodeWindow>();
        TestGame.Wire(exchange);
        TestGame.Send(TestGame.Window<WorldMap>(TestGame.UI.m_WorldMapWindow), "ExchangeCodeOpen");
        return exchange;
    }

    [Fact]
    public void Job21_Codes_OwnInviteCodeUseFriendsCodeAndExchangeCode()
    {
        TestGame.Boot();
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        // Opening the invite window asks 8603 for the player's own code, so the reply is queued
        // first.
        TestGame.Reply(8603, "{\"code\":\"AB12\"}");
        InviteCodeWindow invite = TestGame.Window<InviteCodeWindow>(TestGame.UI.m_InviteCodeWindow);
        TestGame.Answered(8603);
        Assert.Equal("您的邀请码：AB12", TestGame.Text(invite.m_Label_AinCode));

        SetText(invite.m_Label_Code_Entry, "CD34");
        TestGame.Reply(8604, "{\"gems\":10}");
        TestGame.Send(invite, "GetPrize");
        TestGame.Answered(8604);
        // 100 gems after boot plus the 10 from the reply.
        Assert.Equal(110, player.GetGem());
        // The request carries the code typed into the entry.
        Assert.Contains("\"code\":\"CD34\"", TestGame.Log.ToString());

        ExchangeCodeWindow exchange = OpenExchange();
        // The entry opens empty.
        Assert.Equal(string.Empty, TestGame.Text(exchange.m_Label_Entry));
        SetText(exchange.m_Label_Entry, "GIFT1");
        TestGame.Reply(8607, "{\"prizes\":[{\"type\":1,\"param\":1024000},{\"type\":4,\"param\":4099}]}");
        TestGame.Send(exchange, "GetPrize");
        TestGame.Answered(8607);
        // 5000 after boot plus 500 gold from the code.
        Assert.Equal(5500, player.GetMoney());
        Assert.Equal(5, Singleton<MaterialDepotHelper>.InStance().FindMaterial(2).num);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job21_Codes_EmptyCodesAndErrorResults()
    {
        TestGame.Boot();
        ConfirmWindow notice = TestGame.Window<ConfirmWindow>(TestGame.UI.m_ConfirmWindow);
        TestGame.Reply(8603, "{\"code\":\"AB12\"}");
        InviteCodeWindow invite = TestGame.Window<InviteCodeWindow>(TestGame.UI.m_InviteCodeWindow);
        TestGame.Answered(8603);

        // With an empty entry, only the tip opens and no request is sent.
        TestGame.Send(invite, "GetPrize");
        Assert.True(TestGame.UI.m_NewbieTipWindow.activeSelf);
        Assert.DoesNotContain("\"cmd\":8604", TestGame.Log.ToString());

        SetText(invite.m_Label_Code_Entry, "AB12");
        TestGame.Reply(8604, "{}", 28); // ENotice_InviteCode_MustOther
        TestGame.Send(invite, "GetPrize");
        TestGame.Answered(8604);
        Assert.Equal("不能使用自己的邀请码", TestGame.Text(notice.m_InfoLabel));
        // A refused code adds no gems.
        Assert.Equal(100, Singleton<PlayerHelper>.InStance().GetGem());

        ExchangeCodeWindow exchange = OpenExchange();
        TestGame.Send(exchange, "GetPrize");
        // An empty exchange code is stopped before any request, with a notice.
        Assert.Equal("兑换码不能为空哦！", TestGame.Text(notice.m_InfoLabel));
        SetText(exchange.m_Label_Entry, "USED");
        TestGame.Reply(8607, "{}", 67); // ENotice_ExchangeCode_TypeOnlyOncePLady
        TestGame.Send(exchange, "GetPrize");
        TestGame.Answered(8607);
        Assert.Equal("这个兑换码只能用一次哦～", TestGame.Text(notice.m_InfoLabel));
        // A refused exchange leaves money at its boot value of 5000.
        Assert.Equal(5000, Singleton<PlayerHelper>.InStance().GetMoney());
        TestGame.NoErrors();
    }
}
