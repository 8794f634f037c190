/*
 * Covers consignment: the own shop's check window lists what the server holds for sale (6504). An
 * empty slot opens the clothing list, the pick opens a price confirm that puts the garment up for
 * gems (6509), and a delete button takes it back (6510). The second test checks the confirm's
 * price limits and that clearing an empty slot sends no request.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Job09_Consignment_Tests
{
    [Fact]
    public void Job09_Consignment_ListAddAtGemPriceRemove()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        AinShop scene;
        AinShopWindow shop = Job08_OwnShop_Tests.OpenShop(out scene);
        CheckWindow check = ui.m_CheckWindow.AddComponent<CheckWindow>();
        Check_Element[] els = new Check_Element[2];
        for (int i = 0; i < 2; i++)
        {
            els[i] = TestGame.Widget("Check" + i, ui.m_CheckWindow).AddComponent<Check_Element>();
            // m_nIndex ties each element to its slot; slot 1 is empty in the 6504 reply, so it is
            // the one that opens the list.
            els[i].m_nIndex = i;
            TestGame.Wire(els[i]);
            check.m_ElementList.Add(els[i].gameObject);
        }
        CheckWindow_DeleteOne remove = TestGame.Widget("Delete1", ui.m_CheckWindow).AddComponent<CheckWindow_DeleteOne>();
        // The delete button targets slot 1, the slot this test fills later.
        remove.m_nIndex = 1;
        TestGame.Wire(check);
        ClothingList list = ui.m_ClothingList.AddComponent<ClothingList>();
        list.m_Element_Prefab = TestGame.Prefab<Clothing_Element_List>();
        TestGame.Wire(list);
        CheckConfirmWindow confirm = ui.m_CheckConfirm.AddComponent<CheckConfirmWindow>();
        TestGame.Wire(confirm);
        CheckPrice_Add_Or_Reduce plus = TestGame.Widget("Plus", ui.m_CheckConfirm).AddComponent<CheckPrice_Add_Or_Reduce>();
        // m_bAdd set to true makes this button raise the price.
        plus.m_bAdd = true;

        // The consignment window lists what the server holds for sale.
        TestGame.Reply(6504, "{\"slots\":[2001,0,0,0,0,0],\"price\":[30,0,0,0,0,0]}");
        TestGame.Send(shop, "CheckWindow_Open");
        TestGame.Answered(6504);
        Assert.Equal("30宝石", els[0].m_Price_Obj.GetComponent<UILabel>().text);

        // Slot 1 opens the clothing list; the hair picked opens the confirm at 20 gems, raised to 21.
        TestGame.Send(els[1], "OnClick");
        TestGame.Frames(1);
        TestGame.Send(list.m_PosObj.GetComponentsInChildren<Clothing_Element_List>().Single(), "SelectOne");
        // The confirm opens at 20 gems for this hair; one plus tap makes 21, and the 6509 request
        // carries that price with slot index 1.
        Assert.Equal("20宝石", confirm.m_InfoLabel.GetComponent<UILabel>().text);
        TestGame.Send(plus, "OnClick");
        Assert.Equal("21宝石", confirm.m_InfoLabel.GetComponent<UILabel>().text);
        TestGame.Reply(6509, "{\"indx\":1,\"iid\":1001,\"price\":21,\"oiid\":0}");
        TestGame.Send(confirm, "Confirm");
        TestGame.Answered(6509);
        Assert.Contains("\"indx\":1,\"iid\":1001,\"price\":21", TestGame.Log.ToString());
        Assert.Equal(0, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(1001).nNum);
        Assert.True(ui.m_CheckWindow.activeSelf);
        // After the reply the check window is shown again, with slot 1's new price.
        Assert.Equal("21宝石", els[1].m_Price_Obj.GetComponent<UILabel>().text);

        // Removing slot 1 brings the hair back to the wardrobe.
        TestGame.Reply(6510, "{\"indx\":1,\"iid\":1001}");
        TestGame.Send(remove, "OnClick");
        TestGame.Answered(6510);
        Assert.Equal(1, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(1001).nNum);
        Assert.Equal(0, Singleton<ShopHelper>.InStance().mOnlineSaleItemID[1]);
        Assert.Equal("0宝石", els[1].m_Price_Obj.GetComponent<UILabel>().text);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job09_Consignment_PriceStaysIn10To100AndEmptySlotSendsNothing()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        CheckConfirmWindow confirm = TestGame.Window<CheckConfirmWindow>(ui.m_CheckConfirm);
        // Starts from the 20-gem price that the first test sees for item 1001.
        TestGame.Send(confirm, "Reset", 1001);
        for (int i = 0; i < 11; i++)
        {
            TestGame.Send(confirm, "Price_Add", false);
        }
        // Eleven decrements from 20 would give 9, but the price stops at 10.
        Assert.Equal("10宝石", confirm.m_InfoLabel.GetComponent<UILabel>().text);
        for (int i = 0; i < 91; i++)
        {
            TestGame.Send(confirm, "Price_Add", true);
        }
        // Ninety-one increments from 10 would give 101, but the price stops at 100.
        Assert.Equal("100宝石", confirm.m_InfoLabel.GetComponent<UILabel>().text);

        // Slot 2 holds nothing, so clearing it must not send 6510.
        TestGame.Send(TestGame.Window<CheckWindow>(ui.m_CheckWindow), "UnCheckOne", 2);
        Assert.DoesNotContain("\"cmd\":6510", TestGame.Log.ToString());
    }
}
