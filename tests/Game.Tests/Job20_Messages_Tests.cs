/*
 * Tests the message and prize centers reached from the world map. WorldMap Reset polls 6801 for
 * messages; when new messages arrive it also asks 6802 for prizes and shows the prize button. The
 * center windows list GameData's statics as rows, and a claim sends 6803. BootToMap clears those
 * statics because they outlive each test, and Open taps a center's open button and returns its
 * rows after a frame.
 */
using UnityEngine;
using Xunit;

public class MessagesTests
{
    /// <summary>A fresh world; the message and prize lists live in GameData's statics for the whole process.</summary>
    static WorldMap BootToMap()
    {
        TestGame.Boot();
        // The max counters go back to 0 along with the lists, so each test starts with no message
        // or prize recorded.
        GameData.m_MessageCenter.Clear();
        GameData.m_PrizeCenter.Clear();
        GameData.m_nMessageMax = 0;
        GameData.m_nPrizeMax = 0;
        return TestGame.Window<WorldMap>(TestGame.UI.m_WorldMapWindow);
    }

    /// <summary>Taps a world-map button, then returns the shown rows under the list window's m_PosObj.</summary>
    static T[] Open<T, TOpen>(GameObject posObj) where T : MonoBehaviour where TOpen : MonoBehaviour
    {
        // TOpen is the open-button component, and the frame lets the window build its rows under
        // posObj before they are collected.
        TestGame.Send(new GameObject("Open").AddComponent<TOpen>(), "OnClick");
        TestGame.Frames(1);
        return posObj.GetComponentsInChildren<T>();
    }

    [Fact]
    public void Job20_Messages_ListMessagesAndClaimPrize()
    {
        WorldMap map = BootToMap();
        // Two tidings with indexes 3 and 5 are queued, and 6802 is queued too because the new
        // messages make Reset ask for prizes.
        TestGame.Reply(6801, "{\"tidings\":[{\"indx\":3,\"type\":6,\"param\":\"Hello\",\"time\":\"t1\"},{\"indx\":5,\"type\":2,\"param\":\"0,Amy,1001,30\",\"time\":\"t2\"}]}");
        TestGame.Reply(6802, "{\"prizes\":[{\"flag\":7,\"origin\":6,\"desc\":\"\",\"time\":\"t3\",\"item\":[{\"type\":2,\"param\":40960}]}]}");
        TestGame.Send(map, "Reset");
        TestGame.Answered(6802);
        Assert.True(map.m_Button_PrizeCenter.activeSelf);

        MessageCenter center = TestGame.UI.m_MessageCenter.AddComponent<MessageCenter>();
        center.m_Element_Prefab = TestGame.Prefab<Message_Element>();
        TestGame.Wire(center);
        Message_Element[] messages = Open<Message_Element, MessageCenter_Open>(center.m_PosObj);
        Assert.Equal(2, messages.Length);
        // Index 5 comes first. Its comma-separated param supplies the name Amy, item 1001 shown as
        // Hair 1, and the price of 30.
        Assert.Equal("物品售出", TestGame.Text(messages[0].m_Name_Label)); // newest first
        Assert.Equal("Amy 用 30 宝石购买了 Hair 1", TestGame.Text(messages[0].m_Info_Label));
        Assert.Equal("Hello", TestGame.Text(messages[1].m_Info_Label));

        PrizeCenter prizeCenter = TestGame.UI.m_PrizeCenter.AddComponent<PrizeCenter>();
        prizeCenter.m_Element_Prefab = TestGame.Prefab<Prize_Element>();
        TestGame.Wire(prizeCenter);
        Prize_Element[] prizes = Open<Prize_Element, PrizeCenter_Open>(prizeCenter.m_PosObj);
        Assert.Single(prizes);
        Assert.Equal("系统奖励", TestGame.Text(prizes[0].m_Name_Label));
        Assert.Equal("获得 20 宝石", TestGame.Text(prizes[0].m_Info_Label));

        TestGame.Reply(6803, "{\"flag\":7,\"items\":[{\"type\":2,\"param\":40960}]}");
        // The claim button is made as a child of the row and given the row as m_Root, which is
        // hidden once the prize is claimed.
        Prize_Element_GetPrize claim = TestGame.Widget("Claim", prizes[0].gameObject).AddComponent<Prize_Element_GetPrize>();
        claim.m_Root = prizes[0].gameObject;
        TestGame.Send(claim, "OnClick");
        TestGame.Answered(6803);
        // Gems rise from 100 to 120, the prize list empties and the row is hidden.
        Assert.Equal(120, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Empty(GameData.m_PrizeCenter);
        Assert.False(prizes[0].gameObject.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job20_Messages_PollsOnlyNewerAndClaimErrors()
    {
        WorldMap map = BootToMap();
        ConfirmWindow notice = TestGame.Window<ConfirmWindow>(TestGame.UI.m_ConfirmWindow);
        TestGame.Reply(6801, "{\"tidings\":[]}");
        TestGame.Send(map, "Reset");
        TestGame.Answered(6801);
        // no new message: the prize center is not asked
        Assert.DoesNotContain("\"cmd\":6802", TestGame.Log.ToString());
        Assert.False(map.m_Button_PrizeCenter.activeSelf);

        // The row is filled directly from an added prize entry, without opening the list window.
        GameData.m_PrizeCenter.Add(new LaidesPrize { flag = 7, origin = 6 });
        Prize_Element row = TestGame.Window<Prize_Element>();
        TestGame.Send(row, "SetData", GameData.m_PrizeCenter[0]);
        TestGame.Reply(6803, "{}", 36); // ENotice_PrizeCenter_NoPrize
        TestGame.Send(row, "GetPrize");
        TestGame.Answered(6803);
        Assert.Equal("无法查找到指定奖项", TestGame.Text(notice.m_InfoLabel));
        // The failed claim keeps the prize in the list and leaves gems at 100.
        Assert.Single(GameData.m_PrizeCenter);
        Assert.Equal(100, Singleton<PlayerHelper>.InStance().GetGem());
        TestGame.NoErrors();
    }
}
