/*
 * Checks the packet envelope that the HTTP helper builds and what it keeps from replies, by
 * parsing the request lines logged during the run. Sent finds a command's last logged packet; Post
 * sends a bare op through the helper and waits for its callback.
 */
using System;
using System.IO;
using LitJson;
using Xunit;

public class ProtocolTests
{
    /// <summary>The last packet sent for a server cmd, as WebClient logs it.</summary>
    public static JsonData Sent(int cmd)
    {
        JsonData found = null;
        foreach (string line in TestGame.Log.ToString().Split('\n'))
        {
            // The trailing comma keeps cmd 860 from matching 8601; with several matches the last
            // one wins.
            if (line.StartsWith("[request::]") && line.Contains("\"cmd\":" + cmd + ","))
            {
                // 11 is the length of the "[request::]" prefix, leaving only the JSON.
                found = JsonMapper.ToObject(line.Substring(11));
            }
        }
        Assert.NotNull(found);
        return found;
    }

    [Fact]
    public void Protocol_PacketEnvelope_OpMappedAndGroupedWithPlayerAndEchoedMsgid()
    {
        TestGame.Boot();
        JsonData login = Sent(6002), info = Sent(6004), seven = Sent(6902);
        // ope is the op rounded down to its hundred here: 6002 gives 6000, 6902 gives 6900 and
        // 2704 gives 2700.
        Assert.Equal(6000, (int)login["ope"]);
        Assert.Equal(6002, (int)login["paras"]["op"]);
        Assert.Equal(6900, (int)seven["ope"]);
        Assert.Equal(Singleton<PlayerHelper>.InStance().mUID, (string)info["oid"]);
        int id;
        int.TryParse((string)login["msgid"], out id);
        // The info request follows login directly, so its msgid is login's plus one.
        Assert.Equal((id + 1).ToString(), (string)info["msgid"]);
    }

    [Fact]
    public void Protocol_Reply_ErrCopiedIntoResultAndSigKeptUntilReplaced()
    {
        TestGame.Boot();
        TestGame.ClearLog();
        string sig = Guid.NewGuid().ToString("N");
        File.WriteAllText(Path.Combine(TestGame.Server.ReplyDir, "2702.json"), "{\"err\":2,\"sig\":\"" + sig + "\",\"result\":{}}");
        // The reply's err of 2 comes back as the result the caller sees.
        Assert.Equal(2, (int)Post(2702)["result"]);
        Post(1234);
        Post(2704);
        // The sig from the 2702 reply is sent on later packets, including an op with no protocol
        // entry, which also logs the undefined-protocol notice.
        Assert.Equal(sig, (string)Sent(1234)["sig"]);
        Assert.Equal(sig, (string)Sent(2704)["sig"]);
        Assert.Equal(2700, (int)Sent(2704)["ope"]);
        Assert.Contains("未定义协议", TestGame.Log.ToString());
    }

    static JsonData Post(int op)
    {
        JsonData reply = null;
        Singleton<UnityHttpHelper>.InStance().Post(new GameAssumpsit { op = op }, 5000, resp => reply = resp);
        TestGame.Run(() => reply != null);
        return reply;
    }
}
