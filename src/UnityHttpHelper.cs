/*
 * Turns a GameAssumpsit request into the JSON packet the server expects, sends it through the
 * shared WebClient and unwraps the reply before handing it to the caller. Initialize must run
 * first to bind the client and URL. Each post first rewrites ctx.op through a fixed code table,
 * then builds a packet that echoes the sig and msgid saved from the previous reply, so requests
 * and replies share that state in order.
 */
using System;
using System.Text;
using LitJson;
using Simple2D;

public class UnityHttpHelper:Singleton<UnityHttpHelper>
{
    WebClient mClient;

    string mHost = string.Empty;
    string mKey = string.Empty;
    string mSig = string.Empty;
    /// <summary>
    /// mSig and mMsgid start empty and are refreshed from every parsed reply, so each packet
    /// carries the values of the latest answer.
    /// </summary>
    string mMsgid = string.Empty;

    public UnityHttpHelper()
    {

    }

    /// <summary>
    /// WebClient.GetInstance must already return a woken component here, otherwise calling
    /// DirectUrl on null throws.
    /// </summary>
    public void Initialize(string host, string key)
    {
        mHost = host;
        mKey = key;

        mClient = WebClient.GetInstance();
        mClient.DirectUrl(host);
    }

    /// <summary>
    /// Opens the SmallLoading overlay before sending and closes it when the reply arrives; if
    /// building or sending throws, a CueWindow with the OK and Cancel handlers below is shown
    /// instead. The try covers only this synchronous part, because the reply callback runs later
    /// from the WebClient coroutine.
    /// </summary>
    public void Post(GameAssumpsit ctx, int timeout, Action<JsonData> cb)
    {
        try
        {
            ConvertOpToPhp(ctx);
            JsonData jdata = CreatePhpPacket(ctx);
            string jsonStr = jdata.ToJson();
            UnityEngine.Debug.Log("发送:" + jsonStr);
            jsonStr = "val=" + Base64Util.Encode(jsonStr);
            byte[] bytes = Encoding.UTF8.GetBytes(jsonStr);

            SmallLoading.GetInit().Open(0, false);
            mClient.Request(jdata, (token) =>
            {
                SmallLoading.GetInit().Close();
                JsonData rep_jdata = ConvertJsonFromPhp(token as JsonData);
                cb(rep_jdata);
            });
        }
        catch (Exception e)
        {
            CueWindow.GetInit().Open("网络异常,请重新操作!", true, OK_Event, Cancle_Event);
            UnityEngine.Debug.Log(e.Message);
        }
    }
    /// <summary>
    /// Same flow as Post, but without the loading overlay and with only a log line when building or
    /// sending throws.
    /// </summary>
    public void PostLit(GameAssumpsit ctx, int timeout, Action<JsonData> cb)
    {
        try
        {
            ConvertOpToPhp(ctx);
            JsonData jdata = CreatePhpPacket(ctx);
            string jsonStr = jdata.ToJson();
            UnityEngine.Debug.Log("发送:" + jsonStr);
            jsonStr = "val=" + Base64Util.Encode(jsonStr);
            byte[] bytes = Encoding.UTF8.GetBytes(jsonStr);
            mClient.Request(jdata, (token) =>
            {
                JsonData rep_jdata = ConvertJsonFromPhp(token as JsonData);
                cb(rep_jdata);
            });
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.Message);
        }
    }

    /// <summary>
    /// Copies the reply's err field as an int into result.result, saves msgid and, when present,
    /// sig for the next packet, and returns only the result object. Example: a reply {err:0,
    /// msgid:"7", result:{...}} returns the inner object with result set to 0 and leaves mMsgid as
    /// "7".
    /// </summary>
    JsonData ConvertJsonFromPhp(JsonData ctx)
    {
        ctx["result"]["result"] = (int)ctx["err"];
        mMsgid = ctx["msgid"].ToString();
        if (ctx.Keys.Contains("sig"))
        {
            mSig = ctx["sig"].ToString();
        }
        return ctx["result"];
    }
    /// <summary>
    /// Must run after ConvertOpToPhp, since ope and cmd read the converted ctx.op.
    /// </summary>
    JsonData CreatePhpPacket(GameAssumpsit ctx)
    {
        JsonData jdata = new JsonData();
        jdata["oid"] = PlayerHelper.InStance().mUID;
        jdata["sig"] = mSig;
        jdata["msgid"] = mMsgid;
        // Integer division rounds the code down to its hundred: 6402 / 100 * 100 gives 6400, while
        // cmd keeps 6402.
        jdata["ope"] = ctx.op / 100 * 100;
        jdata["cmd"] = ctx.op;
        // ctx is serialized and parsed back so paras holds a JsonData tree of it rather than the
        // object itself.
        string jsonStr = JsonMapper.ToJson(ctx);
        jdata["paras"] = JsonMapper.ToObject(jsonStr);
        return jdata;
    }
    /// <summary>
    /// Rewrites ctx.op in place through a fixed table of client codes to server codes. The caller's
    /// object is changed, so posting the same ctx again sends an already rewritten code, which
    /// matches no case and falls to the default branch. Codes listed with a bare break are sent
    /// unchanged, and unknown codes are logged and also sent unchanged.
    /// </summary>
    void ConvertOpToPhp(GameAssumpsit ctx)
    {
        switch (ctx.op)
        {
            case 1888: ctx.op = 6001; break;
            case 2000: ctx.op = 6002; break;
            case 2002: ctx.op = 6003; break;
            
            case 2004: ctx.op = 6004; break;
            case 2100: ctx.op = 6902; break;
            case 2102: ctx.op = 6903; break;
            case 2400: ctx.op = 8603; break;
            case 2402: ctx.op = 8604; break;
            case 2200: ctx.op = 6801; break;
            case 2300: ctx.op = 6802; break;
            case 2302: ctx.op = 6803; break;
            case 2502: ctx.op = 6402; break;
            case 2500: ctx.op = 6403; break;
            case 2504: ctx.op = 6401; break;
            case 2506: ctx.op = 6410; break;
            case 2601: ctx.op = 6501; break;
            case 2600: ctx.op = 6502; break;
            case 2603: ctx.op = 6507; break;
            case 2605: ctx.op = 6508; break;
            case 2607: ctx.op = 6509; break;
            case 2609: ctx.op = 6510; break;
            case 2611: ctx.op = 6511; break;
            case 2613: ctx.op = 6504; break;
            case 2615: ctx.op = 6503; break;
            case 2617: ctx.op = 6505; break;
            case 2619: ctx.op = 6506; break;
            // These codes match a case only to skip the default log; their value stays as given.
            case 2702: break;
            case 2704: break;
            case 2700: break;
            case 2706: break;
            case 2708: break;
            case 2710: break;
            case 2712: break;
            case 2800: ctx.op = 6907; break;
            case 2802: ctx.op = 6908; break;
            case 2900: ctx.op = 7201; break;
            case 2902: ctx.op = 7202; break;
            case 2904: ctx.op = 7203; break;
            case 3000: break;
            case 3002: break;
            case 3004: break;
            case 3100: break;
            case 3102: break;
            case 3104: break;
            case 3200: ctx.op = 8001; break;
            case 3202: ctx.op = 8002; break;
            case 3300: ctx.op = 6301; break;
            case 3304: ctx.op = 6302; break;
            case 3306: ctx.op = 6303; break;
            case 3308: ctx.op = 6304; break;
            case 3310: ctx.op = 6305; break;
            case 3312: ctx.op = 6306; break;
            case 3314: ctx.op = 6307; break;
            case 3316: ctx.op = 6308; break;
            case 3400: ctx.op = 6901; break;
            case 3500: ctx.op = 6904; break;
            case 3502: ctx.op = 6905; break;
            case 3504: ctx.op = 6906; break;
            case 3600: break;
            case 3700: ctx.op = 6909; break;
            case 3702: ctx.op = 6910; break;
            case 3800: ctx.op = 6703; break;
            case 3802: ctx.op = 6704; break;
            case 3804: ctx.op = 6701; break;
            case 3806: ctx.op = 6702; break;
            case 3900: ctx.op = 6203; break;
            case 3904: ctx.op = 6204; break;
            case 3902: ctx.op = 6205; break;
            case 4000: ctx.op = 6202; break;
            case 4100: ctx.op = 7101; break;
            case 4102: ctx.op = 7102; break;
            case 4104: ctx.op = 7103; break;
            case 4106: ctx.op = 7104; break;
            case 4204: ctx.op = 6405; break;
            case 4206: ctx.op = 6406; break;
            case 4200: ctx.op = 6407; break;
            case 4202: ctx.op = 6408; break;
            case 4300: ctx.op = 6601; break;
            case 4302: ctx.op = 6602; break;
            case 4400: ctx.op = 6201; break;
            case 4500: ctx.op = 6404; break;
            case 4502: ctx.op = 6409; break;
            case 4600: ctx.op = 6101; break;
            case 4700: ctx.op = 6005; break;
            case 4800: ctx.op = 8601; break;
            case 4802: ctx.op = 8602; break;
            case 4900: ctx.op = 8605; break;
            case 4902: ctx.op = 8606; break;
            case 5000: ctx.op = 7001; break;
            case 5004: ctx.op = 7003; break;
            case 5100: ctx.op = 8801; break;
            case 5102: ctx.op = 8802; break;
            case 5104: ctx.op = 8803; break;
            case 5200: ctx.op = 6911; break;
            case 2508: ctx.op = 6411; break;
            case 5202: ctx.op = 8607; break;
            case 8888: ctx.op = 8804; break; 
            case 2006: ctx.op = 6006; break;           
         default: UnityEngine.Debug.Log("未定义协议"); break;
        }
}
    /// <summary>
    /// OK closes the overlay and, unless CommonData.bIsUpdate is set, calls
    /// DownLoadWindow.AskResInfo.
    /// </summary>
    private void OK_Event()
    {
        SmallLoading.GetInit().Close();
        if (!CommonData.bIsUpdate)
        {
            DownLoadWindow.GetInit().AskResInfo();
        }
    }
    /// <summary>
    /// Cancel closes the overlay and quits the application unless CommonData.bIsUpdate is set.
    /// </summary>
    private void Cancle_Event()
    {
        SmallLoading.GetInit().Close();
        if (!CommonData.bIsUpdate)
        {
            UnityEngine.Application.Quit();
        }
    }
}
