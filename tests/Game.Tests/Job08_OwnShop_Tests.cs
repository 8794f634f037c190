/*
 * Covers the player's own shop: goods go on sale through the counter and clothing list (6505), and
 * a shopper NPC walks to the counter. After the sale time, the sale button collects the profit
 * (6506). The second test boots without login so that the login's 6503 reply can hand back a shop
 * whose sale has already ended, then checks the settlement. OpenShop and Widgets build the shop
 * window and scene and are reused by the consignment, other-shop and refit tests, so changes to
 * them reach those files too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class Job08_OwnShop_Tests
{
    /// <summary>The player's shop window and scene, as the shop opens them (SetActive + Reset).</summary>
    internal static AinShopWindow OpenShop(out AinShop scene)
    {
        Base ui = TestGame.UI;
        AinShopWindow win = ui.m_AinShop.AddComponent<AinShopWindow>();
        // Six number backgrounds, counter numbers and item slots match the six sale slots in the
        // 6505 and 6503 payloads; the scene gets three counters.
        win.m_NumBG = Widgets("NumBG", 6, ui.m_AinShop);
        win.m_CounterNum = Widgets("CounterNum", 6, ui.m_AinShop);
        win.m_ItemList = Widgets("Item", 6, ui.m_AinShop);
        scene = ui.m_AinShop_Scene.AddComponent<AinShop>();
        scene.m_CounterList = Widgets("Counter", 3, ui.m_AinShop_Scene);
        GameObject npc = TestGame.Prefab<NpcCtrl>();
        // The welcome sign starts hidden so the test can see a tap on an arriving shopper turn it
        // on.
        npc.GetComponent<NpcCtrl>().m_Sign_OK.SetActive(false);
        scene.m_NpcPrefab.Add(npc);
        TestGame.Window<AinShopWindow>(ui.m_AinShop);
        TestGame.Window<AinShop>(ui.m_AinShop_Scene);
        TestGame.Send(win, "Reset");
        TestGame.Send(scene, "Reset");
        return win;
    }

    internal static List<GameObject> Widgets(string name, int count, GameObject parent)
    {
        // Names run from name + 0 upward, for example Item0 to Item5 when count is 6; a count of 0
        // gives an empty list.
        return Enumerable.Range(0, count).Select(i => TestGame.Widget(name + i, parent)).ToList();
    }

    [Fact]
    public void Job08_OwnShop_PutGoodsOnSaleNpcShopsCollectProfit()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        AinShop scene;
        AinShopWindow win = OpenShop(out scene);
        CounterWindow counter = ui.m_Counter.AddComponent<CounterWindow>();
        Counter_Element slot = TestGame.Widget("Slot0", ui.m_Counter).AddComponent<Counter_Element>();
        TestGame.Wire(slot);
        counter.m_ElementList.Add(slot.gameObject);
        TestGame.Wire(counter);
        ClothingList list = ui.m_ClothingList.AddComponent<ClothingList>();
        list.m_Element_Prefab = TestGame.Prefab<Clothing_Element_List>();
        TestGame.Wire(list);
        // With nothing on sale the button shows the set-counter text, and SetCounter opens the
        // counter window.
        Assert.Equal("设置柜台", win.m_Label_Sale.GetComponent<UILabel>().text);

        // Empty counters: the sale button opens the counter; its slot opens the clothing list.
        TestGame.Send(win, "SetCounter");
        Assert.True(ui.m_Counter.activeSelf);
        TestGame.Send(slot, "OnClick");
        Assert.True(ui.m_ClothingList.activeSelf);
        TestGame.Frames(1);
        Clothing_Element_List hair = list.m_PosObj.GetComponentsInChildren<Clothing_Element_List>().Single();
        TestGame.Send(hair, "SelectOne");
        Assert.Equal("Hair 1", slot.m_Label_Name.GetComponent<UILabel>().text);

        // Confirm puts the hair on sale: it leaves the wardrobe; the window counts down and collects nothing yet.
        TestGame.Reply(6505, "{\"time\":1}");
        TestGame.Send(counter, "Confirm");
        TestGame.Answered(6505);
        // The request carries six ids and six counts, with the hair in slot 0 and zeros everywhere
        // else.
        Assert.Contains("\"ids\":[1001,0,0,0,0,0],\"num\":[1,0,0,0,0,0]", TestGame.Log.ToString());
        Assert.Equal(0, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(1001).nNum);
        Assert.StartsWith("销售中...", win.m_Label_Sale.GetComponent<UILabel>().text);
        // Counter 0's number label shows the one piece placed.
        Assert.Equal("1", win.m_CounterNum[0].GetComponent<UILabel>().text);
        TestGame.Send(win, "SetCounter");
        // While the sale time runs, SetCounter must not ask for the profit.
        Assert.DoesNotContain("\"cmd\":6506", TestGame.Log.ToString());

        // A shopper comes in; tapped on arrival it is welcomed and walks to the counter with goods.
        NpcCtrl npc = null;
        // Run repeats until the condition holds, here until the scene has spawned a shopper.
        TestGame.Run(() => (npc = ui.m_AinShop_Scene.GetComponentsInChildren<NpcCtrl>().FirstOrDefault()) != null);
        TestGame.Frames(1);
        GameObject welcome = npc.m_Sign_OK;
        TestGame.Send(npc, "OnPress", true);
        Assert.True(welcome.activeSelf);
        Vector3 goods = scene.m_CounterList[0].transform.position;
        // Only x and z are compared, so the shopper's height does not affect the arrival check.
        TestGame.Run(() => Mathf.Abs(npc.transform.position.x - goods.x) < 0.1f && Mathf.Abs(npc.transform.position.z - goods.z) < 0.1f);

        // After the sale time the button collects the profit, and the sale counts for the hair achievement.
        Thread.Sleep(Math.Max(0, (int)(Singleton<ShopHelper>.InStance().mTimes - DateTime.Now).TotalMilliseconds) + 50);
        TestGame.Frames(1);
        Assert.Equal("领取收益", win.m_Label_Sale.GetComponent<UILabel>().text);
        TestGame.Reply(6506, "{\"param\":300}");
        TestGame.Send(win, "SetCounter");
        TestGame.Answered(6506);
        // 5000 starting money plus the 300 profit.
        Assert.Equal(5300, Singleton<PlayerHelper>.InStance().GetMoney());
        // Collecting clears slot 0 and returns the label to the set-counter text, so a new sale
        // can start.
        Assert.Equal(0, Singleton<ShopHelper>.InStance().mOffLineSaleItemID[0]);
        Assert.Equal("设置柜台", win.m_Label_Sale.GetComponent<UILabel>().text);
        Assert.Equal(1, Singleton<AchieveHelper>.InStance().FindAchieve(2).nProgress);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job08_OwnShop_SettlementReportsEachSoldGarmentWithItsCount()
    {
        // The shop comes back from login with 2 tops (2001, sales milestone 3, 1 sold before) sold out.
        TestGame.Boot(false);
        // Queued before login so that the login's 6503 request gets a finished sale: time 0, with
        // two of item 2001 in slot 0.
        TestGame.Reply(6503, "{\"floor\":1,\"carpet\":1,\"time\":0,\"slots\":[2001,0,0,0,0,0],\"num\":[2,0,0,0,0,0]}");
        StartWindow start = null;
        TestGame.Run(() => (start = Scenes.ShownStartWindow()) != null);
        // The start window's YouKeBtn signs in, and the test waits for CommonData.bLogIn before
        // opening the shop.
        start.YouKeBtn.SendMessage("OnClick");
        TestGame.Run(() => CommonData.bLogIn);
        AinShop scene;
        AinShopWindow win = OpenShop(out scene);
        Assert.Equal("领取收益", win.m_Label_Sale.GetComponent<UILabel>().text);

        TestGame.Reply(6506, "{\"param\":120}");
        TestGame.Send(win, "SetCounter");
        TestGame.Answered(6506);
        // 5000 plus the 120 profit.
        Assert.Equal(5120, Singleton<PlayerHelper>.InStance().GetMoney());
        // The count sold grows from the 1 recorded before to 3 with the two just settled, while
        // the enliven census counts only the two of this settlement.
        Assert.Equal(3, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(2001).nHasSaledNum);
        Assert.Equal(2, Singleton<EnlivenHelper>.InStance().mEnliveStatus[(int)EEnlivenCensusIndx.EENLIVENCENSUS_CLOTHSALENUM]);
        TestGame.NoErrors();
    }
}
