using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

/// <summary>
/// The cover's download of the game's files from cdn.example: from the stand-in server, and with no network.
/// </summary>
public class DownloadTests
{
    static byte[] Zip(params (string name, byte[] data)[] entries)
    {
        var bytes = new MemoryStream();
        using (var zip = new ZipOutputStream(bytes))
            foreach (var (name, data) in entries)
            {
                zip.PutNextEntry(new ZipEntry(name));
                zip.Write(data, 0, data.Length);
            }
        return bytes.ToArray();
    }

    [Fact]
    public void CoverDownloadsAndLoadsTheBundles() => GameSandbox.Run(typeof(DownloadTests), nameof(Download));

    public static void Download()
    {
        // The cover's folder for version 1, channel local (Resources/BXSDKConfig.txt): the list, the bundles' manifest
        // (AB/AB) and a constants bundle whose rocket value differs from the packaged one.
        string cdn = Directory.CreateTempSubdirectory("cdn").FullName;
        string folder = Path.Combine(cdn, "3d_physics_shoot/Cartoon/1/local_1");
        Directory.CreateDirectory(Path.Combine(folder, "AB"));
        Directory.CreateDirectory(Path.Combine(folder, "Version"));
        var constants = BXExcelUtil.DeserializeClass<PropertyStaticData>(
            File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "Resources/Data/Prototype/ConstantsInfoStatic.bytes")));
        constants.ConstantInfo.addTryRocketValue = 77;
        var bundle = new MemoryStream();
        ProtoBuf.Serializer.Serialize(bundle, constants);
        File.WriteAllBytes(Path.Combine(folder, "AB/AB"), Zip(("AssetBundleManifest", new byte[0])));
        File.WriteAllBytes(Path.Combine(folder, "AB/constantsinfostatic"), Zip(("ConstantsInfoStatic.bytes", bundle.ToArray())));
        File.WriteAllText(Path.Combine(folder, "Version/update.txt"), "AB:0:1\nconstantsinfostatic:0:1\n");

        var server = new GameServer(cdn);
        StubNet.ServerUrl = server.Start();
        try
        {
            GameSandbox.StartGame();
            Assert.True(DownloaderManager.IsDownLoadSuccess);
            Assert.True(File.Exists(Path.Combine(DownloaderManager.ROOTPATH, "AB/constantsinfostatic")));
            Assert.Equal("AB:0:1", File.ReadAllLines(DownloaderManager.localTxtPath)[0]);
            Assert.Equal(77f, ConstantsInfoStatic.AddTryRocketValue);
            Assert.Empty(PlayerLoop.Exceptions);
        }
        finally
        {
            for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(10))
                PlayerLoop.RunFrame();   // lets the answers still under way come in before the server stops
            server.Stop();
        }
    }

    [Fact]
    public void FailedDownloadGoesOnToLoading() => GameSandbox.Run(typeof(DownloadTests), nameof(NoServer));

    public static void NoServer()
    {
        GameSandbox.StartGame();
        Assert.False(DownloaderManager.IsDownLoadSuccess);
        Assert.Empty(File.ReadAllLines(DownloaderManager.localTxtPath));
        Assert.Empty(PlayerLoop.Exceptions);
    }
}
