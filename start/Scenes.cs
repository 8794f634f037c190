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
                l.PointSpr.Add(Widget("Point" + i, l.gameObject).GetComponent<UISprite>());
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
            Wire(userName, true);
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
        return Add(go, inspector);
    }

    /// <summary>Puts the component on the object (or takes the one there), sets its inspector values, then shows it.</summary>
    public static T Add<T>(GameObject go, Action<T> inspector) where T : MonoBehaviour
    {
        go.SetActive(false);
        T component = go.GetComponent<T>() ?? go.AddComponent<T>();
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

    /// <summary>Gives every empty GameObject or widget field of an inspector a blank placeholder, GameObjects hidden.</summary>
    public static void Wire(MonoBehaviour owner)
    {
        Wire(owner, false);
    }

    /// <summary>
    /// Gives every empty GameObject or widget field of an inspector a blank placeholder carrying the
    /// widgets that the code reads of its fields; GameObject fields are shown or hidden as asked.
    /// </summary>
    public static void Wire(MonoBehaviour owner, bool shown)
    {
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value = field.GetValue(owner);
            if (value != null && !(value is UnityEngine.Object o && !o))
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
            {
                GameObject go = Widget(field.Name, owner.gameObject);
                go.SetActive(shown);
                field.SetValue(owner, go);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
            {
                GameObject go = Widget(field.Name, owner.gameObject);
                field.SetValue(owner, typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(field.FieldType)
                    .Invoke(go, null) ?? go.AddComponent(field.FieldType));
            }
        }
    }

    /// <summary>A placeholder scene object with the widgets that the code reads of its fields.</summary>
    public static GameObject Widget(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.AddComponent<UILabel>();
        go.AddComponent<UISprite>();
        go.AddComponent<UITexture>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<Animator>();
        return go;
    }
}
