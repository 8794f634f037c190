using UnityEngine;
using Xunit;

public class ActiveTests
{
    static void Event(EGameActionDefine ev, int param, int val)
    {
        Singleton<GameEventDispatcher>.InStance().OnActiveEvent(ev, param, val);
    }

    [Fact]
    public void Job23_ActivityPoints_EventsRaisePoints_PrizeIsClaimed()
    {
        TestGame.Boot();
        // 7001: 10 points, map missions 1 of 3 done; two more missions and one garment made give 30.
        Event(EGameActionDefine.EACTION_EVENT_MAPMISSION_FINISH, 1, 0);
        Event(EGameActionDefine.EACTION_EVENT_MAPMISSION_FINISH, 1, 0);
        Event(EGameActionDefine.EACTION_EVENT_CLOTHEMAKE_COMPLETE, 2002, 0);

        GameObject prefab = TestGame.Prefab<Active_Element>();
        prefab.GetComponent<Active_Element>().m_UnlockLimit.AddRange(new int[12]);
        TestGame.UI.m_ActiveWindow.AddComponent<ActiveWindow>().m_Element_Prefab = prefab;
        ActiveWindow window = TestGame.Window<ActiveWindow>(TestGame.UI.m_ActiveWindow);
        TestGame.Frames(1);
        Assert.Equal("当前活跃度：30/120", TestGame.Text(window.m_Label_Progress));
        Active_Element row = window.m_PosObj.GetComponentsInChildren<Active_Element>()[0];
        Assert.Equal("完成度：3/3", TestGame.Text(row.m_Label_Progress));
        Assert.Equal("已完成", TestGame.Text(row.m_Label_GoTo));

        ActivePrizeWindow prize = TestGame.UI.m_ActivePrizeWindow.AddComponent<ActivePrizeWindow>();
        prize.m_Button_GetPrize = TestGame.Widget("GetPrize", prize.gameObject);
        prize.m_Button_GetPrize.AddComponent<UIButton>();
        prize.m_ElementList.Add(TestGame.Window<ActivePrize_Element>().gameObject);
        TestGame.Wire(prize);
        ActivePrizeWindow_Open open = new GameObject("box30").AddComponent<ActivePrizeWindow_Open>();
        open.m_nProgress = 1;
        TestGame.Send(open, "OnClick");
        Assert.Equal("100 金币", TestGame.Text(prize.m_ElementList[0].GetComponent<ActivePrize_Element>().m_Label_Text));
        Assert.Equal("领取奖励", TestGame.Text(prize.m_Label_GetPrize));

        TestGame.Reply(7003, "{\"prize\":2,\"prizes\":[{\"type\":1,\"param\":204800}]}");
        TestGame.Send(prize, "GetPrize");
        TestGame.Answered(7003);
        Assert.Equal(5100, Singleton<PlayerHelper>.InStance().GetMoney());
        TestGame.Send(open, "OnClick");
        Assert.Equal("已领取", TestGame.Text(prize.m_Label_GetPrize));
        TestGame.NoErrors();
    }

    [Fact]
    public void Job23_ActivityPoints_PrizeListParser_StatusCappedAndPointsGivenOnce()
    {
        TestGame.Boot();
        // enliven_prizes: types 4/8 take type,id,count; 1/2/16 take type,count.
        var prizes = Singleton<EnlivenHelper>.InStance().mEnlivenPrizes;
        Assert.Equal(new[] { 1, 1, 2, 1 }, prizes.ConvertAll(p => p.prizes.Count).ToArray());
        ItemDesc material = prizes[1].prizes[0], gem = prizes[2].prizes[0], power = prizes[2].prizes[1], attire = prizes[3].prizes[0];
        Assert.Equal((4, 1, 2), (material.type, material.GetHLex(), material.GetLLex()));
        Assert.Equal((2, 5), (gem.type, gem.GetHLex()));
        Assert.Equal((16, 10), (power.type, power.GetHLex()));
        Assert.Equal((8, 1002, 1), (attire.type, attire.GetHLex(), attire.GetLLex()));

        // Selling 5 garments fills the 3-sale option: status stops at 3, its 10 points come once.
        Event(EGameActionDefine.EACTION_EVENT_NPCSHOP_ITEMSALED, 1001, 5);
        Event(EGameActionDefine.EACTION_EVENT_NPCSHOP_ITEMSALED, 1001, 5);
        Assert.Equal(3, Singleton<EnlivenHelper>.InStance().mEnliveStatus[4]);
        Assert.Equal(20, Singleton<EnlivenHelper>.InStance().mEnlivenValue);
    }
}
