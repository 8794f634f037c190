/*
 * Exercises the wardrobe window against the booted player: browsing a part, filtering to items not
 * owned, buying with gems, claiming a sales milestone, trying on, item info and a refused buy.
 * OpenDepot wires the window by hand with its component, cell prefab, page logic and 15 new-item
 * counters, then runs one frame so the window can set itself up. Cells returns the cells currently
 * built under m_PosObj.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WardrobeTests
{
    static DepotWindow OpenDepot()
    {
        GameObject go = TestGame.UI.m_DepotWindow;
        go.AddComponent<DepotWindow>().m_Element_Prefab = TestGame.Prefab<Clothing_Element>();
        go.AddComponent<ClothingGetRes>();
        DepotWindow depot = TestGame.Window<DepotWindow>(go);
        depot.m_PageLabel.AddComponent<PageLogic>().m_Page_Label = depot.m_PageLabel;
        // Fifteen counter labels are added; index 3 is read after the buy below.
        for (int i = 0; i < 15; i++)
        {
            depot.m_PartNewNumList.Add(TestGame.Widget("New" + i, go).GetComponent<UILabel>());
        }
        TestGame.Frames(1);
        return depot;
    }

    static Clothing_Element[] Cells(DepotWindow depot)
    {
        return depot.m_PosObj.GetComponentsInChildren<Clothing_Element>();
    }

    [Fact]
    public void Job04_Wardrobe_BrowseFilterBuyClaimInfoTryOn()
    {
        TestGame.Boot();
        DepotWindow depot = OpenDepot();
        DepotPart tab = new GameObject("Tab").AddComponent<DepotPart>();
        tab.m_ePart = AttireTle.EAvtPart.CLOTH;
        TestGame.Send(tab, "OnClick");
        // The CLOTH tab lists the two tops, 2001 and 2002, on a single page.
        Assert.Equal(2, Cells(depot).Length);
        Assert.Equal("1/1", TestGame.Text(depot.m_PageLabel));

        // Not-owned filter: only 2002 (gem price 8); buy it.
        TestGame.Send(depot, "ItemType_NoGet");
        Clothing_Element cell = Assert.Single(Cells(depot));
        Assert.Contains("Top 2", TestGame.Text(cell.m_Label_Name_Num));
        TestGame.Send(cell, "SelectOne");
        Assert.Equal("Top 2", TestGame.Text(depot.m_Name_Label));
        // The cost param is the price shifted left by 11, so 8 << 11 = 16384 carries a price of 8
        // gems, and gems drop from 100 to 92.
        TestGame.Reply(6205, "{\"cloth\":2002,\"cost\":{\"type\":2,\"param\":" + (8 << 11) + "}}");
        TestGame.Send(depot, "Buy");
        TestGame.Answered(6205);
        Assert.Equal(92, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Equal(1, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(2002).nNum);
        // 2002 is owned now, so the not-owned filter is empty and the counter at index 3 reads 1.
        Assert.Empty(Cells(depot));
        Assert.Equal("1", depot.m_PartNewNumList[3].text);

        // Sales milestone of 2001 (100 gold at 3 sold): reached, claimed; the garment is previewed.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "prefab-up-dress-1.unity3d"), "");
        Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(2001).nHasSaledNum = 3;
        TestGame.Send(depot, "ItemType_All");
        TestGame.Send(Cells(depot)[0], "SelectOne");
        Assert.Equal("100金币,完成度:3/3", TestGame.Text(depot.m_Prize_Label));
        Assert.True(depot.m_Button_GetPrize.GetComponent<BoxCollider>().enabled);
        TestGame.Run(() => depot.m_Attire_Point.GetComponentsInChildren<UITexture>().Any(t => t.name == "prefab-up-dress-1(Clone)"));
        // Reply type 2 with param 100 adds 100 gold, so 5000 becomes 5100. The milestone then
        // shows as claimed and its button is disabled.
        TestGame.Reply(6204, "{\"cloth\":2001,\"type\":2,\"param\":100}");
        TestGame.Send(depot, "GetPrize");
        TestGame.Answered(6204);
        Assert.Equal(5100, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.Equal("100金币,已领取", TestGame.Text(depot.m_Prize_Label));
        Assert.False(depot.m_Button_GetPrize.GetComponent<BoxCollider>().enabled);

        // Try on the selected garment.
        TryOnWindow tryOn = TestGame.Window<TryOnWindow>(TestGame.UI.m_TryOnWindow);
        TestGame.Send(depot, "TryOn");
        Assert.Equal("Top 1", TestGame.Text(tryOn.m_Name_Label));

        // Item info of 1002: gem price 5, no sales reward.
        AttireInfoWindow info = TestGame.Window<AttireInfoWindow>(TestGame.UI.m_AttireInfo);
        // Reset takes an item id. Item 1002 costs 5 gems, so the gem icon shows, and it has no
        // sales reward.
        TestGame.Send(info, "Reset", 1002);
        Assert.Equal("Hair 2", TestGame.Text(info.m_NameLabel));
        Assert.Equal("5", TestGame.Text(info.m_PriceLabel));
        Assert.True(info.m_GemObj.activeSelf);
        Assert.Equal("销售奖励：无", TestGame.Text(info.m_SalePrizeLabel));
        TestGame.NoErrors();
    }

    [Fact]
    public void Job04_Wardrobe_BuyRefusedShowsNoticeAndKeepsGems()
    {
        TestGame.Boot();
        DepotWindow depot = OpenDepot();
        ConfirmWindow notice = TestGame.Window<ConfirmWindow>(TestGame.UI.m_ConfirmWindow);
        // The second HAIRFRONT cell is 1002, the item whose count is checked at the end.
        TestGame.Send(depot, "Reset", AttireTle.EAvtPart.HAIRFRONT);
        TestGame.Send(Cells(depot)[1], "SelectOne");
        // Error code 1 refuses the buy: the failure notice shows, gems stay at 100 and 1002 stays
        // unowned.
        TestGame.Reply(6205, "{}", 1);
        TestGame.Send(depot, "Buy");
        TestGame.Answered(6205);
        Assert.Equal("操作失败", TestGame.Text(notice.m_InfoLabel));
        Assert.Equal(100, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Equal(0, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(1002).nNum);
    }
}
