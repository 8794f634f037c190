using UnityEngine;
using Xunit;

public class HeartArenaTests
{
    [Fact]
    public void Job26_HeartArena_JoinSearchPlayCommitAndResult()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        OneVsOne_Entry entry = TestGame.Window<OneVsOne_Entry>(ui.m_1v1_Entry);
        OneVsOne_StarCost cost = TestGame.Attach<OneVsOne_StarCost>(ui.m_1v1_StarCost);
        OneVsOne_Prize prize = TestGame.Attach<OneVsOne_Prize>(ui.m_1v1_Prize);
        prize.m_ElementList.Add(TestGame.Window<OneVsOne_Prize_Element>().gameObject);
        prize.m_ElementList.Add(TestGame.Window<OneVsOne_Prize_Element>().gameObject);
        OneVsOne_MatchOK match = TestGame.Attach<OneVsOne_MatchOK>(ui.m_1v1_Match_OK);
        OneVsOne_Play play = TestGame.Attach<OneVsOne_Play>(ui.m_1v1_Play);
        OneVsOne_Play_Element step = TestGame.Step(TestGame.Widget("Step", play.gameObject));
        play.m_Element_List.Add(step.gameObject);
        TestGame.Attach<ClothingManager>(ui.m_Theme_BG);
        TestGame.Attach<OneVsOne_ReadyToGo>(ui.m_1v1_ReadyToGo);
        OneVsOne_Result result = TestGame.Attach<OneVsOne_Result>(ui.m_1v1_Result);

        // Join for one star: the streak prizes are shown.
        TestGame.Reply(6301, "{\"cost\":1,\"token\":77,\"honor\":0,\"gems\":[5,10],\"cloth\":[1002,2002]}");
        TestGame.Send(entry, "Open_StarCostWindow");
        TestGame.Send(cost, "Cost_Confirm");
        TestGame.Answered(6301);
        Assert.True(ui.m_1v1_Prize.activeSelf);
        Assert.Equal("×10", TestGame.Text(prize.m_ElementList[1].GetComponent<OneVsOne_Prize_Element>().m_Label_Gem));

        // The search polls until a rival is found; after 3 s the play screen gets her theme.
        TestGame.Reply(6303, "{\"match\":\"m1\",\"uid\":\"u2\",\"name\":\"Rival\",\"score\":2,\"honor\":0,\"theme\":\"Party\",\"cloths\":[3001,1001,2002,1002,2001]}");
        TestGame.Send(prize, "GetPlayer");
        TestGame.Answered(6303);
        Assert.Equal("Rival  2连胜", TestGame.Text(match.m_Label_Other));
        TestGame.Run(() => ui.m_1v1_Play.activeSelf);
        Assert.Equal("Party", TestGame.Text(play.m_MissionName_Label));
        // The step shows the five garments; a tapped one is tried on and picked.
        Assert.Equal("hair-1", step.m_Button_List[0].GetComponent<UISprite>().spriteName);
        TestGame.Send(step.m_Button_List[0], "OnClick");
        Assert.Equal(1001, GameData.m_Avt.nHair_ID);
        Assert.True(play.m_Button_Score.activeSelf);

        // Commit; the result is polled until the server has it: a won round pays its gold.
        OneVsOne_Commit commit = play.m_Button_Score.AddComponent<OneVsOne_Commit>();
        TestGame.Reply(6304, "{}");
        TestGame.Reply(6305, "{}", 46);
        TestGame.Send(commit, "OnClick");
        TestGame.Answered(6305);
        string avt = "1001,0,2001,3001,0,0,6001,0,0,0,0,0,0,0,0,1,1,0";
        TestGame.Reply(6305, "{\"theme\":\"Party\",\"succ\":1,\"money\":200,\"uid\":\"u2\",\"name\":\"Rival\",\"avt\":\"" + avt + "\",\"score\":3000,\"savt\":\"" + avt + "\",\"sscore\":4000}");
        TestGame.Run(() => ui.m_1v1_Result.activeSelf);
        Assert.Equal(5200, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.Equal("Rival", TestGame.Text(result.m_Name_Label_Other));
        TestGame.Run(() => !ui.m_1v1_Result.activeSelf);
        Assert.True(ui.m_1v1_Prize.activeSelf);
        Assert.Equal("num-1", prize.m_Win_Obj.GetComponent<UISprite>().spriteName);
        GameData.m_Avt = new AvtData();
        TestGame.NoErrors();
    }

    [Fact]
    public void Job26_HeartArena_AShortLastGroupEndsThePicks()
    {
        TestGame.Boot();
        OneVsOne_Play play = TestGame.Attach<OneVsOne_Play>(TestGame.UI.m_1v1_Play);
        for (int i = 0; i < 2; i++)
        {
            play.m_Element_List.Add(TestGame.Step(TestGame.Widget("Step", play.gameObject)).gameObject);
        }
        SCRetSearchHeartMatch match = new SCRetSearchHeartMatch();
        match.cloths = new System.Collections.Generic.List<int> { 3001, 1001, 2002, 1002, 2001, 6001, 7001 };
        TestGame.UI.m_1v1_Play.SetActive(true);
        TestGame.Send(play, "Reset", match);
        TestGame.Send(play, "SelectOne", 1001);
        Assert.True(play.m_Button_Score.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job26_HeartArena_RankingReviveAndPrize()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        OneVsOne_Entry entry = TestGame.Window<OneVsOne_Entry>(ui.m_1v1_Entry);
        OneVsOne_Taxis taxis = ui.m_1v1_Taxis.AddComponent<OneVsOne_Taxis>();
        taxis.m_Element_Prefab = TestGame.Prefab<OneVsOne_Taxis_Element>();
        TestGame.Wire(taxis);
        TestGame.Reply(6306, "{\"ranking\":[{\"name\":\"Rival\",\"score\":9},{\"name\":\"Mina\",\"score\":4}]}");
        TestGame.Send(entry, "Open_Taxis");
        TestGame.Answered(6306);
        OneVsOne_Taxis_Element[] rows = taxis.m_PosObj.GetComponentsInChildren<OneVsOne_Taxis_Element>();
        Assert.Equal(2, rows.Length);
        Assert.Equal(("Rival", "9"), (TestGame.Text(rows[0].m_Name_Label), TestGame.Text(rows[0].m_Score_Label)));

        // Revive (free below a 3-win streak); the server's gem total replaces the local one.
        OneVsOne_Relive relive = TestGame.Window<OneVsOne_Relive>(ui.m_1v1_Relive);
        OneVsOne_ReliveCost reliveCost = TestGame.Attach<OneVsOne_ReliveCost>(ui.m_1v1_ReliveCost);
        TestGame.Attach<OneVsOne_Prize>(ui.m_1v1_Prize);
        TestGame.Send(relive, "Relive");
        Assert.Contains("花费 0 宝石", TestGame.Text(reliveCost.m_Label_Title));
        TestGame.Reply(6308, "{\"gem\":95}");
        TestGame.Send(reliveCost, "Cost_Confirm");
        TestGame.Answered(6308);
        Assert.Equal(95, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.True(ui.m_1v1_Prize.activeSelf);
        Assert.False(ui.m_1v1_Relive.activeSelf);

        // Take the streak prize: gems and the prize garment, back at the entry.
        OneVsOne_PrizeTip tip = TestGame.Window<OneVsOne_PrizeTip>(ui.m_1v1_PrizeTip);
        TestGame.Reply(6307, "{\"gems\":20,\"cloth\":1002}");
        TestGame.Send(tip, "GetPrize");
        TestGame.Answered(6307);
        Assert.Equal(115, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Equal(1, Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(1002).nNum);
        Assert.True(ui.m_1v1_Entry.activeSelf);
        TestGame.NoErrors();
    }
}
