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

    /// <summary>The cdn.example folder of a test, beside its saved data.</summary>
    static string Cdn => Path.GetFullPath(Path.Combine(Application.persistentDataPath, "../cdn"));

    /// <summary>The cover's folder for version 1, channel local (Resources/BXSDKConfig.txt).</summary>
    static string Folder => Path.Combine(Cdn, "3d_physics_shoot/Cartoon/1/local_1");

    /// <summary>Starts the game with the stand-in server serving <see cref="Cdn"/>, then runs <paramref name="check"/>.</summary>
    static void StartWithServer(System.Action check)
    {
        var server = new GameServer(Cdn);
        StubNet.ServerUrl = server.Start();
        try
        {
            GameSandbox.StartGame();
            check();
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
    public void CoverDownloadsAndLoadsTheBundles()
    {
        string save = Path.Combine(Directory.CreateTempSubdirectory("game").FullName, "save");
        GameSandbox.Run(typeof(DownloadTests), nameof(Download), save);
        GameSandbox.Run(typeof(DownloadTests), nameof(DroppedFile), save);
        GameSandbox.Run(typeof(DownloadTests), nameof(LostFile), save);
    }

    public static void Download()
    {
        // The list, the bundles' manifest (AB/AB) and a constants bundle whose rocket value differs from the packaged one.
        string folder = Folder;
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

        StartWithServer(() =>
        {
            Assert.True(DownloaderManager.IsDownLoadSuccess);
            Assert.True(File.Exists(Path.Combine(DownloaderManager.ROOTPATH, "AB/constantsinfostatic")));
            Assert.Equal("AB:0:1", File.ReadAllLines(DownloaderManager.localTxtPath)[0]);
            Assert.Equal(77f, ConstantsInfoStatic.AddTryRocketValue);
        });
    }

    public static void DroppedFile()
    {
        // The server no longer has the constants bundle, nor lists it: the one already downloaded stays in use.
        File.Delete(Path.Combine(Folder, "AB/constantsinfostatic"));
        File.WriteAllText(Path.Combine(Folder, "Version/update.txt"), "AB:0:1\n");
        StartWithServer(() =>
        {
            Assert.True(DownloaderManager.IsDownLoadSuccess);
            Assert.Equal(77f, ConstantsInfoStatic.AddTryRocketValue);
        });
    }

    public static void LostFile()
    {
        // The list names a changed manifest that the server then fails to send, and a new file that it sends.
        File.Delete(Path.Combine(Folder, "AB/AB"));
        File.WriteAllText(Path.Combine(Folder, "AB/extra"), "extra");
        File.WriteAllText(Path.Combine(Folder, "Version/update.txt"), "AB:0:2\nextra:0:1\n");
        StartWithServer(() => Assert.False(DownloaderManager.IsDownLoadSuccess));
    }

    [Fact]
    public void FailedDownloadGoesOnToLoading()
    {
        string save = Path.Combine(Directory.CreateTempSubdirectory("game").FullName, "save");
        GameSandbox.Run(typeof(DownloadTests), nameof(NoServer), save);
        GameSandbox.Run(typeof(DownloadTests), nameof(NoList), save);
    }

    public static void NoServer()
    {
        GameSandbox.StartGame();
        Assert.False(DownloaderManager.IsDownLoadSuccess);
        Assert.Empty(File.ReadAllLines(DownloaderManager.localTxtPath));
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void NoList()
    {
        // The next start reaches the server, whose folder has no list: its "Not Found" page is no list.
        Directory.CreateDirectory(Cdn);
        StartWithServer(() => Assert.False(DownloaderManager.IsDownLoadSuccess));
    }
}
