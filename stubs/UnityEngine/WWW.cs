// Stand-in for the Unity engine (a host that is not rebuilt here): WWW, a download run on a background task
// (HTTP through HttpClient, file:// from the local disk), and AssetBundle.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        internal static int pending;
        readonly string url;
        volatile bool finished;
        string err;
        byte[] data;
        AssetBundle bundle;

        public WWW(string url) : this(url, null) { }

        // With postData the request is a POST of that form-encoded body.
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            Interlocked.Increment(ref pending);
            Task.Run(() => Fetch(postData));
        }

        async Task Fetch(byte[] postData)
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    data = File.ReadAllBytes(url.Substring(7));
                }
                else
                {
                    HttpResponseMessage r;
                    if (postData == null) r = await client.GetAsync(url);
                    else
                    {
                        var body = new ByteArrayContent(postData);
                        body.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                        r = await client.PostAsync(url, body);
                    }
                    data = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                data = new byte[0];
                err = e.Message;
            }
            finished = true;
            Interlocked.Decrement(ref pending);
        }

        public bool isDone { get { return finished; } }
        public float progress { get { return finished ? 1 : 0; } }
        public string error { get { return finished ? err : null; } }
        public string text { get { return data == null ? "" : System.Text.Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }

        // The bundle's art is not rebuilt: a loaded bundle holds a blank placeholder named after the file,
        // or, when the file holds text (bytes and no NUL), a TextAsset of that text.
        public AssetBundle assetBundle
        {
            get
            {
                if (!finished || err != null) return null;
                if (bundle == null) bundle = new AssetBundle(Path.GetFileNameWithoutExtension(url), data.Length > 0 && Array.IndexOf(data, (byte)0) < 0 ? text : null);
                return bundle;
            }
        }

        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        readonly Object asset;

        internal AssetBundle(string name, string text)
        {
            this.name = name;
            asset = text != null ? new TextAsset(text) : GameObject.NewArt(name);
        }

        public Object mainAsset { get { return asset; } }

        public void Unload(bool unloadAllLoadedObjects)
        {
            destroyed = true;
            if (unloadAllLoadedObjects) asset.destroyed = true;
        }
    }
}
