/*
 * Covers daily sale goals and buyer orders: the sale target window shows goals from 6405 and pays
 * its gem prize through 6406. The order window lists orders from 6407, and an order is filled with
 * a garment through the detail, clothing list and confirm (6408). The second test covers an
 * unfinished goal, the cap on sale progress, and server errors on the prize and on an order.
 * OpenSaleTarget adds the three rows that the 6405 payload fills, then waits for that reply.
 */
using UnityEngine;
using Xunit;

public class SaleOrdersTests
{
    /// <summary>The daily sale window with its three goal rows; its Start asks 6405.</summary>
    static SaleTargetWindow OpenSaleTarget()
    {
        SaleTargetWindow sale = TestGame.Window<SaleTargetWindow>(TestGame.UI.m_SaleTarget);
        for (int i = 0; i < 3; i++)
        {
            sale.m_IconList.Add(TestGame.Widget("icon", sale.gameObject));
            sale.m_NameList.Add(TestGame.Widget("name", sale.gameObject));
            sale.m_NumList.Add(TestGame.Widget("num", sale.gameObject));
        }
        // The rows are added before waiting on 6405, so the reply has three rows to fill.
        TestGame.Answered(6405);
        return sale;
    }

    [Fact]
    public void Job12_SaleOrders_DailyTargetPrizeThenBuyerOrder()
    {
        TestGame.Boot();
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        TestGame.Reply(6405, "{\"id\":1,\"item\":[1001,2001,0],\"num\":[2,3,0],\"status\":[2,5,0],\"gem\":20,\"prize\":0}");
        SaleTargetWindow sale = OpenSaleTarget();
        // Both goals are met (2 of 2 and 5 of 3), so the prize label offers collection.
        Assert.Equal("领取", TestGame.Text(sale.m_Text_Label));
        Assert.Equal("Top 1", TestGame.Text(sale.m_NameList[1]));
        // Progress is shown capped at the need: 5 sold toward 3 shows 3/3.
        Assert.Equal("3/3", TestGame.Text(sale.m_NumList[1]));

        TestGame.Reply(6406, "{\"gem\":20}");
        TestGame.Send(sale.m_PrizeButton.AddComponent<GetDailyPrize>(), "OnClick");
        TestGame.Answered(6406);
        // 100 gems plus the 20 prize.
        Assert.Equal(120, player.GetGem());
        Assert.Equal("已领取", TestGame.Text(sale.m_Text_Label));
        // Once the prize is collected the label changes and the button's collider is disabled, so
        // it cannot be claimed again.
        Assert.False(sale.m_PrizeButton.GetComponent<BoxCollider>().enabled);
        Assert.True(TestGame.UI.m_GetItemWindow.activeSelf);

        TestGame.Reply(6407, "{\"orders\":[1,0]}");
        OrderWindow orders = TestGame.Window<OrderWindow>(TestGame.UI.m_OrderWindow);
        Order_Element element = TestGame.Window<Order_Element>();
        // The spare element stands for a second row; the 0 in the order list leaves it hidden.
        GameObject spare = TestGame.Window<Order_Element>().gameObject;
        orders.m_ElementList.Add(element.gameObject);
        orders.m_ElementList.Add(spare);
        TestGame.Answered(6407);
        Assert.Equal("Order 1", TestGame.Text(element.m_NameObj));
        Assert.False(spare.activeSelf);

        OrderDeTail detail = TestGame.Window<OrderDeTail>(TestGame.UI.m_OrderDetail);
        TestGame.Send(element, "OnClick");
        Assert.Equal("A buyer wants a dress", TestGame.Text(detail.m_NameObj));
        TestGame.Send(detail, "OrderDetailToClothingList");
        Assert.True(TestGame.UI.m_ClothingList.activeSelf);

        // the clothing list's pick, as ClothingList.SelectOne sends it for an order
        OrderConfirm confirm = TestGame.Window<OrderConfirm>(TestGame.UI.m_OrderConfirm);
        OrderResultWindow result = TestGame.Window<OrderResultWindow>(TestGame.UI.m_OrderResult);
        // Order 1's template comes from MissionOrderTleHelper and is passed in directly.
        TestGame.Send(confirm, "SetOrderData", Singleton<MissionOrderTleHelper>.InStance().FindOrderTle(1));
        TestGame.Send(confirm, "SetAttireID", 1001);
        Assert.Equal("你确定要选择 Hair 1 吗？", TestGame.Text(confirm.m_InfoLabel));
        TestGame.Reply(6408, "{\"order\":1,\"flag\":1,\"gold\":300,\"cloth\":1001}");
        TestGame.Send(confirm, "CommitOrder");
        TestGame.Answered(6408);
        // 5000 gold plus the 300 reward; the hair leaves the wardrobe and the order list empties.
        Assert.Equal(5300, player.GetMoney());
        Assert.Equal(0, AttrireDepotHelper.InStance().FindAttireInstByID(1001).nNum);
        Assert.Empty(Singleton<PlayerMissionHelper>.InStance().mOrders);
        Assert.Equal("Order done", TestGame.Text(result.m_NameObj));
        // The confirm closes, and the result window names the finished order.
        Assert.False(confirm.gameObject.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job12_SaleOrders_UnfinishedTargetAndErrorResults()
    {
        TestGame.Boot();
        ConfirmWindow notice = TestGame.Window<ConfirmWindow>(TestGame.UI.m_ConfirmWindow);
        // 7 sold toward 5 shows 5/5, but one goal short leaves the prize locked
        TestGame.Reply(6405, "{\"id\":1,\"item\":[1001,2001,3001],\"num\":[5,3,1],\"status\":[7,1,1],\"gem\":20,\"prize\":0}");
        SaleTargetWindow sale = OpenSaleTarget();
        Assert.Equal("5/5", TestGame.Text(sale.m_NumList[0]));
        Assert.Equal("未完成", TestGame.Text(sale.m_Text_Label));
        Assert.False(sale.m_PrizeButton.GetComponent<BoxCollider>().enabled);

        // a sale of a tracked garment counts toward its goal, capped at the need
        Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_NPCSHOP_ITEMSALED, 2001, 5);
        // Goal 2001 stood at 1 of 3; five more sold would make 6, which is held to 3.
        Assert.Equal(3, Singleton<PlayerMissionHelper>.InStance().mDailyStatus[1]);

        TestGame.Reply(6406, "{}", 58); // ENotice_DailyMission_NotComplete
        TestGame.Send(sale.m_PrizeButton.AddComponent<GetDailyPrize>(), "OnClick");
        TestGame.Answered(6406);
        // The third argument to Reply is an error code; with it the gems stay at 100, and the
        // notice shows the generic data error text followed by the code's name.
        Assert.Equal(100, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Equal("数据异常！ ENotice_DailyMission_NotComplete", TestGame.Text(notice.m_InfoLabel));

        TestGame.Reply(6408, "{}", 54); // ENotice_NotEnoughtGold
        OrderConfirm confirm = TestGame.Window<OrderConfirm>(TestGame.UI.m_OrderConfirm);
        TestGame.Send(confirm, "CommitOrder");
        TestGame.Answered(6408);
        // With the gold error the money stays at 5000, and the notice shows that code's own
        // message instead of the generic one.
        Assert.Equal(5000, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.Equal("金币不足", TestGame.Text(notice.m_InfoLabel));
        TestGame.NoErrors();
    }
}
