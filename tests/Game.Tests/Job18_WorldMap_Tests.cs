/*
 * Tests the world map: header labels from map data, moving the girl between points, switching to a
 * second map loaded from a bundle file, and swiping between points with locked ones blocked. The
 * Map_Ctrl and SceneManager levels are assembled in code with the fields a level prefab would
 * hold. Frames are then run before any messages are sent to them.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class Job18WorldMapTests
{
    [Fact]
    public void Job18_WorldMap_GradesTravelAndSwitchMap()
    {
        TestGame.Boot();
        // The static new-mission marker is cleared because an earlier test in the process may
        // leave it set.
        Base.m_nNewMissionPoint = 0;
        Base ui = TestGame.UI;
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        // Reset sends 6801, so an empty tidings reply is queued first.
        TestGame.Reply(6801, "{\"tidings\":[]}");
        WorldMap map = TestGame.Window<WorldMap>(ui.m_WorldMapWindow);
        TestGame.Send(map, "Reset");
        TestGame.Answered(6801);
        // The header shows map 1 with its pass count 1/2A, and the mission label names mission 2.
        Assert.Equal("Map 1 1/2A", TestGame.Text(map.m_MapName_Label));
        Assert.Equal("2.Mission 2", TestGame.Text(map.m_MissionName_Label));

        // Level 1 as its prefab holds it: the girl and points 1-3 on a line.
        Map_Ctrl level = new GameObject("level-1").AddComponent<Map_Ctrl>();
        level.m_Actor_Obj = new GameObject("Girl");
        Map_Point[] points = new Map_Point[3];
        for (int i = 0; i < 3; i++)
        {
            points[i] = new GameObject("Point").AddComponent<Map_Point>();
            TestGame.Wire(points[i]);
            points[i].transform.parent = level.transform;
            // Points sit 0.5 apart on the x axis, with IDs 1-3 and map indexes 0-2, listed in the
            // same order in both of Map_Ctrl's lists.
            points[i].transform.position = new Vector3(0.5f * i, 0, 0);
            points[i].m_nPointID = i + 1;
            points[i].m_nMap_Index = i;
            level.m_Point_ID_List.Add(i + 1);
            level.m_Point_Obj_List.Add(points[i].gameObject);
        }
        TestGame.Frames(1);
        // After one frame each point shows its state: point 1 its A mark, point 2 the max effect
        // and point 3 its disabled background.
        Assert.True(points[0].m_A_Obj.activeSelf && points[1].m_Max_Effect.activeSelf && points[2].m_BG_Disable.activeSelf);
        TestGame.Send(points[0], "SelectOne");
        // Run waits until the girl is within 0.01 of point 1. Only after she arrives are mPoint
        // and the label checked.
        TestGame.Run(() => Vector3.Distance(level.m_Actor_Obj.transform.position, points[0].transform.position) < 0.01f);
        Assert.Equal(1, player.mPoint);
        Assert.Equal("1.Mission 1", TestGame.Text(map.m_MissionName_Label));

        // Map 2, unlocked, begins with a map-switch point; its level comes from the downloaded bundle.
        Singleton<MapHelper>.InStance().mMapTleCollection.Add(2, new MissionMap { nID = 2, strName = "Map 2", nPassA = 1, nFirstPoint = 5, isActive = 1 });
        Singleton<MapHelper>.InStance().mMapPointsCollection.Add(5, new MissionPoint { nID = 5, nMap = 2 });
        // An empty level-2.unity3d file is placed in persistentDataPath before the switch that
        // brings in map 2's level.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "level-2.unity3d"), "");
        TestGame.Attach<MapSwitchWindow>(ui.m_MapSwitchWindow);
        MissionMapWindow missionMap = TestGame.Attach<MissionMapWindow>(ui.m_MissionMapWindow);
        MapSwitch_Element[] maps = new MapSwitch_Element[2];
        for (int i = 0; i < 2; i++)
        {
            maps[i] = TestGame.Widget("Map", ui.m_MapSwitchWindow).AddComponent<MapSwitch_Element>();
            TestGame.Wire(maps[i]);
            maps[i].m_nMapID = i + 1;
        }
        TestGame.Send(map, "Open_MapSwitchWindow");
        // Map 1 carries the current sign, and map 2's collider is enabled, so it can be clicked.
        Assert.True(maps[0].m_CurMap_Sign.activeSelf && !maps[1].m_CurMap_Sign.activeSelf && maps[1].GetComponent<BoxCollider>().enabled);
        TestGame.Send(maps[1], "OnClick");
        TestGame.Run(() => GameObject.Find("level-2(Clone)") != null);
        // The cloned level is placed under the mission map window's m_PosObj.
        Assert.Equal(missionMap.m_PosObj.transform, GameObject.Find("level-2(Clone)").transform.parent);
        Assert.False(ui.m_MapSwitchWindow.activeSelf);
        Assert.Equal(2, player.nMap);
        // Map 2 has no passes yet, giving 0/1A, and its first point is the map-switch point, so
        // the mission label shows the switch text.
        Assert.Equal("Map 2 0/1A", TestGame.Text(map.m_MapName_Label));
        Assert.Equal("切换地图", TestGame.Text(map.m_MissionName_Label));
        TestGame.NoErrors();
    }

    [Fact]
    public void Job18_WorldMap_SwipeToLockedPointShowsTipAndWrapIsBlocked()
    {
        TestGame.Boot();
        Base.m_nNewMissionPoint = 0;
        // The level gets renderers on both far backgrounds and a point range of 1 to 3. The two
        // frames let it set up before the swipes.
        SceneManager level = new GameObject("level-1").AddComponent<SceneManager>();
        TestGame.Wire(level);
        level.m_FarBG_0.AddComponent<Renderer>();
        level.m_FarBG_1.AddComponent<Renderer>();
        level.m_nFirstPoint = 1;
        level.m_nFinalPoint = 3;
        TestGame.Frames(2);
        // From point 2: left to 3 (locked, the highest open point is 2), right to 1, right again wraps to 3 (locked).
        int[] swipes = { -100, 100, 100 };
        int[] missions = { 2, 1, 1 };
        bool[] tips = { true, false, true };
        for (int i = 0; i < 3; i++)
        {
            // The tip window is hidden before each swipe, so each check sees only that swipe's
            // tip.
            TestGame.UI.m_NewbieTipWindow.SetActive(false);
            // A drag followed by a release makes one swipe. Per the comment above, -100 moves from
            // point 2 toward point 3 and +100 moves toward point 1.
            TestGame.Send(level, "DragEvent", new Vector2(swipes[i], 0));
            TestGame.Send(level, "PressEvent", false);
            Assert.Equal(missions[i], Singleton<PlayerHelper>.InStance().mPoint);
            Assert.Equal(tips[i], TestGame.UI.m_NewbieTipWindow.activeSelf);
        }
        TestGame.NoErrors();
    }
}
