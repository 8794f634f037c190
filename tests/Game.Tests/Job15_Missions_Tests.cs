/*
 * Exercises the mission flow against queued server replies: preview and tip, the opening dialogue,
 * timed dressing, and the score request 6402 with its grade screen and after-talk. It also covers
 * a refused score, the last mission of a map and the cat-quote draw. MissionScreens.Insert writes
 * rows straight into the table database, so a test can add data before CatHelper.Start loads it.
 * Each test boots afresh, attaches window components to Base's placeholders, drives them with
 * Send, and waits with Run on label text or active state.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;
using Xunit;

/// <summary>Windows as the scene holds them on Base's placeholders (inactive until the game opens them), label text.</summary>
public static class MissionScreens
{
    /// <summary>Adds a row to a table of the test's table database (values as parameters).</summary>
    public static void Insert(string table, params object[] values)
    {
        // Each call opens its own connection to etc.unity3d under persistentDataPath and disposes
        // it through using, so every inserted row is a separate write.
        using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(Application.persistentDataPath, "etc.unity3d")))
        {
            db.Open();
            SqliteCommand insert = db.CreateCommand();
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // Parameters are named $p0, $p1 and so on in order. With three values the text
                // becomes INSERT INTO catquote VALUES ($p0,$p1,$p2), so the values must match the
                // table's column count and order.
                names[i] = "$p" + i;
                insert.Parameters.AddWithValue(names[i], values[i]);
            }
            insert.CommandText = "INSERT INTO " + table + " VALUES (" + string.Join(",", names) + ")";
            insert.ExecuteNonQuery();
        }
    }
}

public class Job15MissionTests
{
    [Fact]
    public void Job15_Missions_PreviewTalkDressInTimeScoreGradeAfterTalk()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        // Preview of the player's mission (2): its name and prizes, the tip with the marked line highlighted.
        PrizePreviewWindow preview = TestGame.Attach<PrizePreviewWindow>(ui.m_PrizePreviewWindow);
        for (int i = 0; i < 3; i++)
        {
            preview.m_ElementList.Add(TestGame.Window<PrizePreview_Element>().gameObject);
        }
        TestGame.Send(TestGame.Window<PrizePreviewWindow_Open>(), "OnClick");
        Assert.Equal("Mission 2", TestGame.Text(preview.m_Label_MissionName));
        Assert.Equal("Top 1", TestGame.Text(preview.m_ElementList[2].GetComponent<PrizePreview_Element>().m_Label_Name));
        MissionTipWindow tip = TestGame.Attach<MissionTipWindow>(ui.m_MissionTipWindow);
        TestGame.Send(TestGame.Window<MissionTip_Open>(), "OnClick");
        // Speaker names and spoken lines alternate, each wrapped in colour tags. The last line
        // carries a different colour from the rest.
        Assert.Equal("[3D2839]米娜：[-]\n[3D2839]Welcome to the shop![-]\n[3D2839]贝露：[-]\n[FF6D3B]Let us dress up.[-]\n", TestGame.Text(tip.m_Text_Label));

        // Start: the dialogue line by line, then the accept dialog.
        Mission talk = TestGame.Attach<Mission>(ui.m_Mission);
        TestGame.Send(TestGame.Window<PrizePreviewWindow_Confirm>(), "OnClick");
        // Run waits until the dialogue box shows the first line. Each TalkNext advances one line,
        // and the one after the last line brings up the accept dialog.
        TestGame.Run(() => TestGame.Text(talk.m_DialogBox) == "Welcome to the shop!");
        TestGame.Send(talk, "TalkNext");
        TestGame.Run(() => TestGame.Text(talk.m_DialogBox) == "Let us dress up.");
        TestGame.Send(talk, "TalkNext");
        Assert.True(ui.m_MissionConfirm.activeSelf);

        // Dress within the 60 s limit; when it runs out the outfit's score is sent.
        ChangeClothing room = TestGame.Attach<ChangeClothing>(ui.m_ChangeClothing);
        room.m_TypeButtonList.Add(TestGame.Widget("Accessories", ui.m_ChangeClothing).AddComponent<NewbieButton>().gameObject);
        TestGame.Attach<ClothingManager>(ui.m_Girl);
        TestGame.Attach<OneVsOne_ReadyToGo>(ui.m_1v1_ReadyToGo);
        TestGame.Attach<TransitionWindow>(ui.m_TransitionWindow);
        ScoreWindow score = TestGame.Attach<ScoreWindow>(ui.m_MissionScore);
        EventWindow after = TestGame.Attach<EventWindow>(ui.m_EventWindow);
        TestGame.Send(TestGame.Window<MissionToChange>(), "OnClick");
        // The dressing room counts as ready once its countdown label reads 60.0.
        TestGame.Run(() => TestGame.Text(room.m_Label_Time) == "倒计时\n60.0");
        foreach (int cloth in new[] { 1002, 7001, 8001 })
        {
            // Clothes are put on by SendMessage to the girl object, which carries the
            // ClothingManager attached above.
            ui.m_Girl.SendMessage("ChangeClothing", cloth);
        }
        TestGame.Reply(6402, "{\"power\":46,\"gift\":[{\"type\":1,\"param\":204800}],\"prize\":[]}");
        TestGame.Answered(6402);
        // Mission 2 records 12000 for the three clothes put on. Power comes from the reply, and
        // nMaxActivePoint and m_nNewMissionPoint both become 3.
        Assert.Equal(12000, Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(2).score);
        Assert.Equal(46, Singleton<PlayerHelper>.InStance().GetPower());
        Assert.Equal(1, Singleton<MapHelper>.InStance().FindMissionMap(1).nPassEva);
        Assert.Equal(3u, Singleton<PlayerHelper>.InStance().nMaxActivePoint);
        Assert.Equal(3, Base.m_nNewMissionPoint);

        // Grade B (12000) with the cat's quote, the gift shown; then the after-talk and back to the map.
        TestGame.Run(() => TestGame.Text(score.m_Text) == "Nice outfit, meow.");
        Assert.True(score.m_Result_B.activeSelf);
        TestGame.Run(() => score.m_Button_Share.activeSelf);
        // Gold of 5100 and the open GetItemWindow reflect the gift in the 6402 reply.
        Assert.Equal(5100, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.True(ui.m_GetItemWindow.activeSelf);
        TestGame.Send(score, "Score_Next");
        TestGame.Run(() => TestGame.Text(after.m_DialogBox) == "Well done!");
        TestGame.Send(after, "TalkNext");
        TestGame.Run(() => ui.m_WorldMapWindow.activeSelf);
        // m_nNewMissionPoint is a static on Base, so it is put back to 0 for later tests in the
        // same process.
        Base.m_nNewMissionPoint = 0;
        TestGame.NoErrors();
    }

    [Fact]
    public void Job15_Missions_RefusedScoreShowsNoticeAndNoGrade()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        ConfirmWindow notice = TestGame.Attach<ConfirmWindow>(ui.m_ConfirmWindow);
        ScoreWindow score = TestGame.Attach<ScoreWindow>(ui.m_MissionScore);
        // Result code 1 refuses the score: the generic failure notice is shown and no status is
        // stored for mission 2.
        TestGame.Reply(6402, "{}", 1);
        ui.m_MissionScore.SetActive(true);
        TestGame.Send(score, "CommitMission");
        TestGame.Answered(6402);
        Assert.Equal("操作失败", TestGame.Text(notice.m_InfoLabel));
        Assert.Null(Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(2));
        // 200 frames give the grade screen time to appear, so the false check shows that neither
        // its text background nor its share button ever came up.
        TestGame.Frames(200);
        Assert.False(score.m_Text_BG.activeSelf || score.m_Button_Share.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job15_Missions_PassingTheLastMissionOfTheMapKeepsItsPointsOpen()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        ScoreWindow score = TestGame.Attach<ScoreWindow>(ui.m_MissionScore);
        // Only dress 7001 is worn at point 3, and mission 3 records 9000 for it.
        GameData.ModifyAvtInfo(AttireTle.EAvtPart.DRESS, 7001);
        Singleton<PlayerHelper>.InStance().mPoint = 3;
        TestGame.Reply(6402, "{\"power\":46,\"gift\":[],\"prize\":[]}");
        ui.m_MissionScore.SetActive(true);
        TestGame.Send(score, "CommitMission");
        TestGame.Answered(6402);
        Assert.Equal(9000, Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(3).score);
        // Passing point 3, the last of the map, leaves nMaxActivePoint at 3.
        Assert.Equal(3u, Singleton<PlayerHelper>.InStance().nMaxActivePoint);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job15_Missions_CatQuoteDrawsEveryQuoteOfTheGrade()
    {
        TestGame.Boot();
        // One extra catquote row for grade B is inserted before CatHelper.Start loads the quotes.
        MissionScreens.Insert("catquote", 7, (int)EMissionEvaLV.EMISSIONEVA_LV_B, 23);
        Singleton<CatHelper>.InStance().Start();
        SortedSet<string> said = new SortedSet<string>();
        // 200 draws make every grade-B quote very likely to appear. The sorted set drops repeats,
        // so the assertion expects exactly these two texts in order.
        for (int i = 0; i < 200; i++)
        {
            said.Add(Singleton<CatHelper>.InStance().CatQuote(EMissionEvaLV.EMISSIONEVA_LV_B));
        }
        Assert.Equal(new[] { "Nice outfit, meow.", "Well done!" }, said);
    }
}
