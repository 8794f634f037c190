/*
 * Drives the quick-buy window through two runs. The first buys gold, power and gems against queued
 * server replies. The second covers the short-of-gems, error-result and guest paths. OpenQuickBuy
 * builds the window with nine slot elements in three groups, and Tap simulates a buy button by
 * slot index. Each purchase step queues its reply with TestGame.Reply before the tap that sends
 * the request, then checks it with TestGame.Answered. The gem slots go through a recharge instead
 * of a plain server command, and the first test shows that the recharge outcome depends on
 * StatAgent.AnswerPaid.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class QuickBuyTests
{
    /// <summary>The quick-buy window with its nine slots: gold 0-2, gems 3-5, power 6-8.</summary>
    static QuickBuyWindow OpenQuickBuy()
    {
        QuickBuyWindow quick = TestGame.Window<QuickBuyWindow>(TestGame.UI.m_QuickBuyWindow);
        // The nested ternary routes indexes 0-2 to the gold list, 3-5 to the gem list and 6-8 to
        // the power list. For example, i = 4 fails i < 3, passes i < 6 and lands in m_Element_Gem
        // with m_nIndex 4, so Tap(4) later means the second gem slot.
        for (int i = 0; i < 9; i++)
        {
            QuickBuy_Element slot = TestGame.Window<QuickBuy_Element>();
            slot.m_nIndex = i;
            (i < 3 ? quick.m_Element_Gold : i < 6 ? quick.m_Element_Gem : quick.m_Element_Power).Add(slot.gameObject);
        }
        // One frame passes after the slots are added and before the window is handed back for
        // messages to be sent to it.
        TestGame.Frames(1);
        return quick;
    }

    static void Tap(int index)
    {
        // A fresh button object is made for each tap, and only m_nIndex ties it to a slot, so the
        // index alone picks the purchase.
        QuickBuy_Buy button = new GameObject("Buy" + index).AddComponent<QuickBuy_Buy>();
        button.m_nIndex = index;
        TestGame.Send(button, "OnClick");
    }

    [Fact]
    public void Job14_QuickBuy_GoldAndPowerWithGems_RechargeEndsUnpaid()
    {
        // The second test boots with TestGame.Boot, and its gem tap ends at the sign-in prompt. So
        // the choice of boot here decides which recharge path the later steps take.
        MallTests.Boot360();
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        QuickBuyWindow quick = OpenQuickBuy();

        // short of gold: the tip asks, its confirm opens quick buy on gold
        PayTipWindow tip = TestGame.Window<PayTipWindow>(TestGame.UI.m_PayTipWindow);
        // Reset is given the gold pay-tip type, which sets both the prompt text checked next and
        // what Confirm opens.
        TestGame.Send(tip, "Reset", EUI_Type.PayTip_Gold);
        Assert.Equal("您的金币不够，要购买吗？", TestGame.Text(tip.m_Label_Info));
        TestGame.Send(tip, "Confirm");
        // Confirm lands on the gold group: its first slot shows the gold offer while the first gem
        // slot stays hidden.
        Assert.Equal("金币+3200", TestGame.Text(quick.m_Element_Gold[0].GetComponent<QuickBuy_Element>().m_InfoLabel));
        Assert.False(quick.m_Element_Gem[0].activeSelf);

        // The 8803 reply is queued before the tap that sends the request, and the balances
        // asserted afterwards are the reply's own gems and gold values.
        TestGame.Reply(8803, "{\"gems\":90,\"gold\":8200}");
        Tap(0);
        TestGame.Answered(8803);
        Assert.Equal(90, player.GetGem());
        Assert.Equal(8200, player.GetMoney());

        // The power button switches the window to its power slots, so slot 6 is the one shown and
        // tapped next.
        TestGame.Send(new GameObject("PowerButton").AddComponent<Buy_Power>(), "OnClick");
        Assert.True(quick.m_Element_Power[0].activeSelf);
        Assert.Equal("体力+10", TestGame.Text(quick.m_Element_Power[0].GetComponent<QuickBuy_Element>().m_InfoLabel));
        // Slot 6 is the first power slot. Its reply leaves one gem fewer (90 to 89) and sets power
        // to 60.
        TestGame.Reply(8801, "{\"gems\":89,\"power\":60}");
        Tap(6);
        TestGame.Answered(8801);
        Assert.Equal(89, player.GetGem());
        Assert.Equal(60, player.GetPower());

        // recharge: the billing stand-in answers unpaid, so no gems and no 8804
        PayGemWindow payGem = TestGame.Window<PayGemWindow>();
        // The pack widget is created under the PayGemWindow object and wired, so the first-pay
        // mark checked at the end exists on it.
        BuyGemInfo pack = TestGame.Widget("Pack", payGem.gameObject).AddComponent<BuyGemInfo>();
        TestGame.Wire(pack);
        TestGame.Send(new GameObject("GemButton").AddComponent<Buy_Gem>(), "OnClick");
        Assert.Equal("宝石+10", TestGame.Text(quick.m_Element_Gem[0].GetComponent<QuickBuy_Element>().m_InfoLabel));
        Tap(3);
        // With billing unpaid, the failure text is logged, no 8804 request appears and gems stay
        // at 89.
        Assert.Contains("360支付失败_unpaid", TestGame.Log.ToString());
        Assert.DoesNotContain("\"cmd\":8804", TestGame.Log.ToString());
        Assert.Equal(89, player.GetGem());

        // only this test's own call makes billing answer paid: the recharge reaches 8804
        StatAgent.AnswerPaid = true;
        // try/finally resets the static AnswerPaid even if the reply or the tap throws, so other
        // tests never see it left on.
        try
        {
            TestGame.Reply(8804, "{\"gem\":99,\"prizes\":[]}");
            Tap(3);
            TestGame.Answered(8804);
        }
        finally
        {
            StatAgent.AnswerPaid = false;
        }
        // After the paid recharge, gems match the 8804 reply, 8000 is present in mLadiesWealFlag
        // and the pack's first-pay mark is hidden.
        Assert.Equal(99, player.GetGem());
        Assert.Contains(8000, player.mLadiesWealFlag);
        Assert.False(pack.m_FirstPayMark.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job14_QuickBuy_ShortOfGemsAndErrorResult()
    {
        TestGame.Boot();
        ConfirmWindow notice = TestGame.Window<ConfirmWindow>(TestGame.UI.m_ConfirmWindow);
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        QuickBuyWindow quick = OpenQuickBuy();
        // The gold button puts the window on its gold slots before slot 2 is tapped.
        TestGame.Send(new GameObject("GoldButton").AddComponent<Buy_Gold>(), "OnClick");

        player.SetGem(99);
        Tap(2); // 33500 gold for 100 gems, short: the window turns to the gem slots, nothing is asked
        Assert.True(quick.m_Element_Gem[0].activeSelf);
        Assert.False(quick.m_Element_Gold[0].activeSelf);
        Assert.DoesNotContain("\"cmd\":8803", TestGame.Log.ToString());

        // The third argument queues a non-zero result code with an empty body. The failed buy
        // shows the notice text and leaves power at 50.
        TestGame.Reply(8801, "{}", 55); // ENotice_NotEnoughGems
        Tap(8);
        TestGame.Answered(8801);
        Assert.Equal("宝石不够了", TestGame.Text(notice.m_InfoLabel));
        Assert.Equal(50, player.GetPower());

        // the guest has no billing account: a recharge asks to sign in
        Tap(3);
        Assert.DoesNotContain("\"cmd\":8804", TestGame.Log.ToString());
        Assert.Contains("请登录再操作！", TestGame.Log.ToString());
        TestGame.NoErrors();
    }
}
