/*
 * Builds the game's binary tables from JSON. Make parses a table's main JSON, merges each part
 * file into it through AddRows, deserializes the merged tree to the table type, writes it as
 * protobuf and returns the copy read back from that file, so Main's counts come from the written
 * bytes. MakeLevels then writes one protobuf file per entry of levels.json. Any failure surfaces
 * as an exception; otherwise Main returns 0.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using ProtoBuf;

/// <summary>
/// dotnet run --project tools/MakeTables [Resources/Data/Prototype]: reads prototype.json
/// (PropertyData) and ConstantsInfoStatic.json (PropertyStaticData), each with the rows of the
/// files named like prototype.*.json beside it added in, writes each as protobuf .bytes beside it,
/// and reads the .bytes back to check them; then writes each level page layout of
/// Resources/Data/Level/levels.json (TerrainLevelData by "loadId_page") as {loadId_page}.bytes beside it.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // Without an argument the directory is relative to the current directory, and levels are
        // read from the sibling Level directory.
        string dir = args.Length > 0 ? args[0] : Path.Combine("Resources", "Data", "Prototype");
        var data = Make<PropertyData>(dir, "prototype");
        var statics = Make<PropertyStaticData>(dir, "ConstantsInfoStatic");
        Console.WriteLine("windows " + data.UIWindowInfoPO.UIWindowPODic.Count + ", interfaces "
            + data.UIWindowInfoPO.UIInterfacePODic.Count + ", resources " + data.ResourceInfosPO.ResPrefabInfoPODic.Count
            + ", sounds " + data.SoundInfoPODic.Count + ", effects " + data.EffectInfoPODic.Count
            + ", constants " + (statics.ConstantInfo != null) + ", level pages " + MakeLevels(Path.Combine(dir, "..", "Level")));
        return 0;
    }

    /// <summary>
    /// An object value with no "id" key is merged key by key into the object of the same key;
    /// anything else replaces it. Example: to {"a":{"x":1}} with rows {"a":{"y":2}} gives
    /// {"a":{"x":1,"y":2}}, but rows {"a":{"id":3}} replaces "a" whole.
    /// </summary>
    static void AddRows(JsonObject to, JsonObject rows)
    {
        foreach (var row in rows.ToArray())
        {
            // A JSON node can have only one parent, so it leaves rows before going into to;
            // ToArray takes a snapshot so removing during the loop is allowed.
            rows.Remove(row.Key);
            if (to[row.Key] is JsonObject inner && row.Value is JsonObject more && !more.ContainsKey("id"))
                AddRows(inner, more);
            else
                to[row.Key] = row.Value;
        }
    }

    static int MakeLevels(string dir)
    {
        var options = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip };
        var pages = JsonSerializer.Deserialize<System.Collections.Generic.Dictionary<string, TerrainLevelData>>(File.ReadAllText(Path.Combine(dir, "levels.json")), options);
        foreach (var page in pages)
        {
            // A key such as "3_2" becomes 3_2.bytes; File.Create overwrites an existing file.
            using (var file = File.Create(Path.Combine(dir, page.Key + ".bytes")))
            {
                Serializer.Serialize(file, page.Value);
            }
        }
        return pages.Count;
    }

    static T Make<T>(string dir, string name)
    {
        var options = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip };
        var json = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, name + ".json")), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
        // Part files are parsed without comment skipping and merged in the order GetFiles returns,
        // so a later part overwrites the same key of an earlier one.
        foreach (string part in Directory.GetFiles(dir, name + ".*.json"))
        {
            AddRows(json.AsObject(), JsonNode.Parse(File.ReadAllText(part)).AsObject());
        }
        T table = json.Deserialize<T>(options);
        string path = Path.Combine(dir, name + ".bytes");
        using (var file = File.Create(path))
        {
            Serializer.Serialize(file, table);
        }
        using (var file = File.OpenRead(path))
        {
            return Serializer.Deserialize<T>(file);
        }
    }
}
