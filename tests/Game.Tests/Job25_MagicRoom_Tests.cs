using UnityEngine;
using Xunit;

public class MagicRoomTests
{
    static T Button<T>() where T : MonoBehaviour
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    static void Switch(EUI_Type type)
    {
        Gaming_Switch button = Button<Gaming_Switch>();
        button.m_eType = type;
        TestGame.Send(button, "OnClick");
    }

    [Fact]
    public void Job25_MagicRoom_FreeGoldDraw_CrazyGoldTapRush_GemDraw()
    {
        TestGame.Boot();
        GamingWindow window = TestGame.UI.m_GamingWindow.AddComponent<GamingWindow>();
        Gaming_CrazyGold rush = (window.m_ButtonGroup_1 = TestGame.Widget("Group1", window.gameObject)).AddComponent<Gaming_CrazyGold>();
        for (int i = 0; i < 8; i++)
        {
            rush.m_EffectList.Add(TestGame.Widget("Effect", rush.gameObject));
        }
        TestGame.Wire(rush);
        TestGame.Window<GamingWindow>(window.gameObject);
        TestGame.Window<OneVsOne_ReadyToGo>(TestGame.UI.m_1v1_ReadyToGo).gameObject.SetActive(false);

        // Gold draw: one free draw a day, then 100 gold.
        TestGame.Reply(7101, "{\"mi\":0,\"ha\":0}");
        Switch(EUI_Type.Gaming_Gold);
        TestGame.Answered(7101);
        Assert.Equal("免费次数：1/1", window.m_Label_Free_0.GetComponent<UILabel>().text);
        TestGame.Reply(7102, "{\"time\":1,\"cost\":0,\"item\":{\"type\":1,\"param\":102400}}");
        TestGame.Send(Button<Gaming_Play>(), "OnClick");
        TestGame.Answered(7102);
        Assert.Equal(5050, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.Equal("只需 100 金币就能抽选一次哟~", window.m_Label_Tip_0.GetComponent<UILabel>().text);

        // Crazy gold: 500 gold, a countdown, then three seconds of taps; the taps are sent.
        TestGame.Reply(7103, "{\"cost\":500,\"prizes\":[{\"type\":1,\"param\":204800},{\"type\":4,\"param\":2049}]}");
        Switch(EUI_Type.Gaming_CrazyGold);
        TestGame.Send(Button<Gaming_Enter>(), "OnClick");
        Gaming_Click card = Button<Gaming_Click>();
        card.m_DestObj = rush.gameObject;
        TestGame.Frames(110);
        for (int i = 0; i < 3; i++)
        {
            TestGame.Send(card, "OnClick");
        }
        TestGame.Answered(7103);
        Assert.Contains("\"hits\":3", TestGame.Log.ToString());
        Assert.Equal(4650, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.Equal(6, Singleton<MaterialDepotHelper>.InStance().FindMaterial(1).num);

        // Gem draw: the first is free.
        TestGame.Reply(7104, "{\"time\":1,\"gen\":0,\"prize\":{\"type\":2,\"param\":40960}}");
        Switch(EUI_Type.Gaming_Gem);
        TestGame.Send(Button<Gaming_Play>(), "OnClick");
        TestGame.Answered(7104);
        Assert.Equal(120, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Contains("花费 8 宝石", window.m_Label_Tip_2.GetComponent<UILabel>().text);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job25_MagicRoom_ModesStayLockedUntilTheDrawIsAnswered()
    {
        TestGame.Boot();
        GamingWindow window = TestGame.Window<GamingWindow>(TestGame.UI.m_GamingWindow);
        TestGame.Reply(7101, "{\"mi\":0,\"ha\":0}");
        Switch(EUI_Type.Gaming_Gold);
        TestGame.Answered(7101);
        TestGame.Reply(7102, "{}", 1);
        TestGame.Send(Button<Gaming_Enter>(), "OnClick");
        Button<Gaming_Play>().gameObject.SendMessage("OnClick");
        Assert.False(window.m_Button_Mode_0.GetComponent<BoxCollider>().enabled);
        TestGame.Answered(7102);
        Assert.True(window.m_Button_Mode_0.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void Job25_MagicRoom_GemPriceStepsUpAfterFreeDraw_ShortGemsOpenPayTip()
    {
        TestGame.Boot();
        GamingWindow window = TestGame.Window<GamingWindow>(TestGame.UI.m_GamingWindow);
        TestGame.Reply(7101, "{\"mi\":0,\"ha\":0}");
        Switch(EUI_Type.Gaming_Gem);
        TestGame.Answered(7101);
        string prices = "";
        for (int draws = 0; draws < 5; draws++)
        {
            Singleton<MagicRoomHelper>.InStance().mHuanHouseFreeTime = draws;
            Switch(EUI_Type.Gaming_Gem);
            prices += window.m_Label_Tip_2.GetComponent<UILabel>().text.Split(' ')[1] + ",";
        }
        Assert.Equal("0,8,9,10,10,", prices);

        Singleton<PlayerHelper>.InStance().SetGem(9);
        TestGame.Send(Button<Gaming_Enter>(), "OnClick");
        Assert.True(TestGame.UI.m_PayTipWindow.activeSelf);
    }
}
