// Replacement for UnityEngine.WWW: a GET through NetLoop (HttpClient, StubNet; file:// URLs read the file); yield it in a coroutine to wait for it.
using System;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public string url { get; private set; }
        public bool isDone { get; private set; }
        /// <summary>Null on success, else the network or HTTP error.</summary>
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
        public override bool keepWaiting { get { return !isDone; } }

        public WWW(string url)
        {
            this.url = url;
            NetLoop.Send(url, "GET", null, null, r =>
            {
                if (r.exception != null)
                    error = r.exception.Message;
                else if (r.status >= 400)
                    error = r.status + " " + r.reason;
                else
                    bytes = r.data;
                isDone = true;
            });
        }

        public void Dispose()
        {
        }
    }
}
