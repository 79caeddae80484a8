// Replacement for UnityEngine.Networking's UnityWebRequest, its download handlers and UnityWebRequestAsyncOperation: real HTTP through NetLoop (HttpClient, StubNet).
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        /// <summary>Null on success; the network error, or "HTTP/1.1 code reason" for an HTTP error.</summary>
        public string error { get; private set; }
        public float downloadProgress { get { return isDone ? 1 : 0; } }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }

        /// <summary>Starts the request; the operation is done (and a coroutine that yields it goes on) in a later frame.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // The engine stand-in's AsyncOperation is done once activation is allowed: held back until the reply.
            var op = new UnityWebRequestAsyncOperation { allowSceneActivation = false };
            NetLoop.Send(url, method, null, null, r =>
            {
                if (r.exception != null)
                {
                    isNetworkError = true;
                    error = r.exception.Message;
                }
                else
                {
                    isHttpError = r.status >= 400;
                    if (isHttpError)
                        error = "HTTP/1.1 " + r.status + " " + r.reason;
                    if (downloadHandler != null)
                        downloadHandler.Receive(r.data);   // as Unity's: an error's body too
                }
                isDone = true;
                op.allowSceneActivation = true;
            });
            return op;
        }

        public void Dispose()
        {
        }
    }

    public abstract class DownloadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string text { get { return data == null ? null : System.Text.Encoding.UTF8.GetString(data); } }
        public bool isDone { get; private set; }

        internal virtual void Receive(byte[] bytes)
        {
            data = bytes;
            isDone = true;
        }

        public void Dispose()
        {
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    /// <summary>Makes the file (and its folder) at once, as Unity's does, and writes what was received to it.</summary>
    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string path;

        public DownloadHandlerFile(string path)
        {
            this.path = path;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllBytes(path, new byte[0]);
        }

        internal override void Receive(byte[] bytes)
        {
            File.WriteAllBytes(path, bytes);
            base.Receive(bytes);
        }
    }

    /// <summary>Art is left out: the texture is a blank one; the bytes received are kept in data.</summary>
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }

        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            texture = new Texture2D(2, 2);
        }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            var handler = www.downloadHandler as DownloadHandlerTexture;
            return handler == null ? null : handler.texture;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerTexture() };
        }
    }
}
