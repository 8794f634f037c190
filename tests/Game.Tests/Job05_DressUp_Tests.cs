/*
 * Runs the dress-up room: opening it from the world map, wearing and removing garments, the score,
 * the photo and the exit, plus garment placement from the offset file. Empty .unity3d files in
 * persistentDataPath load as bundles whose asset is a blank placeholder named after the file.
 * Shows can therefore find a layer by the name prefix of its texture object. The room, garment
 * list, score digits and exit confirm are wired by hand before use.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DressUpTests
{
    static bool Shows(GameObject pos, string layer)
    {
        // The match is by prefix because placed instances carry a suffix such as (Clone).
        return pos.GetComponentsInChildren<UITexture>().Any(t => t.gameObject.name.StartsWith(layer));
    }

    static string Score(ScoreLerp score)
    {
        // Each digit sprite name loses its first four characters, which leaves the digit. Five
        // sprites give a string such as 00002.
        return string.Concat(score.m_NumList.Select(n => n.GetComponent<UISprite>().spriteName.Substring(4)));
    }

    [Fact]
    public void Job05_DressUp_WearTakeOffPhotoScoreExit()
    {
        TestGame.Boot();
        Base ui = TestGame.UI;
        // Top, top back and both hair layers get a bundle file so each layer can load.
        foreach (string bundle in new[] { "up-dress-1", "up-dress-back-1", "hair-front-1", "hair-back-1" })
        {
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "prefab-" + bundle + ".unity3d"), "");
        }
        ui.m_Girl.AddComponent<ClothingGetRes>();
        ClothingManager girl = TestGame.Window<ClothingManager>(ui.m_Girl);

        ChangeClothing room = ui.m_ChangeClothing.AddComponent<ChangeClothing>();
        room.m_Detail_BG = TestGame.Widget("Detail", room.gameObject);
        room.m_Detail_BG.AddComponent<Clothing>().m_Element_Prefab = TestGame.Prefab<Clothing_Element_Change>();
        Clothing list = TestGame.Window<Clothing>(room.m_Detail_BG);
        room.m_BG = TestGame.Widget("Back", room.gameObject);
        room.m_BG.AddComponent<ChangeClothingReturn>();
        room.m_Score_Obj = TestGame.Widget("Score", room.gameObject);
        ScoreLerp score = room.m_Score_Obj.AddComponent<ScoreLerp>();
        for (int i = 0; i < 5; i++)
        {
            score.m_NumList.Add(TestGame.Widget("Num" + i, room.m_Score_Obj));
        }
        room.m_HideWhileTakePic.Add(TestGame.Widget("Menu", room.gameObject));
        TestGame.Window<ChangeClothing>(ui.m_ChangeClothing);
        room.m_Detail_UI.SetActive(false);
        TestGame.Window<ChangeExitConfirmWindow>(ui.m_Change_Exit_Confirm);

        // The world map's dress-up button opens the room; then the challenge outfit (PK) mode shows the score.
        TestGame.Send(new GameObject("ToChange").AddComponent<WorldMapToChange>(), "OnClick");
        TestGame.Run(() => !ui.m_WorldMapWindow.activeSelf);
        TestGame.Frames(2);
        // The score is checked from here on, in PK mode.
        TestGame.Send(room, "Reset", EUI_Type.PK);

        // Wear the owned top 2001, then the hair 1001.
        TestGame.Send(room, "SetPart", AttireTle.EAvtPart.CLOTH);
        // Only one owned top is listed, so Single picks 2001.
        TestGame.Send(Assert.Single(list.m_PosObj.GetComponentsInChildren<Clothing_Element_Change>()), "SelectOne");
        TestGame.Run(() => Shows(girl.m_PosObj, "prefab-up-dress-1"));
        TestGame.Send(room, "SetPart", AttireTle.EAvtPart.HAIRFRONT);
        Clothing_Element_Change hair = Assert.Single(list.m_PosObj.GetComponentsInChildren<Clothing_Element_Change>());
        TestGame.Send(hair, "SelectOne");
        TestGame.Run(() => Shows(girl.m_PosObj, "prefab-hair-front-1"));
        Assert.Equal(2001, GameData.m_Avt.nUpDress_ID);
        Assert.Equal(1001, GameData.m_Avt.nHair_ID);
        // Wearing 2001 also brings its back layer and removes the initial dress layer.
        Assert.True(Shows(girl.m_PosObj, "prefab-up-dress-back-1"));
        Assert.False(Shows(girl.m_PosObj, "prefab-init-dress"));
        // Sixty frames let ScoreLerp settle. With top and hair the score reads 2; with the hair
        // removed below it reads 1.
        TestGame.Frames(60);
        Assert.Equal("00002", Score(score));

        // A second tap takes the hair off again: the stand-in hair returns and the score drops.
        TestGame.Send(hair, "SelectOne");
        TestGame.Frames(60);
        Assert.Equal(0, GameData.m_Avt.nHair_ID);
        Assert.False(Shows(girl.m_PosObj, "prefab-hair-front-1"));
        Assert.True(Shows(girl.m_PosObj, "prefab-init-hair-front"));
        Assert.Equal("00001", Score(score));

        // Photo: the menus hide for one second.
        TestGame.Send(room, "Take_Picture");
        Assert.False(room.m_HideWhileTakePic[0].activeSelf);
        // The menu is hidden right after Take_Picture and shown again 25 frames later.
        TestGame.Frames(25);
        Assert.True(room.m_HideWhileTakePic[0].activeSelf);

        // Exit: the outfit is cleared and the girl is hidden.
        TestGame.Send(room, "Close");
        // Exit passes through the confirm window. Afterwards the girl is hidden, the top is
        // cleared and the shop is shown.
        TestGame.Send(ui.m_Change_Exit_Confirm.GetComponent<ChangeExitConfirmWindow>(), "Exit_Confirm");
        TestGame.Run(() => !ui.m_Girl.activeSelf);
        Assert.Equal(0, GameData.m_Avt.nUpDress_ID);
        Assert.True(ui.m_AinShop.activeSelf);
        Assert.DoesNotContain("Exception", TestGame.Log.ToString());
    }

    [Fact]
    public void Job05_DressUp_OffsetFilePlacesTheGarment()
    {
        TestGame.Boot();
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "prefab-up-dress-1.unity3d"), "");
        // Each offset line holds the file name and then four numbers. The last two, 300 and 400,
        // come out as the texture's width and height below.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "OffsetFile.unity3d"), "up-dress-1.png,0,0,300,400\n");
        // GameData loads the offset file as the game scene starts, after the patch has brought it.
        TestGame.Send(GameData.GetInit(), "Awake");
        TestGame.Run(() => GameData.GetInit().GetClothingOffset("up-dress-1.png").nWidth == 300);
        TestGame.UI.m_Girl.AddComponent<ClothingGetRes>();
        ClothingManager girl = TestGame.Window<ClothingManager>(TestGame.UI.m_Girl);
        // A blank AvtData starts the girl with nothing worn before 2001 is put on.
        TestGame.Send(girl, "Reset", new AvtData());
        TestGame.Send(girl, "ChangeClothing", 2001);
        TestGame.Run(() => Shows(girl.m_PosObj, "prefab-up-dress-1"));
        UITexture dress = girl.m_PosObj.GetComponentsInChildren<UITexture>().First(t => t.gameObject.name.StartsWith("prefab-up-dress-1"));
        Assert.Equal(new[] { 300, 400 }, new[] { dress.width, dress.height });
    }
}
