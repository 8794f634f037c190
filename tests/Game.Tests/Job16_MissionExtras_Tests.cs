/*
 * Covers three mission side features on one booted game: buying a hint with gold (6410), the
 * mission ranking list (6403) and opening an outpost chest (6411). A second test covers gold too
 * low for the hint. Each window is attached to its Base placeholder and driven by sending it
 * messages, with the server reply queued before the step that sends the request.
 */
using UnityEngine;
using Xunit;

public class Job16MissionExtrasTests
{
    [Fact]
    public void Job16_MissionExtras_BuyGoldHintRankingOutpostChest()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        // The gold hint for mission 1 (the point picked on the map): cost prompt, then the hint text.
        player.mPoint = 1;
        FailTipWindow tips = TestGame.Attach<FailTipWindow>(ui.m_FailTipWindow);
        FailTip_Element gold = TestGame.Window<FailTip_Element>();
        gold.m_eType = EUI_Type.FailTip_Gold;
        tips.m_ElementList.Add(gold.gameObject);
        FailTipCostWindow cost = TestGame.Attach<FailTipCostWindow>(ui.m_FailTipCost);
        ui.m_FailTipWindow.SetActive(true);
        // Reset fills the gold element with its price line before the element is clicked.
        TestGame.Send(tips, "Reset");
        Assert.Equal("[FF7F34]500金币[-][3D2839]买地摊胡萝卜\n获得贝露模糊提示[-]", TestGame.Text(gold.m_Label_Text));
        TestGame.Send(gold, "OnClick");
        Assert.Equal("您确定要花费 500 金币\n购买提示吗？", TestGame.Text(cost.m_Label_Info));
        TestGame.Reply(6410, "{\"gold\":4500,\"gem\":100}");
        TestGame.Send(cost, "Confirm");
        TestGame.Answered(6410);
        // Gold after the purchase equals the reply's gold field, and the same label switches from
        // the price line to the hint text.
        Assert.Equal(4500, player.GetMoney());
        Assert.Equal("[3D2839]Wear the white dress[-]", TestGame.Text(gold.m_Label_Text));

        // The mission's ranking: the player's place and the rows.
        TestGame.Reply(6403, "{\"mission\":1,\"srank\":3,\"ranking\":[{\"uid\":\"u1\",\"name\":\"Ann\",\"score\":21000}]}");
        MissionTaxisWindow taxis = TestGame.Attach<MissionTaxisWindow>(ui.m_MissionTaxis);
        taxis.m_Element_Prefab = TestGame.Prefab<MissionTaxis_Element>();
        ui.m_MissionTaxis.SetActive(true);
        TestGame.Answered(6403);
        Assert.Equal("您的排名：第 3 位", TestGame.Text(taxis.m_AinInfo_Label));
        // One ranking entry yields one row, and the 21000 entry shows both the first-place mark
        // and the S score mark.
        MissionTaxis_Element row = Assert.Single(taxis.m_PosObj.GetComponentsInChildren<MissionTaxis_Element>());
        Assert.Equal("Ann", TestGame.Text(row.m_Name_Label));
        Assert.True(row.m_1st_Obj.activeSelf && row.m_Score_S.activeSelf);

        // The outpost chest at point 1: its prizes are added and the chest is gone.
        Present_Box box = TestGame.Window<Present_Box>();
        box.m_nPresent_ID = 1;
        box.m_nPointID = 1;
        TestGame.Send(box, "Reset");
        // After Reset the chest's collider is enabled, so SelectOne can follow.
        Assert.True(box.m_Box_Obj.GetComponent<BoxCollider>().enabled);
        TestGame.Reply(6411, "{\"prizes\":[{\"type\":2,\"param\":10240}]}");
        TestGame.Send(box, "SelectOne");
        TestGame.Answered(6411);
        // Gems go from 100 to 105, OutpostHelper records prize 1 for point 1, and the chest object
        // is hidden.
        Assert.Equal(105, player.GetGem());
        Assert.Equal(1, Singleton<OutpostHelper>.InStance().FindOutpostCtx(1).prize);
        Assert.False(box.m_Box_Obj.activeSelf);
        Assert.True(ui.m_GetItemWindow.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job16_MissionExtras_HintWithTooLittleGoldOpensPayTipAndSendsNothing()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        // 499 is one gold below the 500 hint price, so Confirm opens the pay tip and no 6410 is
        // logged.
        Singleton<PlayerHelper>.InStance().SetMoney(499);
        FailTipCostWindow cost = TestGame.Attach<FailTipCostWindow>(ui.m_FailTipCost);
        ui.m_FailTipCost.SetActive(true);
        TestGame.Send(cost, "Reset", EUI_Type.FailTip_Gold);
        TestGame.Send(cost, "Confirm");
        Assert.True(ui.m_PayTipWindow.activeSelf);
        Assert.DoesNotContain("\"cmd\":6410", TestGame.Log.ToString());
    }
}
