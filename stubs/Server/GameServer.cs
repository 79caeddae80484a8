// Plain stand-in for the game's servers (hosts under ".example"): a small HTTP server on 127.0.0.1 that StubNet points at.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

/// <summary>
/// Answers what the game sends to its servers. The path it receives is "/" + host + path (see StubNet).
/// Signed requests carry "content" (Base64 of JSON) and "sign" (MD5 hex of content + key), in the query or a form body.
/// Replies are Base64 of JSON where the callers decode Base64, a bare number for the server time, files for cdn.example.
/// </summary>
public class GameServer
{
    /// <summary>The keys the game signs with.</summary>
    public static readonly string[] SignKeys = { "YOUR_SIGN_KEY", "YOUR_SERVICE_KEY" };
    /// <summary>The red-packet service's code for success.</summary>
    public const int OK = 101;

    private class User
    {
        public string account, openid = "";
        public long uid, amount;
        public int totalstagenum;
        public HashSet<int> takenTypes = new HashSet<int>();
        public int dkdays;
        /// <summary>Withdrawals made, by day and option id ("yyyy-MM-dd/id"); and the records of them ("redpacket/payphonelist").</summary>
        public Dictionary<string, int> withdrawn = new Dictionary<string, int>();
        public List<object> records = new List<object>();
        /// <summary>The piggy bank: savings by day ("yyyy-MM-dd").</summary>
        public Dictionary<string, string> bank = new Dictionary<string, string>();
    }

    /// <summary>A withdrawal option of "rmbxxl/redlist" (money in 1/10000 yuan); days: days active in a row needed.</summary>
    private class Withdrawal
    {
        public long id { get; set; }
        public int txtype { get; set; } = 1;
        public int tagtype { get; set; }
        public string tagtitle { get; set; } = "";
        public string tagname { get; set; }
        public string money { get; set; }
        public int days { get; set; }
        public int txnum { get; set; } = 1;
        public int stage { get; set; }
        public int videonum { get; set; }
        public int isshow { get; set; } = 1;
    }

    private static readonly Withdrawal[] Withdrawals =
    {
        new Withdrawal { id = 1, tagtype = 1, tagtitle = "新人专享", tagname = "tx3000", money = "3000" },
        new Withdrawal { id = 2, tagtype = 4, tagname = "tx5000", money = "5000", days = 7 },
    };

    private readonly string fileRoot;
    private readonly Dictionary<string, User> users = new Dictionary<string, User>();
    private readonly Dictionary<int, long> packets = new Dictionary<int, long>();
    private HttpListener listener;

    public string Url { get; private set; }

    /// <summary>For tests: what the real server keeps of an account from earlier play, its balance and its piggy-bank savings of <paramref name="day"/> ("yyyy-MM-dd").</summary>
    public void Keep(string account, long amount, string day = null, long saved = 0)
    {
        lock (users)
        {
            User user;
            if (!users.TryGetValue(account, out user))
                users[account] = user = new User { account = account, uid = users.Count + 1 };
            user.amount = amount;
            if (day != null)
                user.bank[day] = saved.ToString();
        }
    }

    /// <summary><paramref name="fileRoot"/> is the folder served for cdn.example (cdn.example/X is fileRoot/X).</summary>
    public GameServer(string fileRoot = null)
    {
        this.fileRoot = fileRoot;
    }

    /// <summary>Starts listening on 127.0.0.1 (port 0: a free port) and returns the address to give StubNet.ServerUrl / GAME_SERVER_URL.</summary>
    public string Start(int port = 0)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        Url = "http://127.0.0.1:" + port;
        listener = new HttpListener();
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
        return Url;
    }

    public void Stop()
    {
        if (listener == null)
            return;
        listener.Close();
        listener = null;
    }

    private void Serve()
    {
        var l = listener;
        while (l != null && l.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = l.GetContext(); }
            catch (Exception) { return; }
            try { Handle(ctx); }
            catch (Exception e)
            {
                // A reply to a request that the stopping listener closed has no one to go to.
                try { Reply(ctx, 500, Encoding.UTF8.GetBytes(e.Message)); } catch (Exception) { }
            }
        }
    }

    private void Handle(HttpListenerContext ctx)
    {
        string path = ctx.Request.Url.AbsolutePath;
        var parts = path.TrimStart('/').Split(new[] { '/' }, 2);
        string host = parts[0], rest = parts.Length > 1 ? parts[1] : "";
        NameValueCollection form = ReadParams(ctx.Request);
        switch (host)
        {
            case "sdk.example":
                if (rest == "user/servertime")
                    Reply(ctx, 200, Encoding.UTF8.GetBytes(Signed(form) == null ? "" : DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString()));
                else
                    Reply(ctx, 404, new byte[0]);
                return;
            case "advert.example":
                if (Signed(form) == null)
                    ReplyJson(ctx, new { code = 0 });
                else if (rest == "advert_wechat/advertios")
                    ReplyJson(ctx, new { code = OK, adverts = new { icon = new object[0] } });
                else
                    ReplyJson(ctx, new { code = OK });
                return;
            case "red.example":
                JsonElement? req = Signed(form);
                lock (users)
                    ReplyJson(ctx, req == null ? (object)new { code = 401, result = "sign error" } : Red(rest, req.Value));
                return;
            case "cdn.example":
                string file = fileRoot == null ? null : Path.GetFullPath(Path.Combine(fileRoot, Uri.UnescapeDataString(rest)));
                if (file != null && file.StartsWith(Path.GetFullPath(fileRoot).TrimEnd('/') + "/") && File.Exists(file))
                    Reply(ctx, 200, File.ReadAllBytes(file));
                else
                    Reply(ctx, 404, Encoding.UTF8.GetBytes("Not Found"));   // a CDN's 404 page
                return;
        }
        Reply(ctx, 404, new byte[0]);
    }

    /// <summary>The red-packet service: reply { code, result }, result being the message text when code is not OK.</summary>
    private object Red(string name, JsonElement req)
    {
        string account = Str(req, "account");
        User user = null;
        if (name != "config/get" && name != "user/login" && name != "rmbxxl/getdk" && !users.TryGetValue(account, out user))
            return new { code = 300, result = "unknown account" };
        switch (name)
        {
            case "config/get":
                return new { code = OK, result = new { isupdate = false, config = new { id = 1, channel = Str(req, "channel"), vercode = "1", downurl = "", stage = 0, videonum = 0,
                    httpreq = "https://red.example/", httpreqtest = "https://red.example/", createtime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() } } };
            case "user/login":
                if (account == "" || !users.TryGetValue(account, out user))
                {
                    user = new User { uid = users.Count + 1 };
                    user.account = account == "" ? "user" + user.uid : account;
                    users[user.account] = user;
                }
                if (Str(req, "openid") != "")
                    user.openid = Str(req, "openid");
                return new { code = OK, result = Profile(user, Str(req, "imei"), Str(req, "platform")) };
            case "wx/login":
                user.openid = Str(req, "code");
                return new { code = OK, result = Profile(user, Str(req, "imei"), Str(req, "platform")) };
            case "rmbxxl/stageadd":
                user.totalstagenum++;
                return new { code = OK, result = new { stagered = 0, user.totalstagenum, stagemax = 0 } };
            case "rmbxxl/isget":
                return new { code = OK, result = user.takenTypes.Contains(Int(req, "type")) };
            case "rmbxxl/eventvideo":
                return new { code = OK, result = true };
            case "rmbxxl/redopen":
                long before = user.amount, red = 10;
                int id = packets.Count + 1;
                packets[id] = red;
                if (Int(req, "isget") == 1)
                {
                    user.amount += red;
                    user.takenTypes.Add(Int(req, "type"));
                }
                return new { code = OK, result = new { redamount = red.ToString(), amount = before.ToString(), after = 0, redpacketid = id,
                    userinfo = Profile(user, "", "") } };
            case "rmbxxl/redget":
                long add;
                if (!packets.TryGetValue(Int(req, "redpacketid"), out add))
                    return new { code = 302, result = "unknown red packet" };
                packets.Remove(Int(req, "redpacketid"));
                user.amount += add;
                return new { code = OK, result = new { amount = user.amount.ToString() } };
            case "rmbxxl/getdk":
                return new { code = OK, result = new[] { new { id = 1, rednum = 3, dkdaysmin = 0, dkdaysmax = 6 }, new { id = 2, rednum = 5, dkdaysmin = 7, dkdaysmax = 29 } } };
            case "rmbxxl/redlist":
                return new { code = OK, result = Withdrawals };
            case "redpacket/payphonelist":
                return new { code = OK, result = user.records };
            case "rmbxxl/getbank":
                // Claims yesterday's savings into the balance.
                string yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
                string saved;
                if (user.bank.TryGetValue(yesterday, out saved))
                {
                    user.amount += long.Parse(saved);
                    user.bank.Remove(yesterday);
                }
                return new { code = OK, result = new { id = 1, after = 0, user.bank } };
            case "rmbxxl/redtx":
                // Pays nothing out: debits the balance and records the withdrawal as not yet paid.
                Withdrawal w = Array.Find(Withdrawals, x => x.id == Int(req, "id"));
                if (w == null)
                    return new { code = 302, result = "unknown withdrawal" };
                if (user.openid == "")
                    return new { code = 306, result = "请先绑定微信" };
                if (Left(user, w) <= 0)
                    return new { code = 303, result = "今日提现次数已用完" };
                if (user.dkdays < w.days)
                    return new { code = 303, result = "连续活跃" + w.days + "天后可提取" };
                if (user.amount < long.Parse(w.money))
                    return new { code = 303, result = "余额不足" };
                user.amount -= long.Parse(w.money);
                user.withdrawn[Today(w)] = user.withdrawn.GetValueOrDefault(Today(w)) + 1;
                user.records.Add(new { txid = user.records.Count + 1, w.tagname, amount = w.money, unionid = "", order_status = "PROCESSING",
                    order_no = "tx" + user.uid + "-" + (user.records.Count + 1), memo = "", createtime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
                return new { code = OK, result = new { amount = user.amount.ToString() } };
        }
        return new { code = 404, result = "unknown service " + name };
    }

    private static string Today(Withdrawal w)
    {
        return DateTime.Now.ToString("yyyy-MM-dd") + "/" + w.id;
    }

    /// <summary>The withdrawals of option w left to the user today.</summary>
    private static int Left(User u, Withdrawal w)
    {
        return w.txnum - u.withdrawn.GetValueOrDefault(Today(w));
    }

    private static object Profile(User u, string imei, string platform)
    {
        var txjson = new Dictionary<string, int>();
        foreach (Withdrawal w in Withdrawals)
            txjson[w.id.ToString()] = Left(u, w);
        string dkjson = JsonSerializer.Serialize(new { dktodaynum = 0, dkupdtime = "", u.dkdays, u.bank, txjson });
        return new { u.account, dkjson, amount = u.amount.ToString(), u.totalstagenum, imei, u.uid, headimgurl = "", u.openid, unionid = "", username = "", platform };
    }

    /// <summary>The request's JSON when its sign matches one of the keys, else null.</summary>
    private static JsonElement? Signed(NameValueCollection form)
    {
        string content = form["content"], sign = form["sign"];
        if (content == null || sign == null)
            return null;
        content = content.Replace(' ', '+');
        bool ok = false;
        foreach (string key in SignKeys)
            ok |= string.Equals(Md5(content + key), sign, StringComparison.OrdinalIgnoreCase);
        if (!ok)
            return null;
        try { return JsonDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(content))).RootElement; }
        catch (Exception) { return null; }
    }

    private static NameValueCollection ReadParams(HttpListenerRequest r)
    {
        var all = System.Web.HttpUtility.ParseQueryString(r.Url.Query);
        if (r.HasEntityBody)
            using (var reader = new StreamReader(r.InputStream, Encoding.UTF8))
                all.Add(System.Web.HttpUtility.ParseQueryString(reader.ReadToEnd()));
        return all;
    }

    private static string Str(JsonElement e, string name)
    {
        JsonElement v;
        if (e.ValueKind != JsonValueKind.Object || !e.TryGetProperty(name, out v))
            return "";
        return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString();
    }

    private static int Int(JsonElement e, string name)
    {
        int i;
        return int.TryParse(Str(e, name), out i) ? i : 0;
    }

    private static string Md5(string s)
    {
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();
    }

    private static void ReplyJson(HttpListenerContext ctx, object o)
    {
        Reply(ctx, 200, Encoding.UTF8.GetBytes(Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(o))));
    }

    private static void Reply(HttpListenerContext ctx, int status, byte[] body)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.Close();
    }
}
