using UnityEngine;
using Xunit;

public class ContestsTests
{
    // The outfit's submit button in the dress-up screen, for one kind of contest.
    static void Submit(EUI_Type type)
    {
        ChangeToScore button = new GameObject("Submit").AddComponent<ChangeToScore>();
        button.m_eType = type;
        TestGame.Send(button, "OnClick");
    }

    // Drops what was printed so far (after checking it), so a command asked again can be awaited.
    static void Fresh()
    {
        TestGame.NoErrors();
        TestGame.ClearLog();
    }

    [Fact]
    public void Job27_Contests_StylingTheme_RatingOthersForThePrize_Entering()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        MatchEntryWindow entry = TestGame.Window<MatchEntryWindow>(ui.m_MatchEntryWindow);
        AttireBeautyWindow beauty = TestGame.Attach<AttireBeautyWindow>(ui.m_Attire_Beauty);
        ScoreMatchWindow mark = TestGame.Attach<ScoreMatchWindow>(ui.m_Attire_Mark);
        NewbieTipWindow tip = TestGame.Attach<NewbieTipWindow>(ui.m_NewbieTipWindow);
        TestGame.Reply(2712, "{\"time\":0,\"theme\":\"Garden\"}");
        TestGame.Send(entry, "Beauty_Open");
        TestGame.Answered(2712);
        Assert.Equal("Garden", TestGame.Text(beauty.m_Label_Title));

        // Rating: one entrant at a time; a vote fetches the next one.
        TestGame.Reply(2702, "{\"uid\":\"u2\",\"name\":\"Rival\",\"avt\":\"1002,2002\",\"free\":3,\"use\":19,\"time\":100}");
        TestGame.Send(beauty, "ToMark");
        TestGame.Answered(2702);
        Assert.Equal("Rival", TestGame.Text(mark.m_UserNameLabel));
        Assert.Equal("3/10可投票次数", TestGame.Text(mark.m_Vote_Label));
        Fresh();
        TestGame.Reply(2704, "{\"eva\":4,\"free\":2,\"time\":100}");
        TestGame.Reply(2702, "{\"uid\":\"u3\",\"name\":\"Lily\",\"avt\":\"1001,7001\",\"free\":2,\"use\":20,\"time\":100}");
        TestGame.Send(mark, "Mark", EMissionEvaLV.EMISSIONEVA_LV_A);
        TestGame.Answered(2702);
        Assert.Contains("\"paras\":{\"eva\":4", TestGame.Log.ToString());
        Assert.Contains("\"oid\":\"u2\"", TestGame.Log.ToString());
        Assert.Equal("评价成功", TestGame.Text(tip.m_Label_Info));
        Assert.Equal("Lily", TestGame.Text(mark.m_UserNameLabel));
        Assert.True(mark.m_Button_GetPrize.GetComponent<BoxCollider>().enabled);

        TestGame.Reply(2710, "{\"money\":300}");
        TestGame.Send(new GameObject("Prize").AddComponent<Mark_GetPrize>(), "OnClick");
        TestGame.Answered(2710);
        Assert.Equal(5300, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.Equal("0/20获取礼物", TestGame.Text(mark.m_Label_Progress));

        // Back to the contest, dress up and enter the outfit.
        TestGame.Send(new GameObject("Close").AddComponent<ScoreMatch_Close>(), "OnClick");
        TestGame.Send(beauty, "Beauty_Join");
        Assert.True(ui.m_ChangeClothing.activeSelf);
        GameData.m_Avt = new AvtData { nHair_ID = 1001, nUpDress_ID = 2001 };
        TestGame.Reply(2700, "{}");
        Submit(EUI_Type.Beauty);
        TestGame.Answered(2700);
        Assert.Contains("\"avt\":\"1001,0,2001,0,", TestGame.Log.ToString());
        Assert.Equal("参赛成功", TestGame.Text(tip.m_Label_Info));
        GameData.m_Avt = new AvtData();
        TestGame.NoErrors();
    }

    [Fact]
    public void Job27_Contests_ShowOff_ThemeContestScore_Rankings()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        MatchEntryWindow entry = TestGame.Window<MatchEntryWindow>(ui.m_MatchEntryWindow);
        DisplayWindow display = TestGame.Attach<DisplayWindow>(ui.m_Attire_Display);
        NewbieTipWindow tip = TestGame.Attach<NewbieTipWindow>(ui.m_NewbieTipWindow);
        GameData.m_Avt = new AvtData { nHair_ID = 1001, nUpDress_ID = 2001, nDownDress_ID = 3001, nShoes_ID = 6001 };

        // Show-off: the outfit goes in with its garment score.
        TestGame.Send(entry, "Display_Open");
        TestGame.Send(display, "Display_Join");
        TestGame.Reply(3100, "{}");
        Submit(EUI_Type.Display);
        TestGame.Answered(3100);
        Assert.Contains("\"score\":4", TestGame.Log.ToString());
        Assert.Equal("参赛成功", TestGame.Text(tip.m_Label_Info));

        // Theme contest: 5 stars to join (3 are too few), then two rounds, each dressed from the
        // theme's garments on the bare girl and scored on the theme; the last commits the total.
        AttireThemeWindow theme = TestGame.Window<AttireThemeWindow>(ui.m_Attire_Theme);
        StarCostWindow cost = TestGame.Attach<StarCostWindow>(ui.m_StarCostWindow);
        ConfirmWindow confirm = TestGame.Attach<ConfirmWindow>(ui.m_ConfirmWindow);
        TestGame.Attach<TransitionWindow>(ui.m_TransitionWindow);
        ThemeScore score = TestGame.Attach<ThemeScore>(ui.m_ThemeScore);
        Mission talk = TestGame.Attach<Mission>(ui.m_Mission);
        TestGame.Attach<ClothingManager>(ui.m_Theme_BG);
        OneVsOne_Play_Element parts = TestGame.Step(TestGame.Attach<ThemeWindow>(ui.m_Theme_UI).m_Element);
        TestGame.Reply(3000, "{\"themes\":[1,1]}");
        TestGame.Send(theme, "Theme_Join");
        TestGame.Answered(3000);
        Assert.Contains("5 个星星素材", TestGame.Text(cost.m_Info_Label));
        TestGame.Send(cost, "Cost_Confirm");
        Assert.Contains("星星素材不够", TestGame.Text(confirm.m_InfoLabel));
        Singleton<MaterialDepotHelper>.InStance().AddMaterial(76, 2);
        TestGame.Send(cost, "Cost_Confirm");
        Assert.Equal(0, Singleton<MaterialDepotHelper>.InStance().FindMaterial(76).num);
        TestGame.Reply(3002, "{}");
        foreach (int pick in new[] { 0, 1 })
        {
            foreach (string line in new[] { "Welcome to the shop!", "Let us dress up." })
            {
                TestGame.Run(() => TestGame.Text(talk.m_DialogBox) == line);
                TestGame.Send(talk, "TalkNext");
            }
            Assert.Equal(("hair-1", false), (parts.m_Button_List[0].GetComponent<UISprite>().spriteName, parts.m_Button_List[2].gameObject.activeSelf));
            TestGame.Send(parts.m_Button_List[pick], "OnClick");
            TestGame.Send(parts.m_Button_List[pick], "OnClick");
            Submit(EUI_Type.Theme);
            TestGame.Run(() => ui.m_ThemeScore.activeSelf);
            TestGame.Send(score, "Close");
        }
        Assert.Equal(("30", "Spring party"), (TestGame.Text(score.m_ScoreLabel), TestGame.Text(score.m_NameLabel)));
        TestGame.Answered(3002);
        Assert.Equal(80, (int)ProtocolTests.Sent(3002)["paras"]["score"]);
        Assert.True(ui.m_WorldMapWindow.activeSelf);

        // Rankings: theme contest, today's show-off, last week's styling contest.
        ui.m_Theme_Taxis.AddComponent<ScoreTaxisWindow>().m_Element_Prefab = TestGame.Prefab<ScoreTaxis_Element>();
        ScoreTaxisWindow taxis = TestGame.Window<ScoreTaxisWindow>(ui.m_Theme_Taxis);
        TestGame.Frames(1);
        TestGame.Reply(3004, "{\"mineranking\":2,\"ranking\":[{\"uid\":\"u2\",\"name\":\"Rival\",\"score\":120},{\"uid\":\"u1\",\"name\":\"Mina\",\"score\":80}]}");
        TestGame.Send(taxis, "Reset");
        TestGame.Answered(3004);
        ScoreTaxis_Element[] rows = taxis.m_PosObj.GetComponentsInChildren<ScoreTaxis_Element>();
        Assert.Equal(("Mina", "80"), (TestGame.Text(rows[1].m_Name_Label), TestGame.Text(rows[1].m_Score_Label)));

        string board = "[{\"uid\":\"u2\",\"name\":\"Rival\",\"avt\":\"1002,2002\",\"score\":9}]";
        DayTaxisWindow day = TestGame.Attach<DayTaxisWindow>(ui.m_DayTaxis);
        TestGame.Reply(3102, "{\"ranking\":3,\"flashingranking\":" + board + "}");
        DayTaxis_Open open = new GameObject("Day").AddComponent<DayTaxis_Open>();
        open.m_eType = EUI_Type.Display;
        TestGame.Send(open, "OnClick");
        TestGame.Answered(3102);
        Assert.Equal("Rival", TestGame.Text(day.m_UserName_Label));
        WeekTaxisWindow week = TestGame.Window<WeekTaxisWindow>(ui.m_WeekTaxis);
        TestGame.Reply(2706, "{\"ranking\":" + board + "}");
        TestGame.Send(week, "Reset", EUI_Type.Beauty);
        TestGame.Answered(2706);
        Assert.Equal("Rival", TestGame.Text(week.m_UserName_Label));
        GameData.m_Avt = new AvtData();
        TestGame.NoErrors();
    }
}
