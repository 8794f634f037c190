/*
 * Tests the egg lottery that follows an S-grade run. OpenAfterSRun finishes mission 2 with 25000
 * through PlayerMissionHelper, filling MissionLottoHelper's prize cache from the 6402 reply. It
 * then builds the egg window with five eggs and waits until buy-all is enabled. The tests cover a
 * free draw followed by buy-all (6404, 6409), a refused draw that keeps its prize, and a paid draw
 * made with no gems.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Job17EggTests
{
    // An S run (25000) at point 2 fills the lottery with its prizes (and a 2000 gold gift); the egg window opens as ScoreWindow opens it.
    static EggWindow OpenAfterSRun(List<Egg_Element> eggs)
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        TestGame.Reply(6402, "{\"power\":46,\"gift\":[{\"type\":1,\"param\":4096000}],\"prize\":[{\"type\":2,\"param\":10240},{\"type\":1,\"param\":204800},{\"type\":4,\"param\":4098}]}");
        // The run is finished through the helper directly with 25000, so the lottery is filled
        // without the dressing scene.
        Singleton<PlayerMissionHelper>.InStance().OnAskFinishMapMission(2, 25000, null);
        TestGame.Answered(6402);
        EggWindow window = TestGame.Attach<EggWindow>(ui.m_Egg);
        for (int i = 0; i < 5; i++)
        {
            eggs.Add(TestGame.Window<Egg_Element>());
            eggs[i].m_nIndex = i;
            window.m_EggList.Add(eggs[i].gameObject);
        }
        ui.m_Egg.SetActive(true);
        // Reset gets the same 25000 score, which shows the S mark.
        TestGame.Send(window, "Reset", 25000);
        Assert.True(window.m_S_Obj.activeSelf);
        // The helper returns only once the buy-all collider is enabled, which is when the tests
        // start tapping.
        TestGame.Run(() => window.m_Button_BuyAll.GetComponent<BoxCollider>().enabled);
        return window;
    }

    [Fact]
    public void Job17_Egg_FreeDrawThenTheRestAtOnce()
    {
        List<Egg_Element> eggs = new List<Egg_Element>();
        EggWindow window = OpenAfterSRun(eggs);
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        // The first draw is free. After it, the price label asks for 1 gem, and the drawn prize
        // raises the reply's 100 gems to 105.
        Assert.Equal("本次抽奖免费", TestGame.Text(window.m_PriceLabel));
        TestGame.Reply(6404, "{\"gems\":100,\"prize\":{\"type\":2,\"param\":10240}}");
        TestGame.Send(eggs[0], "SelectOne");
        TestGame.Answered(6404);
        Assert.Equal(105, player.GetGem());
        Assert.Equal("宝石*5", TestGame.Text(eggs[0].m_NumLabel));
        Assert.Equal("本次抽奖需要花费 1 宝石", TestGame.Text(window.m_PriceLabel));

        TestGame.Reply(6409, "{\"gold\":1000,\"prizes\":[{\"type\":1,\"param\":204800},{\"type\":4,\"param\":4098}]}");
        TestGame.Send(window, "BuyAll");
        TestGame.Answered(6409);
        // Buy-all sets gold from the reply and fills the remaining eggs with its two prizes, after
        // which the buy-all collider is disabled.
        Assert.Equal(1100, player.GetMoney());
        Assert.Equal("金币*100", TestGame.Text(eggs[1].m_NumLabel));
        Assert.Equal("Lace*2", TestGame.Text(eggs[2].m_NumLabel));
        Assert.False(window.m_Button_BuyAll.GetComponent<BoxCollider>().enabled);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job17_Egg_RefusedDrawKeepsItsPrizeInThePool()
    {
        List<Egg_Element> eggs = new List<Egg_Element>();
        OpenAfterSRun(eggs);
        TestGame.Reply(6404, "{}", 1);
        TestGame.Send(eggs[0], "SelectOne");
        TestGame.Answered(6404);
        // A refused draw leaves all three prizes from the run in the cache.
        Assert.Equal(3, Singleton<MissionLottoHelper>.InStance().mPrizesCache.Count);
    }

    [Fact]
    public void Job17_Egg_PaidDrawWithoutGemsOpensPayTipAndSendsNothing()
    {
        List<Egg_Element> eggs = new List<Egg_Element>();
        OpenAfterSRun(eggs);
        // The free draw's reply leaves 0 gems, so the second egg, at 1 gem, cannot be paid for.
        TestGame.Reply(6404, "{\"gems\":0,\"prize\":{\"type\":1,\"param\":204800}}");
        TestGame.Send(eggs[0], "SelectOne");
        TestGame.Answered(6404);
        TestGame.Send(eggs[1], "SelectOne");
        TestGame.Frames(20);
        Assert.True(TestGame.UI.m_PayTipWindow.activeSelf);
        // The regex counts server log lines for 6404, and exactly one match shows the second tap
        // sent nothing.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(TestGame.Log.ToString(), @"\[server\] cmd 6404 "));
    }
}
