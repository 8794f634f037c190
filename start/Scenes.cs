using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// What the game's scenes hold, built in code instead of scene files: only the objects that each
/// scene's code looks up, with the real classes. Inspector fields that no code of the start path
/// fills get blank placeholder objects (missing scene content), so SetActive and SendMessage on
/// them do nothing harmful.
/// </summary>
public static class Scenes
{
    static StartWindow startWindow;
    static int shownFrames;

    public static void Register(string server, string resServer)
    {
        UnityHost.RegisterScene(0, () => Create<MoviePlay>("MoviePlay", null, null));
        UnityHost.RegisterScene(1, () =>
        {
            BuildConnection(server, resServer);
            CreateCamera();
            Create<SmallLoading>("SmallLoading", null, Wire);
            Create<DownLoadWindow>("DownLoadWindow", null, Wire);
        });
        UnityHost.RegisterScene(2, () => Create<LevelLoading>("LevelLoading", null, l =>
        {
            for (int i = 0; i < 3; i++)
            {
                l.PointSpr.Add(Placeholder<UISprite>("Point" + i, l.gameObject));
            }
            Wire(l);
        }));
        UnityHost.RegisterScene(3, BuildGameScene);
    }

    /// <summary>The objects of the update scene (1) that stay for the game: the server settings and the web client.</summary>
    public static void BuildConnection(string server, string resServer)
    {
        Create<ServerInfo>("ServerInfo", null, s => { s.m_strServer = server; s.m_ResServer = resServer; });
        Create<Simple2D.WebClient>("WebClient", null, null);
    }

    /// <summary>The game scene (3): GameData, Base with its windows, the loading cover, the camera.</summary>
    public static void BuildGameScene()
    {
        CreateCamera().gameObject.AddComponent<BGM_Ctrl>();
        Create<SmallLoading>("SmallLoading", null, Wire);
        Create<Base>("UI", "UI", b =>
        {
            Wire(b);
            startWindow = b.m_StartWindow.AddComponent<StartWindow>();
            Wire(startWindow);
            UserNameWindow userName = b.m_UserName.AddComponent<UserNameWindow>();
            userName.m_TitleLabel = Placeholder<UILabel>("Title", b.m_UserName).gameObject;
            userName.m_UserNameLabel = Placeholder<UILabel>("UserName", b.m_UserName).gameObject;
        });
        Create<GameData>("GameData", "GameData", null);
        shownFrames = 0;
    }

    /// <summary>The start window once it has been shown for a frame (its buttons are set up).</summary>
    public static StartWindow ShownStartWindow()
    {
        if (startWindow == null || !startWindow.gameObject.activeSelf)
        {
            return null;
        }
        return ++shownFrames > 1 ? startWindow : null;
    }

    /// <summary>Creates etc.unity3d in persistentDataPath from the SQL script, as an installed game holds it.</summary>
    public static void CreateTableDatabase(string script)
    {
        string db = Path.Combine(Application.persistentDataPath, "etc.unity3d");
        if (File.Exists(db))
        {
            return;
        }
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + db))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(script);
            command.ExecuteNonQuery();
        }
        SqliteConnection.ClearAllPools();
    }

    /// <summary>
    /// Creates an object with one component, setting its inspector values before Awake runs, as a
    /// scene load does.
    /// </summary>
    public static T Create<T>(string name, string tag, Action<T> inspector) where T : MonoBehaviour
    {
        GameObject go = new GameObject(name);
        if (tag != null)
        {
            go.tag = tag;
        }
        go.SetActive(false);
        T component = go.AddComponent<T>();
        if (inspector != null)
        {
            inspector(component);
        }
        go.SetActive(true);
        return component;
    }

    static Camera CreateCamera()
    {
        GameObject go = new GameObject("Main Camera");
        go.tag = "MainCamera";
        return go.AddComponent<Camera>();
    }

    /// <summary>Gives every empty GameObject or widget field of an inspector a blank placeholder.</summary>
    public static void Wire(MonoBehaviour owner)
    {
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(owner) != null && !(field.GetValue(owner) is UnityEngine.Object o && !o))
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
            {
                GameObject go = new GameObject(field.Name);
                go.SetActive(false);
                go.transform.parent = owner.transform;
                field.SetValue(owner, go);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
            {
                field.SetValue(owner, typeof(Scenes).GetMethod(nameof(Placeholder)).MakeGenericMethod(field.FieldType)
                    .Invoke(null, new object[] { field.Name, owner.gameObject }));
            }
        }
    }

    public static T Placeholder<T>(string name, GameObject parent) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }
}
