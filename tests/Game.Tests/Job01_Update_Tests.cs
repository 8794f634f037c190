/*
 * Runs the start-up update flow. A patch container is placed in the test server's file directory,
 * the version check 6001 is answered with a version and a checksum, and the intro scene 0 is
 * loaded. With a matching sum the patched file is written, ResVersion is stored and scene 3 loads.
 * With a wrong sum the flow stays at scene 1 and writes nothing. A third test cuts the web client
 * and expects the cue box to ask again.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class UpdateTests
{
    [Fact]
    public void Job01_StartAndUpdate_PatchIsAppliedThenTheGameSceneLoads()
    {
        byte[] patch = Patch("7", "patched.txt", "new text");
        // The sum sent is the upper-case MD5 hex of the whole container, not of the patched file
        // inside it.
        StartFromIntro("7", Md5(patch).ToUpperInvariant(), patch);
        TestGame.Run(() => UnityHost.LoadedScene == 3);
        Assert.Equal("new text", File.ReadAllText(Path.Combine(Application.persistentDataPath, "patched.txt")));
        Assert.Equal(7, PlayerPrefs.GetInt("ResVersion"));
        Assert.True(CommonData.bIsUpdate);
        TestGame.Run(() => Scenes.ShownStartWindow() != null);
        TestGame.NoErrors();
    }

    [Fact]
    public void Job01_StartAndUpdate_PatchWithWrongChecksumStopsTheUpdate()
    {
        byte[] patch = Patch("8", "patched.txt", "new text");
        // The sum is the MD5 of unrelated bytes, so it cannot match the served patch.
        StartFromIntro("8", Md5(Encoding.UTF8.GetBytes("other")), patch);
        TestGame.Run(() => TestGame.Log.ToString().Contains("EERROR_CODE_COMPARATOR_PATCHFILE_CHECKSUM_FAILED"));
        // Twenty more frames give a flow that wrongly went on time to load another scene before
        // the scene number is checked.
        TestGame.Frames(20);
        Assert.Equal(1, UnityHost.LoadedScene);
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "patched.txt")));
        Assert.False(CommonData.bIsUpdate);
        Assert.Contains("UnityException", TestGame.Log.ToString());
    }

    [Fact]
    public void Job01_StartAndUpdate_CheckThatCannotBeSentIsAskedAgainFromTheCueBox()
    {
        TestGame.Boot(login: false);
        CommonData.bIsUpdate = false;
        Scenes.Register(TestGame.Server.Url, "127.0.0.1:" + TestGame.Server.Port);
        UnityHost.LoadScene(1);
        // The window is held disabled while the web client object is destroyed and a frame runs.
        // When it is enabled again, its version request has no client, and the cue box shows the
        // network error.
        DownLoadWindow.GetInit().enabled = false;
        UnityEngine.Object.Destroy(Simple2D.WebClient.GetInstance().gameObject);
        TestGame.Frames(1);
        DownLoadWindow.GetInit().enabled = true;
        TestGame.Frames(2);
        CueWindow cue = CueWindow.GetInit();
        Assert.Equal("网络异常,请重新操作!", cue.m_InfoLabel.text);
        Assert.True(cue.m_CancelBtn.gameObject.activeSelf);

        // With the connection back, OK asks the version again and the update goes on.
        Scenes.BuildConnection(TestGame.Server.Url, "127.0.0.1:" + TestGame.Server.Port);
        TestGame.Send(cue.m_OkBtn, "OnClick");
        TestGame.Run(() => UnityHost.LoadedScene == 2);
        Assert.False(cue.gameObject.activeSelf);
    }

    /// <summary>Serves the patch, answers the version check with ver and sum, and loads the intro scene.</summary>
    static void StartFromIntro(string ver, string sum, byte[] patch)
    {
        TestGame.Boot(login: false);
        // The container is placed at asset/android/<ver>-android.patch under the server's file
        // directory.
        string file = Path.Combine(TestGame.Server.FileDir, "asset", "android", ver + "-android.patch");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllBytes(file, patch);
        TestGame.Reply(6001, "{\"ver\":\"" + ver + "\",\"sum\":\"" + sum + "\"}");
        // bIsUpdate is cleared so the tests can read it afterwards to see whether the update
        // completed.
        CommonData.bIsUpdate = false;
        Scenes.Register(TestGame.Server.Url, "127.0.0.1:" + TestGame.Server.Port);
        UnityHost.LoadScene(0);
    }

    /// <summary>The patch container: the header's length, the serialized header, then the files' bytes.</summary>
    static byte[] Patch(string version, string name, string text)
    {
        // The header has one entry at offset 0 covering all of the text's bytes with their MD5;
        // for example, "new text" gives length 8. BinaryWriter.Write(int) puts the header length
        // first as 4 little-endian bytes.
        byte[] data = Encoding.UTF8.GetBytes(text);
        PatchFileFormat format = new PatchFileFormat { version = version };
        format.files.Add(new PatchFileFormat.PatchFileInfo { name = name, offset = 0, length = data.Length, md5 = Md5(data) });
        byte[] header = PatchFileFormat.Serialize(format);
        MemoryStream ms = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(ms);
        writer.Write(header.Length);
        writer.Write(header);
        writer.Write(data);
        return ms.ToArray();
    }

    static string Md5(byte[] data)
    {
        // Lower-case hex of the 16-byte hash, so 32 characters.
        return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
    }
}
