// Replacement for the maker's SDK settings (BXChannelManager, BXGameConfigManager, BXPluginConfig, BXPluginBean, BXSDKConst, online parameters): read from the plain file Resources/BXSDKConfig.txt.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Resources/BXSDKConfig.txt, one "key=value" a line ('#' starts a comment): gameId, channel, isSkipJKGZ,
/// param.KEY (the game config's param), plugin.NAME.KEY (a plugin's parameters), ol.KEY (online parameters).
/// Loaded on first use; until the file is found every setting is empty.
/// </summary>
public static class BXSDKSettings
{
    public const string FILE = "BXSDKConfig";

    static bool loaded;
    public static readonly BXChannelConfig Channel = new BXChannelConfig();
    public static readonly BXGameConfig Game = new BXGameConfig();
    public static readonly Dictionary<string, string> Online = new Dictionary<string, string>();
    public static readonly Dictionary<string, string> Values = new Dictionary<string, string>();
    public static BXPluginConfig Plugins;

    public static void Load()
    {
        if (loaded)
            return;
        TextAsset file = Resources.Load<TextAsset>(FILE);
        if (file == null)
            return;
        loaded = true;
        Plugins = new BXPluginConfig();
        foreach (string raw in file.text.Split('\n'))
        {
            string line = raw.Trim();
            int eq = line.IndexOf('=');
            if (line.StartsWith("#") || eq <= 0)
                continue;
            string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
            Values[key] = value;
            if (key.StartsWith("param."))
                Game.param[key.Substring(6)] = value;
            else if (key.StartsWith("ol."))
                Online[key.Substring(3)] = value;
            else if (key.StartsWith("plugin.") && key.IndexOf('.', 7) > 7)
            {
                int dot = key.IndexOf('.', 7);
                string name = key.Substring(7, dot - 7);
                if (!Plugins.plugin.ContainsKey(name))
                    Plugins.plugin[name] = new BXPluginBean();
                Plugins.plugin[name].param[key.Substring(dot + 1)] = value;
            }
        }
        Channel.gameId = Get("gameId");
        Channel.channel = Get("channel");
    }

    public static string Get(string key)
    {
        Load();
        return BXSDKTools.GetDicString(Values, key);
    }
}

public static class BXSDKConst
{
    /// <summary>Put before a local path to make it a URL.</summary>
    public const string LOCAL_STREAMING_PATH_ROOT = "file://";
}

public class BXChannelConfig
{
    public string gameId = "";
    public string channel = "";
}

public static class BXChannelManager
{
    public static BXChannelConfig Config
    {
        get { BXSDKSettings.Load(); return BXSDKSettings.Channel; }
    }
}

public class BXGameConfig
{
    public Dictionary<string, string> param = new Dictionary<string, string>();
}

public class BXPluginBean
{
    public Dictionary<string, string> param = new Dictionary<string, string>();

    /// <summary>The parameter's value, "" when the plugin has none.</summary>
    public string GetParam(string key)
    {
        return BXSDKTools.GetDicString(param, key);
    }
}

public class BXPluginConfig
{
    public Dictionary<string, BXPluginBean> plugin = new Dictionary<string, BXPluginBean>();
}

public static class BXGameConfigManager
{
    public static BXGameConfig Config
    {
        get { BXSDKSettings.Load(); return BXSDKSettings.Game; }
    }

    /// <summary>The plugins and their parameters; null until the settings are loaded.</summary>
    public static BXPluginConfig GetPluginConfig()
    {
        BXSDKSettings.Load();
        return BXSDKSettings.Plugins;
    }

    /// <summary>The plugin's parameter as a number, -1 when it is missing or not a number.</summary>
    public static int GetPluginParamInt(string pluginName, string key)
    {
        BXPluginConfig config = GetPluginConfig();
        BXPluginBean bean;
        int value;
        if (config == null || !config.plugin.TryGetValue(pluginName, out bean) || !int.TryParse(bean.GetParam(key), out value))
            return -1;
        return value;
    }

    /// <summary>True when the settings name the plugin.</summary>
    public static bool IsBePlugin(string pluginName)
    {
        BXPluginConfig config = GetPluginConfig();
        return config != null && config.plugin.ContainsKey(pluginName);
    }
}
