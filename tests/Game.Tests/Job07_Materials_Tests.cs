/*
 * Drives the material flow end to end on a booted game: the depot lists materials, and a row opens
 * the material info. The info's street button fetches the open streets (6601), a chosen street
 * opens the dial, and a spin (6602) applies the server's power and prize. The second test checks
 * that entering a street with too little power opens the pay tip and keeps the street list up.
 * Each test wires real windows onto the UI's game objects with TestGame and queues each server
 * reply before the action that asks for it.
 */
using UnityEngine;
using Xunit;

public class Job07_Materials_Tests
{
    [Fact]
    public void Job07_Materials_DepotToStreetListSelectAndExplore()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        MaterialInfo info = ui.m_MaterialInfo.AddComponent<MaterialInfo>();
        TestGame.Wire(info);
        StreetWindow street = ui.m_Street.AddComponent<StreetWindow>();
        street.m_Element_Prefab = TestGame.Prefab<Street_Element>();
        TestGame.Wire(street);
        TestGame.Wire(ui.m_Street_Scene.AddComponent<Street>());
        DialWindow dial = ui.m_Dial.AddComponent<DialWindow>();
        TestGame.Wire(dial);
        MaterialDepotWindow depot = ui.m_MaterialDepotWindow.AddComponent<MaterialDepotWindow>();
        depot.m_Element_Prefab = TestGame.Prefab<Material_Element>();
        TestGame.Window<MaterialDepotWindow>(ui.m_MaterialDepotWindow);
        // One frame passes before the rows are read; the lookups below assume the depot has built
        // its list by then.
        TestGame.Frames(1);

        // The depot lists the stored materials; a row opens the material's info.
        Material_Element[] rows = depot.m_PosObj.GetComponentsInChildren<Material_Element>();
        Assert.Equal(3, rows.Length);
        Assert.Equal("Silk", rows[0].m_NameObj.GetComponent<UILabel>().text);
        Assert.Equal("数量:5", rows[0].m_NumObj.GetComponent<UILabel>().text);
        TestGame.Send(rows[0], "SelectOne");
        Assert.Equal("拥有数量:5个", info.m_NumLabel.GetComponent<UILabel>().text);

        // "To street" opens the street list, which asks the server for the open streets.
        TestGame.Reply(6601, "{\"street\":[\"1\",\"2\"]}");
        TestGame.Send(info, "ToStreet");
        TestGame.Answered(6601);
        Street_Element[] els = street.m_PosObj.GetComponentsInChildren<Street_Element>();
        Assert.Equal(2, els.Length);
        Assert.Equal("Street 2", els[1].m_Name_Label.GetComponent<UILabel>().text);
        Assert.Equal("体力：8", els[1].m_Power_Label.GetComponent<UILabel>().text);
        // The first street starts selected, so the tap on street 2 must move the sign rather than
        // show a second one.
        Assert.True(els[0].m_Select_Sign.activeSelf);
        Assert.False(els[1].m_Select_Sign.activeSelf);

        // A tap selects street 2; entering it opens the dial, and a spin explores street 2.
        TestGame.Send(els[1], "OnClick");
        Assert.False(els[0].m_Select_Sign.activeSelf);
        Assert.True(els[1].m_Select_Sign.activeSelf);
        TestGame.Send(street, "Enter_Street");
        Assert.False(ui.m_Street.activeSelf);
        Assert.True(ui.m_Dial.activeSelf);
        // The prize param is 2050, built as (1 << 11) | 2; the assertions below expect power to
        // take the server's 42 and material 1 to rise from the 5 listed above to 7.
        TestGame.Reply(6602, "{\"power\":42,\"prize\":[{\"type\":4,\"param\":" + ((1 << 11) | 2) + "}]}");
        TestGame.Send(dial, "Dial_Start");
        TestGame.Answered(6602);
        // The request must name the street picked by the tap, not the default first street.
        Assert.Contains("\"street\":2,", TestGame.Log.ToString());
        Assert.Equal(42, Singleton<PlayerHelper>.InStance().GetPower());
        Assert.Equal(7, Singleton<MaterialDepotHelper>.InStance().FindMaterial(1).num);
        Assert.True(dial.m_Button_Start.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job07_Materials_ShortPowerOpensPayTipNotDial()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        StreetWindow street = ui.m_Street.AddComponent<StreetWindow>();
        street.m_Element_Prefab = TestGame.Prefab<Street_Element>();
        TestGame.Wire(street);
        TestGame.Reply(6601, "{\"street\":[\"1\",\"2\"]}");
        ui.m_Street.SetActive(true);
        TestGame.Answered(6601);
        // Power 6 is below the 8 that street 2 shows in the first test, and that shortfall sends
        // Enter_Street to the pay tip.
        Singleton<PlayerHelper>.InStance().mPower.SetValue(6);

        // Street 2 needs 8 power: the pay tip opens instead of the dial.
        TestGame.Send(street.m_PosObj.GetComponentsInChildren<Street_Element>()[1], "OnClick");
        TestGame.Send(street, "Enter_Street");
        Assert.True(ui.m_PayTipWindow.activeSelf);
        Assert.False(ui.m_Dial.activeSelf);
        Assert.True(ui.m_Street.activeSelf);
    }
}
