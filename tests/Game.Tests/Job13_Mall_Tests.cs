/*
 * Covers the mall: the goods list from 8001 is split by label into tabs, gem and star goods are
 * bought through 8002, and real-money goods go through 360 billing. The first test signs in with
 * the 360 account button because billing needs it. The second uses the normal boot and checks what
 * is refused before any request, plus a server error.
 */
using UnityEngine;
using Xunit;

public class MallTests
{
    /// <summary>
    /// Three goods: id 1 on label 1 for gems (price 12, agio 10), id 2 on label 1 for real money,
    /// and id 3 on label 2 for stars; the item params are passed through as they stand.
    /// </summary>
    const string Goods = "{\"ltGoods\":["
        + "{\"id\":1,\"label\":1,\"currency\":2,\"price\":12,\"agio\":10,\"title\":\"Gold\",\"subtitle\":\"\",\"desc\":\"1000 gold\",\"items\":[{\"type\":1,\"param\":2048000}]},"
        + "{\"id\":2,\"label\":1,\"currency\":4,\"price\":6,\"agio\":0,\"title\":\"Gift\",\"subtitle\":\"once\",\"desc\":\"\",\"items\":[{\"type\":2,\"param\":122880}]},"
        + "{\"id\":3,\"label\":2,\"currency\":3,\"price\":2,\"agio\":0,\"title\":\"Top\",\"subtitle\":\"\",\"desc\":\"\",\"items\":[{\"type\":8,\"param\":4100097}]}]}";

    /// <summary>A fresh world with the player signed in through the 360 account button (billing needs it).</summary>
    internal static void Boot360()
    {
        TestGame.Boot(login: false);
        StartWindow start = null;
        TestGame.Run(() => (start = Scenes.ShownStartWindow()) != null);
        start.AccountBtn.SendMessage("OnClick");
        TestGame.Run(() => CommonData.bLogIn);
        TestGame.Frames(40);
    }

    /// <summary>The mall opened by its world-map button, on the buy tab, with the goods above.</summary>
    static MallWindow OpenMall()
    {
        TestGame.Reply(8001, Goods);
        GameObject go = TestGame.UI.m_MallWindow;
        go.AddComponent<MallWindow>().m_Element_Prefab = TestGame.Prefab<MallWindow_Element>();
        MallWindow mall = TestGame.Window<MallWindow>(go);
        // The mall is opened the way its world-map button does it, which asks for 8001.
        TestGame.Send(new GameObject("MallButton").AddComponent<MallWindow_Open>(), "OnClick");
        TestGame.Answered(8001);
        return mall;
    }

    /// <summary>The shown rows of the mall's list.</summary>
    static MallWindow_Element Row(MallWindow mall, int i)
    {
        // GetComponentsInChildren skips inactive objects, so index i counts only the shown rows
        // and not the hidden goods of other tabs.
        return mall.m_PosObj.GetComponentsInChildren<MallWindow_Element>()[i];
    }

    [Fact]
    public void Job13_Mall_BuyWithGemsAndStars_RealMoneyEndsUnpaid()
    {
        Boot360();
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        MallWindow mall = OpenMall();

        // buy tab: real-money goods first, then the rest of label 1; other tabs' goods hidden
        Assert.Equal("Gift(once)", TestGame.Text(Row(mall, 0).m_Label_Title));
        // The gift's title joins its subtitle in brackets, and its real-money price widget is
        // shown.
        Assert.True(Row(mall, 0).m_Price_RMB.activeSelf);
        // The gold row shows 10, its agio, rather than the price of 12, and 10 gems are what the
        // purchase takes.
        Assert.Equal("10", TestGame.Text(Row(mall, 1).m_Label_Price));
        Assert.Equal(2, mall.m_PosObj.GetComponentsInChildren<MallWindow_Element>().Length);

        TestGame.Reply(8002, "{\"currency\":2,\"price\":10,\"item\":[{\"type\":1,\"param\":2048000}]}");
        TestGame.Send(Row(mall, 1), "SelectOne");
        TestGame.Answered(8002);
        // 100 gems less 10, and 5000 gold plus the 1000 bought.
        Assert.Equal(90, player.GetGem());
        Assert.Equal(6000, player.GetMoney());

        MallWindow_Switch exchangeTab = new GameObject("Tab").AddComponent<MallWindow_Switch>();
        exchangeTab.m_eType = EUI_Type.Mall_Exchange;
        TestGame.Send(exchangeTab, "OnClick");
        Assert.Equal("Top", TestGame.Text(Row(mall, 0).m_Label_Title));
        Assert.Equal("兑换", TestGame.Text(Row(mall, 0).m_Label_Buy));
        TestGame.ClearLog(); // 8002 answers again
        TestGame.Reply(8002, "{\"currency\":3,\"price\":2,\"item\":[{\"type\":8,\"param\":4100097}]}");
        TestGame.Send(Row(mall, 0), "SelectOne");
        TestGame.Answered(8002);
        // The two stars taken from material 76 leave 1, and the top lands in the wardrobe as item
        // 2002.
        Assert.Equal(1, Singleton<MaterialDepotHelper>.InStance().FindMaterial(76).num);
        Assert.Equal(1, AttrireDepotHelper.InStance().FindAttireInstByID(2002).nNum);

        // A tab with m_eType left at its default shows the buy tab again, where row 0 is the
        // real-money gift.
        TestGame.Send(new GameObject("Tab").AddComponent<MallWindow_Switch>(), "OnClick");
        TestGame.Send(Row(mall, 0), "SelectOne");
        // The 360 payment ends unpaid, so no 8804 is sent and the gems stay at 90.
        Assert.Contains("360支付失败_unpaid", TestGame.Log.ToString());
        Assert.DoesNotContain("\"cmd\":8804", TestGame.Log.ToString());
        Assert.Equal(90, player.GetGem());
        TestGame.NoErrors();
    }

    [Fact]
    public void Job13_Mall_ShortOfGemsOrStarsAndErrorResult()
    {
        TestGame.Boot();
        ConfirmWindow notice = TestGame.Window<ConfirmWindow>(TestGame.UI.m_ConfirmWindow);
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        MallWindow mall = OpenMall();

        player.SetGem(9); // the gold costs 10 gems: the pay tip opens, nothing is asked
        TestGame.Send(Row(mall, 1), "SelectOne");
        Assert.True(TestGame.UI.m_PayTipWindow.activeSelf);
        Assert.DoesNotContain("\"cmd\":8002", TestGame.Log.ToString());

        player.SetGem(100);
        TestGame.Reply(8002, "{}", 39); // ENotice_Store_InvalidIID
        TestGame.Send(Row(mall, 1), "SelectOne");
        TestGame.Answered(8002);
        Assert.Equal("非法的商城物品索引ID", TestGame.Text(notice.m_InfoLabel));
        // The error leaves the gems untouched and shows the store message for that code.
        Assert.Equal(100, player.GetGem());

        MallWindow_Switch exchangeTab = new GameObject("Tab").AddComponent<MallWindow_Switch>();
        exchangeTab.m_eType = EUI_Type.Mall_Exchange;
        TestGame.Send(exchangeTab, "OnClick");
        Singleton<MaterialDepotHelper>.InStance().FindMaterial(76).num = 1; // the top costs 2 stars
        TestGame.Send(Row(mall, 0), "SelectOne");
        // Too few stars is caught before any request, and the notice shows the shortage.
        Assert.Equal("您的星星素材不够啊！", TestGame.Text(notice.m_InfoLabel));
        TestGame.NoErrors();
    }
}
