using System;
using System.IO;
using System.Text.Json;
using ProtoBuf;

/// <summary>
/// dotnet run --project tools/MakeTables [Resources/Data/Prototype]: reads prototype.json
/// (PropertyData) and ConstantsInfoStatic.json (PropertyStaticData), writes each as protobuf
/// .bytes beside it, and reads the .bytes back to check them.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string dir = args.Length > 0 ? args[0] : Path.Combine("Resources", "Data", "Prototype");
        var data = Make<PropertyData>(dir, "prototype");
        var statics = Make<PropertyStaticData>(dir, "ConstantsInfoStatic");
        Console.WriteLine("windows " + data.UIWindowInfoPO.UIWindowPODic.Count + ", interfaces "
            + data.UIWindowInfoPO.UIInterfacePODic.Count + ", resources " + data.ResourceInfosPO.ResPrefabInfoPODic.Count
            + ", sounds " + data.SoundInfoPODic.Count + ", effects " + data.EffectInfoPODic.Count
            + ", constants " + (statics.ConstantInfo != null));
        return 0;
    }

    static T Make<T>(string dir, string name)
    {
        var options = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip };
        T table = JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(dir, name + ".json")), options);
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
