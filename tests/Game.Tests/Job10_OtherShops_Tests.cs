/*
 * Covers visiting other players' shops: a random shop is fetched (6501), and its counter item is
 * bought for gems (6511). Its owner is then challenged (7203), and back in the own shop the
 * challenge outfit is loaded (7201) and committed (7202). The second test checks that a price
 * above the player's gems opens the pay tip and sends no purchase. OtherShop wires the other
 * shop's UI, scene and counter with slot 0 and its buy button, plus the attire info window that
 * the buy button opens.
 */
using UnityEngine;
using Xunit;

public class Job10_OtherShops_Tests
{
    /// <summary>
    /// Used as both sides' outfit in the 7203 reply and as the loaded outfit in the 7201 reply; the
    /// commit request must echo it unchanged.
    /// </summary>
    internal const string Avt = "1001,0,0,0,7001,0,6001,0,0,0,0,0,0,0,0,1,1,0";

    /// <summary>The other player's shop (UI and scene) and its counter with slot 0's element and buy button.</summary>
    internal static void OtherShop(out OtherPlayerShop_UI shopUI, out Check_Element slot, out OtherPlayerCounter_Buy buy)
    {
        Base ui = TestGame.UI;
        shopUI = ui.m_OtherPlayerShop_UI.AddComponent<OtherPlayerShop_UI>();
        shopUI.m_ItemList = Job08_OwnShop_Tests.Widgets("Item", 6, ui.m_OtherPlayerShop_UI);
        TestGame.Wire(shopUI);
        OtherPlayerShop scene = ui.m_OtherPlayerShop_Scene.AddComponent<OtherPlayerShop>();
        scene.m_CounterList = Job08_OwnShop_Tests.Widgets("Counter", 6, ui.m_OtherPlayerShop_Scene);
        TestGame.Wire(scene);
        OtherPlayerCounter_Window counter = ui.m_OtherPlayerCounter.AddComponent<OtherPlayerCounter_Window>();
        slot = TestGame.Widget("Slot0", ui.m_OtherPlayerCounter).AddComponent<Check_Element>();
        TestGame.Wire(slot);
        counter.m_ElementList.Add(slot.gameObject);
        buy = TestGame.Widget("Buy0", ui.m_OtherPlayerCounter).AddComponent<OtherPlayerCounter_Buy>();
        TestGame.Wire(counter);
        // The attire info window is wired here because the buy button opens it to show the price
        // and take the purchase.
        TestGame.Wire(ui.m_AttireInfo.AddComponent<AttireInfoWindow>());
    }

    [Fact]
    public void Job10_OtherShops_VisitBuyChallengeSetOutfit()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        AinShop scene;
        AinShopWindow shop = Job08_OwnShop_Tests.OpenShop(out scene);
        OtherPlayerShop_UI other;
        Check_Element slot;
        OtherPlayerCounter_Buy buy;
        OtherShop(out other, out slot, out buy);
        PK_UI pk = ui.m_PK_UI.AddComponent<PK_UI>();
        TestGame.Wire(pk);

        // A random shop is visited; its counter sells a top for 8 gems.
        TestGame.Reply(6501, "{\"uid\":\"u2\",\"name\":\"Lily\",\"floor\":2,\"carpet\":1,\"slots\":[2002,0,0,0,0,0],\"price\":[8,0,0,0,0,0]}");
        TestGame.Send(shop, "ToStrangerShop");
        TestGame.Answered(6501);
        // Visiting hides the own shop's window; the header shows the owner's name and three
        // challenges left.
        Assert.False(ui.m_AinShop.activeSelf);
        Assert.Equal("Lily 的店铺", other.m_Name_Label.GetComponent<UILabel>().text);
        Assert.Equal("今日剩余挑战次数:3", other.m_PK_Label.GetComponent<UILabel>().text);
        TestGame.Send(other, "Open_Counter");
        Assert.Equal("8宝石", slot.m_Price_Obj.GetComponent<UILabel>().text);
        TestGame.Send(buy, "OnClick");
        AttireInfoWindow info = ui.m_AttireInfo.GetComponent<AttireInfoWindow>();
        // The info window shows the slot's 8-gem price.
        Assert.Equal("×8", info.m_PriceLabel.GetComponent<UILabel>().text);
        TestGame.Reply(6511, "{\"indx\":0,\"iid\":2002,\"price\":8}");
        TestGame.Send(info, "Buy");
        TestGame.Answered(6511);
        // The purchase names the shop owner taken from the 6501 reply.
        Assert.Contains("\"owneruid\":\"u2\"", TestGame.Log.ToString());
        // 100 gems before, 8 paid; the garment then lands in the wardrobe, and slot 0 on the
        // counter shows 0 gems.
        Assert.Equal(92, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Equal(1, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(2002).nNum);
        Assert.Equal("0宝石", slot.m_Price_Obj.GetComponent<UILabel>().text);

        // Challenging the owner: won, 2 stars (material 76), the win counts for the challenge achievement.
        TestGame.Reply(7203, "{\"win\":1,\"star\":2,\"times\":2,\"savt\":\"" + Avt + "\",\"sscore\":40,\"avt\":\"" + Avt + "\",\"name\":\"Lily\",\"score\":30}");
        TestGame.Send(other, "PK_To_OtherPlayer");
        TestGame.Answered(7203);
        // The challenge names the owner as defier, and starting it hides the other shop's UI.
        Assert.Contains("\"defier\":\"u2\"", TestGame.Log.ToString());
        Assert.False(ui.m_OtherPlayerShop_UI.activeSelf);
        // Applying the 7203 reply leaves material 76 at 5 and achievement 1 at progress 2.
        Assert.Equal(5, Singleton<MaterialDepotHelper>.InStance().FindMaterial(76).num);
        Assert.Equal(2, Singleton<AchieveHelper>.InStance().FindAchieve(1).nProgress);
        Assert.Equal("Lily", pk.m_Name_Label_Other.GetComponent<UILabel>().text);
        Assert.False(pk.m_Win_Ain.activeSelf);
        // The win marker stays hidden until the exit button appears, so the result is only checked
        // once the exit is offered.
        TestGame.Run(() => pk.m_Button_Exit.activeSelf);
        Assert.True(pk.m_Win_Ain.activeSelf);
        Assert.False(pk.m_Win_Other.activeSelf);

        // Exit returns to the other shop, Close to the own shop, where the challenge outfit is loaded and committed.
        TestGame.Send(pk.m_Button_Exit.AddComponent<PK_UI_Close>(), "OnClick");
        TestGame.Send(other, "Close");
        Assert.True(ui.m_AinShop.activeSelf);
        TestGame.NoErrors();
        TestGame.ClearLog(); // 7201 was answered at login already
        TestGame.Reply(7201, "{\"avt\":\"" + Avt + "\",\"score\":4,\"times\":2}");
        TestGame.Send(shop, "SetAin_PK_Attire");
        TestGame.Answered(7201);
        // Loading the outfit sets the one-piece dress id to the 7001 the assertion expects.
        Assert.Equal(7001, GameData.m_Avt.nOnePieceDress_ID);
        ChangeToScore commit = TestGame.Widget("Commit", ui.m_ChangeClothing).AddComponent<ChangeToScore>();
        // m_eType set to PK makes this button commit the current outfit with 7202.
        commit.m_eType = EUI_Type.PK;
        TestGame.Reply(7202, "{}");
        TestGame.Send(commit, "OnClick");
        TestGame.Answered(7202);
        Assert.Contains("\"avt\":\"" + Avt + "\"", TestGame.Log.ToString());
        // After the commit the newbie tip window is shown.
        Assert.True(ui.m_NewbieTipWindow.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job10_OtherShops_ShortGemsOpenPayTipAndSendNothing()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        OtherPlayerShop_UI other;
        Check_Element slot;
        OtherPlayerCounter_Buy buy;
        OtherShop(out other, out slot, out buy);
        // The shop data is built by hand and passed to Reset, so no 6501 reply is needed.
        SCLadyShopInfo shop = new SCLadyShopInfo { uid = "u2", name = "Lily" };
        shop.slots[0] = 2002;
        shop.price[0] = 150;
        ui.m_OtherPlayerShop_UI.SetActive(true);
        TestGame.Send(other, "Reset", shop);
        TestGame.Send(other, "Open_Counter");

        // 150 gems asked, 100 owned: the pay tip opens instead of the item window; nothing is sent.
        TestGame.Send(buy, "OnClick");
        Assert.True(ui.m_PayTipWindow.activeSelf);
        Assert.False(ui.m_AttireInfo.activeSelf);
        Assert.DoesNotContain("\"cmd\":6511", TestGame.Log.ToString());
    }
}
