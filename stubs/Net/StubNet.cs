// Replacement (shared by the HTTP stand-ins): maps the game's server hosts to one setting.
// A request for a host under ".example" goes to GAME_SERVER_URL + "/" + host + path; with the
// setting unset such a request fails, as on a device with no network.
using System;

public static class StubNet
{
    /// <summary>The address of the game-server stand-in; set from GAME_SERVER_URL, tests may set it.</summary>
    public static string ServerUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");

    /// <summary>The address a request for <paramref name="url"/> really goes to, or null when it can't be reached.</summary>
    public static Uri Resolve(string url)
    {
        Uri uri;
        if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            return null;
        if (!uri.Host.EndsWith(".example"))
            return uri.IsFile ? uri : null;
        if (string.IsNullOrEmpty(ServerUrl))
            return null;
        return new Uri(ServerUrl.TrimEnd('/') + "/" + uri.Host + uri.PathAndQuery);
    }
}
