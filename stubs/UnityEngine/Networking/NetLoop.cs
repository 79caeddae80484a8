// Replacement (shared by the HTTP replacements BestHTTP, UnityWebRequest, WWW): sends through HttpClient to the address StubNet gives and reports back on the player loop.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>What came back: an HTTP status and body, or an error when nothing could be reached.</summary>
    internal sealed class NetResult
    {
        public int status;
        public string reason;
        public byte[] data;
        public Exception exception;
    }

    internal static class NetLoop
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        static readonly ConcurrentQueue<(int generation, Action action)> finished = new ConcurrentQueue<(int, Action)>();
        static NetLoopDriver driver;
        static int generation;

        /// <summary>Sends the request; <paramref name="onDone"/> runs in a later frame's Update. A URL StubNet can't place fails as with no network.</summary>
        public static void Send(string url, string method, byte[] body, string contentType, Action<NetResult> onDone)
        {
            if (driver == null)
            {
                var go = new GameObject("[Network]");
                Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<NetLoopDriver>();
            }
            int gen = generation;
            Uri uri = StubNet.Resolve(url);
            if (uri == null)
            {
                var r = new NetResult { exception = new HttpRequestException("Cannot resolve destination host: " + url) };
                finished.Enqueue((gen, () => onDone(r)));
                return;
            }
            Task.Run(async () =>
            {
                var r = new NetResult();
                try
                {
                    if (uri.IsFile)
                    {
                        r.data = File.ReadAllBytes(uri.LocalPath);
                        r.status = 200;
                        r.reason = "OK";
                    }
                    else
                    {
                        var msg = new HttpRequestMessage(new HttpMethod(method), uri);
                        if (body != null)
                        {
                            msg.Content = new ByteArrayContent(body);
                            if (contentType != null)
                                msg.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                        }
                        using (HttpResponseMessage res = await client.SendAsync(msg))
                        {
                            r.status = (int)res.StatusCode;
                            r.reason = res.ReasonPhrase;
                            r.data = await res.Content.ReadAsByteArrayAsync();
                        }
                    }
                }
                catch (Exception e)
                {
                    r = new NetResult { exception = e };
                }
                finished.Enqueue((gen, () => onDone(r)));
            });
        }

        internal static void Pump()
        {
            (int generation, Action action) item;
            while (finished.TryDequeue(out item))
            {
                if (item.generation != generation)
                    continue;
                try
                {
                    item.action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        /// <summary>The driver went with the scene (PlayerLoop.Reset): requests still under way are not reported.</summary>
        internal static void Forget()
        {
            generation++;
            driver = null;
        }
    }

    internal class NetLoopDriver : MonoBehaviour
    {
        void Update()
        {
            NetLoop.Pump();
        }

        void OnDestroy()
        {
            NetLoop.Forget();
        }
    }
}
