using System;
using System.IO;
using GameServerStub;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The test world: the engine stand-in reset, the table database made from data/etc.sql in a new
/// data folder, the game-server stand-in on 127.0.0.1 answering from the test's own reply folder
/// (seeded with the start path's replies), and the game scene built by the start's own Scenes.
/// </summary>
public static class TestGame
{
    public static readonly string Root = FindRoot();
    public static GameServer Server;
    public static StringWriter Log;
    static string replies;
    static int seen;

    /// <summary>A fresh world; with login, the guest is logged in through StartWindow and the init chain.</summary>
    public static void Boot(bool login = true)
    {
        UnityHost.Reset();
        UnityHost.RealTime = false;
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        UnityHost.PersistentDataPath = Path.Combine(dir, "data");
        replies = Path.Combine(dir, "replies");
        Directory.CreateDirectory(UnityHost.PersistentDataPath);
        Directory.CreateDirectory(replies);
        foreach (string file in Directory.GetFiles(Path.Combine(Root, "stubs", "replies")))
        {
            File.Copy(file, Path.Combine(replies, Path.GetFileName(file)));
        }
        Scenes.CreateTableDatabase(Path.Combine(Root, "data", "etc.sql"));
        if (Server == null)
        {
            Server = new GameServer(0, replies, Path.Combine(dir, "files"));
            Server.Start();
        }
        Server.ReplyDir = replies;
        Log = new LogWriter();
        Console.SetOut(Log);
        seen = 0;
        CommonData.bLogIn = false;
        CommonData.bIsUpdate = true;
        GameData.m_Avt = new AvtData();
        Scenes.BuildConnection(Server.Url, "127.0.0.1:" + Server.Port);
        Scenes.BuildGameScene();
        if (login)
        {
            StartWindow start = null;
            Run(() => (start = Scenes.ShownStartWindow()) != null);
            start.YouKeBtn.SendMessage("OnClick");
            Run(() => CommonData.bLogIn);
            Frames(40);
            NoErrors();
            seen = Log.ToString().Length;
        }
    }

    /// <summary>Writes the server stand-in's reply to a command.</summary>
    public static void Reply(int cmd, string result, int err = 2)
    {
        File.WriteAllText(Path.Combine(replies, cmd + ".json"), "{\"err\":" + err + ",\"result\":" + result + "}");
    }

    /// <summary>Runs frames until done holds (replies come back through real HTTP).</summary>
    public static void Run(Func<bool> done, int maxFrames = 4000)
    {
        Assert.True(UnityHost.RunUntil(done, maxFrames), "timed out; log:\n" + Log);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            UnityHost.Frame();
        }
    }

    /// <summary>
    /// Runs frames until the server stand-in has answered cmd (after what earlier calls waited for)
    /// and the reply has reached the game.
    /// </summary>
    public static void Answered(int cmd)
    {
        int reply = -1;
        Run(() =>
        {
            string log = Log.ToString();
            int served = log.IndexOf("[server] cmd " + cmd + " ", Math.Min(seen, log.Length));
            reply = served < 0 ? -1 : log.IndexOf("[response::]", served);
            return reply >= 0;
        });
        seen = reply + 1;
        Frames(5);
    }

    public static void ClearLog()
    {
        lock (Console.Out)
        {
            Log.GetStringBuilder().Clear();
        }
        seen = 0;
    }

    public static void NoErrors()
    {
        Assert.DoesNotContain("ERROR", Log.ToString());
    }

    public static Base UI { get { return Base.GetInit(); } }

    /// <summary>
    /// A window of the game on the given object (a new one if null), with every empty GameObject or
    /// widget field given a placeholder carrying the widgets the code reads, as the scene would.
    /// </summary>
    public static T Window<T>(GameObject go = null) where T : MonoBehaviour
    {
        return Scenes.Add<T>(go ?? new GameObject(typeof(T).Name), Wire);
    }

    /// <summary>A window on its (inactive) Base placeholder, wired, left for the game to open.</summary>
    public static T Attach<T>(GameObject go) where T : MonoBehaviour
    {
        T window = go.AddComponent<T>();
        Wire(window);
        return window;
    }

    public static string Text(GameObject label)
    {
        return label.GetComponent<UILabel>().text;
    }

    public static void Wire(MonoBehaviour owner)
    {
        Scenes.Wire(owner, true);
    }

    public static GameObject Widget(string name, GameObject parent)
    {
        return Scenes.Widget(name, parent);
    }

    /// <summary>A prefab (outside the scene) holding one element script, its fields wired.</summary>
    public static GameObject Prefab<T>() where T : MonoBehaviour
    {
        GameObject prefab = UnityHost.NewPrefab(typeof(T).Name);
        Wire(prefab.AddComponent<T>());
        return prefab;
    }

    /// <summary>A 1v1 step element on go with its five garment buttons, as the scene holds it.</summary>
    public static OneVsOne_Play_Element Step(GameObject go)
    {
        OneVsOne_Play_Element step = go.AddComponent<OneVsOne_Play_Element>();
        for (int i = 0; i < 5; i++)
        {
            step.m_Button_List.Add(Widget("Garment", go).AddComponent<UIButton>());
        }
        return step;
    }

    /// <summary>Sends a message as a tap or the game's own sender would, then runs a frame.</summary>
    public static void Send(Component target, string message, object value = null)
    {
        target.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        Frames(1);
    }

    /// <summary>The console's text; the server's thread writes it under the console's lock.</summary>
    class LogWriter : StringWriter
    {
        public override string ToString()
        {
            lock (Console.Out)
            {
                return base.ToString();
            }
        }
    }

    static string FindRoot([System.Runtime.CompilerServices.CallerFilePath] string here = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
    }
}
