/*
 * Drives the beauty salon from opening to saving: eye styles and tattoos are listed on paged
 * sheets, a pick is applied to the girl in the dress-up room, and closing sends the look to the
 * server. The salon, its page label logic and the girl's clothing view are wired onto the Base
 * placeholders before the open tap. The last step reuses the same close button with a refusing
 * reply to check the notice.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BeautyTests
{
    [Fact]
    public void Job29_Beauty_PageTattooSaveAndRefusal()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        ConfirmWindow notice = TestGame.Window<ConfirmWindow>(ui.m_ConfirmWindow);
        ClothingManager girl = TestGame.Window<ClothingManager>(ui.m_Beauty_BG);
        // The element prefab is set on the component before TestGame.Window wires the window, so
        // the salon has it when it builds its list.
        ui.m_Beauty_UI.AddComponent<BeautyWindow>().m_Element_Prefab = TestGame.Prefab<Beauty_Element>();
        BeautyWindow salon = TestGame.Window<BeautyWindow>(ui.m_Beauty_UI);
        salon.m_PageLabel.AddComponent<PageLogic>().m_Page_Label = salon.m_PageLabel;
        TestGame.Send(new GameObject("Open").AddComponent<BeautyWindow_Open>(), "OnClick");

        // Eyes: 9 styles on 8-per-page sheets; turning pages stops at the last one.
        Assert.Equal(9, salon.m_PosObj.GetComponentsInChildren<Beauty_Element>().Length);
        Assert.Equal("1/2", TestGame.Text(salon.m_PageLabel));
        FlipPage next = new GameObject("Next").AddComponent<FlipPage>();
        next.m_DestObj = salon.gameObject;
        next.m_bAdd = true;
        TestGame.Send(next, "OnClick");
        // Two next taps on a two-page list: the second one must leave the label at 2/2.
        TestGame.Send(next, "OnClick");
        Assert.Equal("2/2", TestGame.Text(salon.m_PageLabel));

        // Tattoos: pick the third one; the girl shows it.
        SetBeautyType tab = new GameObject("Tattoo").AddComponent<SetBeautyType>();
        tab.m_nType = 2;
        TestGame.Send(tab, "OnClick");
        Beauty_Element[] tattoos = salon.m_PosObj.GetComponentsInChildren<Beauty_Element>();
        Assert.Equal(9, tattoos.Length);
        // Switching to the tattoo tab resets the paging to the first page.
        Assert.Equal("1/2", TestGame.Text(salon.m_PageLabel));
        Assert.Equal("tattoo-2", tattoos[2].m_IconObj.GetComponent<UISprite>().spriteName);
        TestGame.Send(tattoos[2], "SelectOne");
        Assert.Equal(2, Singleton<PlayerHelper>.InStance().mAdorn);
        string[] shown = girl.m_PosObj.GetComponentsInChildren<UITexture>().Select(t => t.name).ToArray();
        // Only the picked tattoo's prefab is instantiated on the girl; the first tattoo's clone
        // must be absent.
        Assert.Contains("prefab-tattoo-2(Clone)", shown);
        Assert.DoesNotContain("prefab-tattoo-0(Clone)", shown);

        // Closing sends the look to the server and returns to the dress-up room.
        BeautyWindow_Close close = new GameObject("Close").AddComponent<BeautyWindow_Close>();
        TestGame.Reply(6101, "{\"eye\":1,\"mouth\":1,\"adorn\":2}");
        TestGame.Send(close, "OnClick");
        // The salon hides and the dress-up room shows at once, before the server's answer is
        // awaited.
        Assert.False(ui.m_Beauty_UI.activeSelf);
        Assert.True(ui.m_Girl.activeSelf);
        TestGame.Answered(6101);
        Assert.Equal(2, Singleton<PlayerHelper>.InStance().mAdorn);
        TestGame.NoErrors();

        // A refused save shows the notice.
        TestGame.ClearLog();
        // An err of 1 instead of the default 2 makes the save refused.
        TestGame.Reply(6101, "{}", 1);
        TestGame.Send(close, "OnClick");
        TestGame.Answered(6101);
        Assert.Equal("操作失败", TestGame.Text(notice.m_InfoLabel));
    }
}
