// Stand-in for the game's server (not rebuilt): a plain local HTTP server on 127.0.0.1.
// POST: body "post=<base64 of the JSON packet>"; the answer is the base64 of
// {"err":..,"msgid":..,"result":{..}[,"sig":..]} taken from the reply file <cmd>.json in ReplyDir.
// GET: files under FileDir (the patch files).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServerStub
{
    public class GameServer
    {
        HttpListener mListener;
        Thread mThread;
        string mFileDir;

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
        public string ReplyDir { get; set; }
        public string FileDir { get { return mFileDir; } }

        public GameServer(int port, string replyDir, string fileDir)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            ReplyDir = replyDir;
            mFileDir = Path.TrimEndingDirectorySeparator(Path.GetFullPath(fileDir));
        }

        public void Start()
        {
            mListener = new HttpListener();
            mListener.Prefixes.Add(Url);
            mListener.Start();
            mThread = new Thread(Loop) { IsBackground = true };
            mThread.Start();
        }

        public void Stop()
        {
            mListener.Close();
            mThread.Join();
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = mListener.GetContext(); }
                catch (Exception) { return; }   // the listener was closed
                try
                {
                    byte[] body = ctx.Request.HttpMethod == "POST" ? Answer(ctx.Request) : ReadFile(ctx.Request);
                    if (body == null)
                    {
                        ctx.Response.StatusCode = 404;
                    }
                    else
                    {
                        ctx.Response.ContentLength64 = body.Length;
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("[server] bad request: " + e.Message);
                    ctx.Response.StatusCode = 400;
                }
                ctx.Response.Close();
            }
        }

        byte[] Answer(HttpListenerRequest req)
        {
            string form = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            string b64 = form.StartsWith("post=") ? form.Substring(5) : form;
            JsonData packet = JsonMapper.ToObject(Encoding.UTF8.GetString(Convert.FromBase64String(b64)));
            string cmd = packet["cmd"].ToString();
            int msgid;
            int.TryParse(packet.Keys.Contains("msgid") ? packet["msgid"].ToString() : "", out msgid);

            JsonData reply = new JsonData();
            string file = Path.Combine(ReplyDir, cmd + ".json");
            if (File.Exists(file))
            {
                JsonData given = JsonMapper.ToObject(File.ReadAllText(file));
                reply["err"] = given["err"];
                reply["msgid"] = msgid + 1;
                reply["result"] = given["result"];
                if (given.Keys.Contains("sig"))
                {
                    reply["sig"] = given["sig"];
                }
            }
            else
            {
                reply["err"] = 1;
                reply["msgid"] = msgid + 1;
                reply["result"] = new JsonData();
                reply["result"].SetJsonType(JsonType.Object);
            }
            Console.WriteLine("[server] cmd " + cmd + " -> err " + reply["err"].ToString());
            return Encoding.UTF8.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(reply.ToJson())));
        }

        byte[] ReadFile(HttpListenerRequest req)
        {
            string path = Path.GetFullPath(Path.Combine(mFileDir, Uri.UnescapeDataString(req.Url.AbsolutePath).TrimStart('/')));
            if (!path.StartsWith(mFileDir + Path.DirectorySeparatorChar) || !File.Exists(path))
            {
                return null;
            }
            return File.ReadAllBytes(path);
        }
    }
}
