// Stand-in for the Unity engine (a host that is not rebuilt here): the engine's services (time, application,
// preferences, resources, screen, input, random) and the plain components and assets the game touches.
// Device and renderer work (movies, drawing, particles, sound) is not rebuilt: those calls hold values only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum RuntimePlatform { WindowsPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android }
    public enum SystemLanguage { Chinese, Japanese, Korean, ChineseSimplified }
    public enum KeyCode { Escape, Mouse0, Mouse1 }
    public enum FullScreenMovieControlMode { CancelOnInput }
    public enum FullScreenMovieScalingMode { Fill }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    public static class Time
    {
        /// <summary>
        /// Time.time is the host's simulated clock and deltaTime is always the host's fixed frame
        /// step, unlike Unity, where both follow the real length of each frame.
        /// </summary>
        public static float time { get { return (float)UnityHost.clock; } }
        public static float deltaTime { get { return UnityHost.FrameSeconds; } }
    }

    public static class Application
    {
        public static string persistentDataPath { get { return Folder(UnityHost.PersistentDataPath ?? Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "game_data"); } }
        public static string dataPath { get { return Folder(null, "game_app"); } }
        /// <summary>
        /// Platform and language are fixed values here, whereas Unity reports the device the player
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static bool isPlaying { get { return true; } }

        static string Folder(string setting, string name)
        {
            string path = setting ?? Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Quit only raises a flag for the host to read, while in Unity it closes the running
        /// player.
        /// </summary>
        public static void Quit() { UnityHost.QuitRequested = true; }

        // Nothing is drawn: the screenshot is a blank 1x1 PNG.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename),
                Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
        }

        // The scene changes at the end of the frame.
        public static void LoadLevel(int index) { UnityHost.requestedScene = index; }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            UnityHost.requestedScene = index;
            return UnityHost.sceneOperation = new AsyncOperation();
        }
    }

    public class AsyncOperation
    {
        internal bool done;
    }

    // Integers kept in memory and written to playerprefs.txt in persistentDataPath on Save.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                string file = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int tab = line.LastIndexOf('\t');
                        values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        public static int GetInt(string key) { int v; Values.TryGetValue(key, out v); return v; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void DeleteAll() { values = new Dictionary<string, int>(); }

        public static void Save()
        {
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, "playerprefs.txt"), Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    // The game's art is not rebuilt: a loaded resource is a blank placeholder asset named after it.
    public static class Resources
    {
        /// <summary>
        /// Load never gives null, even for a path with no resource, while Unity returns null when
        /// nothing is found.
        /// </summary>
        public static Object Load(string path) { return GameObject.NewArt(path.Substring(path.LastIndexOf('/') + 1)); }
        public static void UnloadUnusedAssets() { }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
    }

    // No input device: the keys held down are those the host holds in UnityHost.KeysHeld.
    public static class Input
    {
        public static bool GetKey(KeyCode key) { return UnityHost.KeysHeld.Contains(key); }
        /// <summary>
        /// There are no touches or pointer here: touchCount is always 0 and mousePosition is always
        /// the origin, unlike Unity, which reports the device's input.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { return new Touch(); }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { }
    }

    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int seed { set { random = new System.Random(value); } }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public class Camera : Behaviour
    {
        public float depth;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get { return GameObject.all.Where(g => g.tag == "MainCamera" && g.Live).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => !ReferenceEquals(c, null)); }
        }

        // No projection is rebuilt: the point is handed back as it is.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        /// <summary>
        /// material and sharedMaterial are one and the same blank Material per renderer, whereas in
        /// Unity reading material makes a per-renderer copy of the shared one.
        /// </summary>
        public Material material { get { return mat ?? (mat = new Material()); } }
        public Material[] materials { get { return new[] { material }; } }
        public Material sharedMaterial { get { return material; } }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public int renderQueue;
        public void SetTextureOffset(string propertyName, Vector2 offset) { }
        public void SetTextureScale(string propertyName, Vector2 scale) { }
    }

    public class Texture : Object { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public class TextAsset : Object
    {
        internal TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
