using System;
using System.IO;
using GameServerStub;
using UnityEngine;

/// <summary>
/// The start: does what the Unity player and the scene files do for this game, and no more. It
/// starts the game-server stand-in, creates the table database from data/etc.sql when it is
/// absent, registers what each scene holds, loads scene 0 and runs frames. When the start window
/// shows, it taps the guest button once, as the user would.
/// Settings (environment variables): GAME_SERVER_PORT (0 = a free port), GAME_SERVER_REPLIES,
/// GAME_SERVER_FILES, GAME_DATA_DIR (persistentDataPath), GAME_FRAMES, GAME_SECONDS.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string root = FindRoot();
        string replies = Setting("GAME_SERVER_REPLIES", Path.Combine(root, "stubs", "replies"));
        string files = Setting("GAME_SERVER_FILES", Path.Combine(root, "stubs", "files"));
        int port = int.Parse(Setting("GAME_SERVER_PORT", "0"));
        int frames = int.Parse(Setting("GAME_FRAMES", "100000"));
        double seconds = double.Parse(Setting("GAME_SECONDS", "60"), System.Globalization.CultureInfo.InvariantCulture);
        UnityHost.PersistentDataPath = Setting("GAME_DATA_DIR", Path.Combine(root, "run-data"));
        Directory.CreateDirectory(UnityHost.PersistentDataPath);

        GameServer server = new GameServer(port, replies, files);
        server.Start();
        Console.WriteLine("[start] game server stand-in at " + server.Url + ", data in " + UnityHost.PersistentDataPath);
        Scenes.CreateTableDatabase(Path.Combine(root, "data", "etc.sql"));
        Scenes.Register(server.Url, "127.0.0.1:" + server.Port);

        bool tapped = false;
        DateTime end = DateTime.Now.AddSeconds(seconds);
        UnityHost.RealTime = true;
        UnityHost.LoadScene(0);
        Console.WriteLine("[start] scene 0");
        int scene = 0;
        for (int i = 0; i < frames && !UnityHost.QuitRequested && DateTime.Now < end; i++)
        {
            UnityHost.Frame();
            if (scene != UnityHost.LoadedScene)
            {
                scene = UnityHost.LoadedScene;
                Console.WriteLine("[start] scene " + scene);
            }
            StartWindow start = Scenes.ShownStartWindow();
            if (!tapped && start != null)
            {
                tapped = true;
                Console.WriteLine("[start] the start window shows: tapping the guest button");
                start.YouKeBtn.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }
        Console.WriteLine("[start] stopped in scene " + UnityHost.LoadedScene + (CommonData.bLogIn ? ", logged in" : ", not logged in"));
        server.Stop();
        return 0;
    }

    static string Setting(string name, string fallback)
    {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "data", "etc.sql")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir ?? Directory.GetCurrentDirectory();
    }
}
