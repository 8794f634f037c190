using UnityEngine;
using Xunit;

public class ExchangeTests
{
    static int Count(int cloth)
    {
        return Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(cloth).nNum;
    }

    [Fact]
    public void Job24_DailyExchange_ShowsTodaysTrade_ExchangeGivesStarsAndThemeGarment()
    {
        TestGame.Boot();
        // Today: give hair 1001 and top 2001, get dress 7001 and stars.
        TestGame.Reply(6907, "{\"id\":4,\"flag\":true,\"theme\":[7001],\"param\":[1001,2001]}");
        ExchangeWindow window = TestGame.UI.m_Exchange_UI.AddComponent<ExchangeWindow>();
        for (int i = 0; i < 2; i++)
        {
            window.m_IconList.Add(TestGame.Widget("Icon", window.gameObject));
            window.m_UnActiveList.Add(TestGame.Widget("UnActive", window.gameObject));
            window.m_NameList.Add(TestGame.Widget("Name", window.gameObject));
        }
        ExchangeDetailWindow detail = TestGame.UI.m_ExchangeDetail.AddComponent<ExchangeDetailWindow>();
        detail.m_Prize_List.Add(TestGame.Window<ExchangeDetail_Element>().gameObject);
        TestGame.Wire(detail);
        TestGame.Window<ExchangeWindow>(window.gameObject);
        TestGame.Answered(6907);
        Assert.Equal("Hair 1", window.m_NameList[0].GetComponent<UILabel>().text);
        Assert.Equal("Top 1", window.m_NameList[1].GetComponent<UILabel>().text);
        Assert.True(window.m_Button_GetPrize.GetComponent<BoxCollider>().enabled);
        Assert.Equal("Dress 1", detail.m_Prize_List[0].GetComponent<ExchangeDetail_Element>().m_NameLabel.GetComponent<UILabel>().text);

        TestGame.Reply(6908, "{\"stars\":3}");
        TestGame.Send(new GameObject("button").AddComponent<Exchange_GetPrize>(), "OnClick");
        TestGame.Answered(6908);
        Assert.Equal(6, Singleton<MaterialDepotHelper>.InStance().FindMaterial(76).num);
        Assert.Equal((1, 0, 0), (Count(7001), Count(1001), Count(2001)));
        Assert.Equal(1, Singleton<EnlivenHelper>.InStance().mEnliveStatus[10]);
        Assert.Contains("\"theme\":4", TestGame.Log.ToString());

        // Once a day: the second tap only tells so.
        TestGame.Send(window, "GetPrize");
        TestGame.Frames(20);
        Assert.True(TestGame.UI.m_NewbieTipWindow.activeSelf);
        Assert.Equal(2, TestGame.Log.ToString().Split("[server] cmd 6908 ").Length);
        TestGame.NoErrors();
    }
}
