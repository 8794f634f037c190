/*
 * Covers refitting the own shop: the refit button opens a list of the floor and carpet not in use.
 * Picking a row previews it in the shop scene and opens a confirm, which buys it with 6507 for
 * floors or 6508 for carpets. The second test checks that too little gold opens the pay tip
 * instead of the confirm. RefitWindow wires the list and the confirm and returns the refit button
 * it puts on the own shop's window.
 */
using UnityEngine;
using Xunit;

public class Job11_ShopRefit_Tests
{
    /// <summary>The refit window (rows from the floor/carpet tables), its confirm and the shop's refit button.</summary>
    internal static ShopRefitWindow_Open RefitWindow(out ShopRefitWindow refit, out RefitConfirmWindow confirm)
    {
        Base ui = TestGame.UI;
        refit = ui.m_ShopRefitWindow.AddComponent<ShopRefitWindow>();
        refit.m_Element_Prefab = TestGame.Prefab<ShopRefit_Element>();
        TestGame.Wire(refit);
        confirm = ui.m_RefitConfirm.AddComponent<RefitConfirmWindow>();
        TestGame.Wire(confirm);
        return TestGame.Widget("Refit", ui.m_AinShop).AddComponent<ShopRefitWindow_Open>();
    }

    [Fact]
    public void Job11_ShopRefit_ChangeFloorThenCarpet()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        AinShop scene;
        Job08_OwnShop_Tests.OpenShop(out scene);
        ShopRefitWindow refit;
        RefitConfirmWindow confirm;
        ShopRefitWindow_Open open = RefitWindow(out refit, out confirm);
        // The shop scene shows floor 1 as a clone named floor-1(Clone); the preview checks below
        // find objects by these names.
        Assert.NotNull(GameObject.Find("floor-1(Clone)"));

        // The list offers the floor and carpet not in use; picking the floor previews it in the shop.
        TestGame.Send(open, "OnClick");
        Assert.False(ui.m_AinShop.activeSelf);
        TestGame.Frames(1);
        ShopRefit_Element[] rows = refit.m_PosObj.GetComponentsInChildren<ShopRefit_Element>();
        // Two rows: row 0 is the floor, row 1 the carpet.
        Assert.Equal(2, rows.Length);
        Assert.Equal("更换地毯为：Blue carpet，价格：300金币", rows[1].m_InfoLabel.GetComponent<UILabel>().text);
        TestGame.Send(rows[0], "SelectOne");
        Assert.Equal("更换地板为：Marble floor，\n价格：500金币", confirm.m_InfoLabel.GetComponent<UILabel>().text);
        Assert.True(ui.m_AinShop.activeSelf);
        // Previewing replaces the floor clone rather than adding a second one.
        Assert.NotNull(GameObject.Find("floor-2(Clone)"));
        Assert.Null(GameObject.Find("floor-1(Clone)"));
        TestGame.Reply(6507, "{\"floor\":2,\"money\":4500}");
        TestGame.Send(confirm, "RefitConfirm");
        TestGame.Answered(6507);
        Assert.Contains("\"floor\":2,", TestGame.Log.ToString());
        Assert.Equal(2, Singleton<ShopHelper>.InStance().mFloorID);
        // The money comes from the reply: 5000 less the 500 the floor costs.
        Assert.Equal(4500, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.NotNull(GameObject.Find("floor-2(Clone)"));

        // Reopened, the list offers the old floor and the carpet; the carpet is bought.
        TestGame.Send(open, "OnClick");
        // The rows array from the first opening is read again, so the reopened list must refill
        // the same row objects; row 0 now offers the wood floor for 0 gold.
        Assert.Equal("更换地板为：Wood floor，价格：0金币", rows[0].m_InfoLabel.GetComponent<UILabel>().text);
        TestGame.Send(rows[1], "SelectOne");
        Assert.NotNull(GameObject.Find("carpet-2(Clone)"));
        TestGame.Reply(6508, "{\"carpet\":2,\"money\":4200}");
        TestGame.Send(confirm, "RefitConfirm");
        TestGame.Answered(6508);
        Assert.Equal(2, Singleton<ShopHelper>.InStance().mCarpetID);
        // 4500 less the 300-gold carpet.
        Assert.Equal(4200, Singleton<PlayerHelper>.InStance().GetMoney());
        TestGame.NoErrors();
    }

    [Fact]
    public void Job11_ShopRefit_ShortGoldOpensPayTipNotConfirm()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        ShopRefitWindow refit;
        RefitConfirmWindow confirm;
        RefitWindow(out refit, out confirm);
        Singleton<PlayerHelper>.InStance().SetMoney(100);
        ui.m_ShopRefitWindow.SetActive(true);
        TestGame.Frames(1);
        // Row 0 is the 500-gold floor against 100 gold, so the list stays open and no confirm
        // appears.
        TestGame.Send(refit.m_PosObj.GetComponentsInChildren<ShopRefit_Element>()[0], "SelectOne");
        Assert.True(ui.m_PayTipWindow.activeSelf);
        Assert.False(ui.m_RefitConfirm.activeSelf);
        Assert.True(ui.m_ShopRefitWindow.activeSelf);
    }
}
