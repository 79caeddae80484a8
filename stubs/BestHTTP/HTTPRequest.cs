// Replacement for BestHTTP (HTTPRequest, HTTPResponse, HTTPMethods, OnRequestFinishedDelegate): real HTTP through NetLoop (HttpClient, StubNet), the callback called on the player loop.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Networking;

namespace BestHTTP
{
    /// <summary>
    /// Fields are joined into one url-encoded string, sent in the query for GET, HEAD and DELETE or
    /// as a form body otherwise. NetLoop's result becomes either Exception or a Response before
    /// Callback runs.
    /// </summary>
    public enum HTTPMethods { Get, Head, Post, Put, Delete, Patch }

    /// <summary>
    /// Only four states exist here, whereas BestHTTP also has Queued, Aborted and timeout states,
    /// so every request here ends as Finished or Error.
    /// </summary>
    public enum HTTPRequestStates { Initial, Processing, Finished, Error }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPRequest
    {
        public Uri Uri { get; private set; }
        public HTTPMethods MethodType { get; set; }
        public OnRequestFinishedDelegate Callback { get; set; }
        public HTTPRequestStates State { get; private set; }
        /// <summary>Null unless nothing came back (no network, no server): then Response is null too.</summary>
        public Exception Exception { get; private set; }
        public HTTPResponse Response { get; private set; }

        /// <summary>Sent form-encoded (in the query for GET).</summary>
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback)
        {
        }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            Callback = callback;
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public HTTPRequest Send()
        {
            var form = new StringBuilder();
            foreach (var f in fields)
                form.Append(form.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value ?? ""));
            string url = Uri.OriginalString;
            byte[] body = null;
            string contentType = null;
            if (MethodType == HTTPMethods.Get || MethodType == HTTPMethods.Head || MethodType == HTTPMethods.Delete)
            {
                if (form.Length > 0)
                    url += (url.Contains("?") ? (url.EndsWith("?") || url.EndsWith("&") ? "" : "&") : "?") + form;
            }
            else if (fields.Count > 0)
            {
                body = Encoding.UTF8.GetBytes(form.ToString());
                contentType = "application/x-www-form-urlencoded";
            }
            State = HTTPRequestStates.Processing;
            NetLoop.Send(url, MethodType.ToString().ToUpperInvariant(), body, contentType, r =>
            {
                if (r.exception != null)
                {
                    Exception = r.exception;
                    State = HTTPRequestStates.Error;
                }
                else
                {
                    Response = new HTTPResponse(r.status, r.reason, r.data);
                    State = HTTPRequestStates.Finished;
                }
                if (Callback != null)
                    Callback(this, Response);
            });
            return this;
        }
    }

    public class HTTPResponse
    {
        public int StatusCode { get; private set; }
        public string Message { get; private set; }
        public byte[] Data { get; private set; }
        public string DataAsText { get { return Data == null ? "" : Encoding.UTF8.GetString(Data); } }

        internal HTTPResponse(int statusCode, string message, byte[] data)
        {
            StatusCode = statusCode;
            Message = message;
            Data = data;
        }
    }
}
