/*
 * Walks the garment-making window through one recipe: raising the odds, a successful make, a
 * failed make and then missing materials. Six material cells are built by hand; the recipe fills
 * the first two and the third shows its cover. Gold is taken from the server's 6201 reply, and the
 * client uses up the materials on both success and failure.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ComposeTests
{
    [Fact]
    public void Job06_Compose_RaiseOddsMakeThenFailThenLackMaterials()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        ConfirmWindow notice = TestGame.Window<ConfirmWindow>(ui.m_ConfirmWindow);
        TestGame.Window<ComposeEffectWindow>(ui.m_ComposeEffect).gameObject.SetActive(false);
        ClothingCompose compose = ui.m_ClothingCompose.AddComponent<ClothingCompose>();
        compose.m_ElementList = new List<GameObject>();
        for (int i = 0; i < 6; i++)
        {
            compose.m_ElementList.Add(TestGame.Window<Compose_Element>(TestGame.Widget("Stuff" + i, compose.gameObject)).gameObject);
        }
        TestGame.Window<ClothingCompose>(ui.m_ClothingCompose);
        MaterialDepotHelper materials = Singleton<MaterialDepotHelper>.InStance();
        PlayerHelper player = Singleton<PlayerHelper>.InStance();

        // Recipe 1 makes 2002 from materials 1x2 and 2x1 at 50% for 200 gold; the player holds 1x5 and 2x2.
        TestGame.Send(compose, "Reset", Singleton<AttireTleHelper>.InStance().FindAttireTle(2002));
        // The labels read held/needed: 5 held against 2 needed, and 2 held against 1.
        Assert.Equal("5/2", TestGame.Text(compose.m_ElementList[0].GetComponent<Compose_Element>().m_Num_Label));
        Assert.Equal("2/1", TestGame.Text(compose.m_ElementList[1].GetComponent<Compose_Element>().m_Num_Label));
        Assert.True(compose.m_ElementList[2].GetComponent<Compose_Element>().m_Cover_Obj.activeSelf);
        Assert.Equal("50%", TestGame.Text(compose.m_SuccessRateLabel));

        // One paid step: +5% for 280 more gold.
        TestGame.Send(new GameObject("Up").AddComponent<ModifyAttireMakeRate>(), "OnClick");
        Assert.Equal("55%", TestGame.Text(compose.m_SuccessRateLabel));
        Assert.Equal("所需金钱：480", TestGame.Text(compose.m_MoneyLabel));

        // Make: the effect runs, then the server says made; gold comes from the server, materials are used.
        TestGame.Reply(6201, "{\"flag\":true,\"gold\":4520,\"cloth\":2002}");
        TestGame.Send(compose, "OpenComposeEffect");
        Assert.True(ui.m_ComposeEffect.activeSelf);
        TestGame.Answered(6201);
        Assert.Equal(4520, player.GetMoney());
        Assert.Equal(1, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(2002).nNum);
        // Materials drop by the recipe amounts, 5-2=3 and 2-1=1, and the odds return to 50%.
        Assert.Equal(3, materials.FindMaterial(1).num);
        Assert.Equal(1, materials.FindMaterial(2).num);
        Assert.Equal("3/2", TestGame.Text(compose.m_ElementList[0].GetComponent<Compose_Element>().m_Num_Label));
        Assert.Equal("50%", TestGame.Text(compose.m_SuccessRateLabel));

        // A failed make still uses the materials and shows the failure.
        TestGame.NoErrors();
        TestGame.ClearLog();
        // The reply sends gold 4320, which is the 200 base less. It sends no garment, so 2002
        // stays at 1, while material 2 falls to 0 and its cell shows invalid.
        TestGame.Reply(6201, "{\"flag\":false,\"gold\":4320}");
        TestGame.Send(compose, "OpenComposeEffect");
        TestGame.Answered(6201);
        Assert.Equal("合成失败", TestGame.Text(notice.m_InfoLabel));
        Assert.True(compose.m_Fail_Effect_Obj.activeSelf);
        Assert.Equal(4320, player.GetMoney());
        Assert.Equal(1, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(2002).nNum);
        Assert.Equal(0, materials.FindMaterial(2).num);
        Assert.True(compose.m_ElementList[1].GetComponent<Compose_Element>().m_Invalid_Obj.activeSelf);

        // Now material 2 is lacking: no effect, no request.
        TestGame.Send(compose, "OpenComposeEffect");
        Assert.Equal("合成素材不足", TestGame.Text(notice.m_InfoLabel));
        Assert.False(ui.m_ComposeEffect.activeSelf);
        TestGame.NoErrors();
    }
}
