/*
 * Tests the sign-in prizes: the seven-day window opened by the world map and its claim (6903),
 * then the monthly calendar and its claim (6905). It also covers re-attending a missed day for
 * gems (6906) and the error results along the way. OpenMonth builds the monthly window on its Base
 * placeholder with a cell prefab and returns the cells in day order after a frame.
 */
using UnityEngine;
using Xunit;

public class SignInTests
{
    /// <summary>The monthly window on its Base object with its cell prefab; the shown cells in day order.</summary>
    static MonthPrize_Element[] OpenMonth()
    {
        GameObject go = TestGame.UI.m_MonthPrizeWindow;
        // The object is made inactive before the component is added, so the window does not start
        // before its prefab field is set.
        go.SetActive(false);
        go.AddComponent<MonthPrizeWindow>().m_Element_Prefab = TestGame.Prefab<MonthPrize_Element>();
        MonthPrizeWindow month = TestGame.Window<MonthPrizeWindow>(go);
        TestGame.Frames(1);
        return month.m_PosObj.GetComponentsInChildren<MonthPrize_Element>();
    }

    [Fact]
    public void Job19_SignIn_SevenDayPrizeThenMonthlyAttend()
    {
        TestGame.Boot();
        // the world map opens the 7-day window while its sign is set (6902: sign 1)
        TestGame.Reply(6801, "{\"tidings\":[]}");
        TestGame.Send(TestGame.Window<WorldMap>(TestGame.UI.m_WorldMapWindow), "Reset");
        TestGame.Answered(6801);
        GameObject go = TestGame.UI.m_LogInPrize;
        // Reset has opened the seven-day window. It is closed again so its component and elements
        // can be set up before TestGame.Window opens it.
        Assert.True(go.activeSelf);
        go.SetActive(false);
        LogInPrizeWindow seven = go.AddComponent<LogInPrizeWindow>();
        for (int i = 0; i < 7; i++)
        {
            seven.m_Element_List.Add(TestGame.Window<LogInPrize_Element>().gameObject);
        }
        TestGame.Window<LogInPrizeWindow>(go);
        // The second cell is today's, showing day 2 and 200, and of the first two cells only it is
        // selected.
        LogInPrize_Element day2 = seven.m_Element_List[1].GetComponent<LogInPrize_Element>();
        Assert.Equal("第2天", TestGame.Text(day2.m_Day_Obj));
        Assert.Equal("200", TestGame.Text(day2.m_Num_Obj));
        Assert.True(day2.m_Select_Obj.activeSelf);
        Assert.False(seven.m_Element_List[0].GetComponent<LogInPrize_Element>().m_Select_Obj.activeSelf);

        TestGame.Reply(6903, "{\"type\":1,\"num\":200}");
        TestGame.Send(seven, "GetPrize");
        TestGame.Answered(6903);
        // Gold goes from 5000 to 5200 with the 200 claimed, m_nSevenDaySign becomes -1, and the
        // monthly window opens next.
        Assert.Equal(5200, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.Equal(-1, GameData.m_nSevenDaySign);
        Assert.True(TestGame.UI.m_MonthPrizeWindow.activeSelf);

        // 6904: today is day 2, flag 2 = day 1 claimed; day 2 silk x2, day 3 a garment
        MonthPrize_Element[] cells = OpenMonth();
        // Three cells, one per day: day 1 shows as already claimed and day 2 as claimable.
        Assert.Equal(3, cells.Length);
        Assert.True(cells[0].m_HasGet_Obj.activeSelf);
        Assert.True(cells[1].m_Get_Obj.activeSelf);
        Assert.Equal("Silk*2", TestGame.Text(cells[1].m_Label_Info));
        Assert.Equal("Hair 2*1", TestGame.Text(cells[2].m_Label_Info));

        TestGame.Reply(6905, "{\"day\":2,\"item\":{\"type\":4,\"param\":2050}}");
        TestGame.Send(cells[1], "SelectOne");
        TestGame.Answered(6905);
        // Material 1 ends at 7 after the day-2 item is claimed, and the cell switches from
        // claimable to claimed.
        Assert.Equal(7, Singleton<MaterialDepotHelper>.InStance().FindMaterial(1).num);
        Assert.True(cells[1].m_HasGet_Obj.activeSelf);
        Assert.False(cells[1].m_Get_Obj.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job19_SignIn_DayMovedOnThenReAttendMissedGarment()
    {
        TestGame.Boot();
        ConfirmWindow notice = TestGame.Window<ConfirmWindow>(TestGame.UI.m_ConfirmWindow);
        MonthPrize_Element[] cells = OpenMonth();
        // 66 (ENotice_Monthly_InvalidDays): the server's day is 4, days 2 and 3 are missed now
        TestGame.Reply(6905, "{\"day\":4}", 66);
        TestGame.Send(cells[1], "SelectOne");
        TestGame.Answered(6905);
        // After the server's day 4, the day-2 cell turns to missed and the day-3 cell offers
        // re-attend.
        Assert.True(cells[1].m_Miss_Obj.activeSelf);
        Assert.True(cells[2].m_ReAttend_Obj.activeSelf);

        MonthReAttendWindow confirm = TestGame.Window<MonthReAttendWindow>(TestGame.UI.m_MonthReAttendConfirm);
        TestGame.Send(cells[2], "SelectOne");
        // The confirm window quotes a re-attend price of 5 gems.
        Assert.Equal("补签需要花费 5 宝石，\n你确定要补签吗？", TestGame.Text(confirm.m_Label_Info));

        Singleton<PlayerHelper>.InStance().SetGem(4); // short of gems: the pay tip, no request
        TestGame.Send(confirm, "Confirm");
        Assert.True(TestGame.UI.m_PayTipWindow.activeSelf);
        Assert.DoesNotContain("\"cmd\":6906", TestGame.Log.ToString());

        Singleton<PlayerHelper>.InStance().SetGem(100);
        // The reply's cost of 5 takes gems from 100 to 95, and garment 1002 reaches a count of 1.
        TestGame.Reply(6906, "{\"day\":3,\"cost\":5,\"item\":{\"type\":8,\"param\":2052097}}");
        TestGame.Send(confirm, "Confirm");
        TestGame.Answered(6906);
        Assert.Equal(95, Singleton<PlayerHelper>.InStance().GetGem());
        Assert.Equal(1, AttrireDepotHelper.InStance().FindAttireInstByID(1002).nNum);
        Assert.True(cells[2].m_HasGet_Obj.activeSelf);
        // Bit 8 marks day 3, the re-attended day, matching flag 2 for day 1, so day n is bit 1 <<
        // n.
        Assert.True((Singleton<MonthlyAttendHelper>.InStance().mAttendFlag & 8) != 0);

        TestGame.Reply(6903, "{}", 32); // ENotice_DailyAttend_HasSignToday
        TestGame.Send(TestGame.Window<LogInPrizeWindow>(), "GetPrize");
        TestGame.Answered(6903);
        // Code 32 shows the data-error text followed by the enum name, and gold stays at 5000.
        Assert.Equal("数据异常！ ENotice_DailyAttend_HasSignToday", TestGame.Text(notice.m_InfoLabel));
        Assert.Equal(5000, Singleton<PlayerHelper>.InStance().GetMoney());
        TestGame.NoErrors();
    }
}
