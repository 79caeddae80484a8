/*
 * Keeps the writable data folder in step with a version list on the remote server. Each list line
 * holds colon-separated fields, and the first field is the file name. UpdateByTxt fetches the
 * remote list; UpdateAsset re-downloads local entries whose second or third field changed;
 * UpdateAssetNew downloads entries the local list lacks. Names containing "lua" go to /fishhotfix
 * and all others to /AB, and the local list at localTxtPath is rewritten after each successful
 * file. All steps share the static IsDownFail flag and the two callbacks, and run as coroutines on
 * the singleton instance.
 */
using FairyGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class DownloaderManager : SingleMonoBase<DownloaderManager>
{

    public enum DownType
    {
        File,
        AssetBundle,
        AudioClip,
        Texture
    }

    
    /// <summary>
    /// cdnPath followed by cdnFieldName. File addresses append /AB or /fishhotfix and then the
    /// entry name.
    /// </summary>
    private static string urlPath
    {
        get
        {
            return cdnPath + cdnFieldName;
        }       
    }

    //cdnPath + cdnFieldName + version_md5
    public static string urlTxtPath
    {
        get
        {
            return urlPath + version_md5;
        }       
    }

    public static string cdnFieldName = "/";
    public static string cdnPath = "https://cdn.example/3d_physics_shoot";
    public static string version_md5 = "/Version/update.txt";
    public static string version = "/Version";
    public static string assetBundles = "/AB";
    public static string hotFix = "/fishhotfix";
    //本地可读写路径
    public static string ROOTPATH = Application.persistentDataPath;  
    public static string localTxtPath = ROOTPATH + version_md5;

    public static string skillPath       = ROOTPATH + "/AB/skilldata";
    public static string effectPath      = ROOTPATH + "/AB/effectdata";
    public static string actionPath      = ROOTPATH + "/AB/actiondata";
    public static string gearactPath      = ROOTPATH + "/AB/gearactiondata";
    public static string mapPath = ROOTPATH + "/AB/tempmapdata";
    public static string proPath = ROOTPATH + "/AB/prototype";
    public static string conProPath = ROOTPATH + "/AB/constantsinfostatic";

    /// <summary>
    /// True when the local list has just been created empty; UpdateByTxt then skips the
    /// changed-entry pass, since there is nothing to compare.
    /// </summary>
    public static bool ISNEW = false;

    /// <summary>
    /// Shared by every download step. DownloadAssetBundles sets it, and callers stop and report
    /// failure when it is true.
    /// </summary>
    static bool IsDownFail = false;

    //更新服下载成功回调
    public static Action succeCallBack = null;
    public static Action failCallBack = null;

    /// <summary>
    /// Read by AssetBundlesManager to decide whether to load from bundles or fall back to built-in
    /// resources.
    /// </summary>
    public static bool IsDownLoadSuccess = false;

    /// <summary>
    /// Entry coroutine. With a local list, it fetches the remote list, runs the changed and new
    /// passes, and calls success unless a download failed. Without one, it downloads the remote
    /// list to localTxtPath, empties that file, and restarts itself with newTxt true, so every
    /// remote entry counts as new.
    /// </summary>
    public static IEnumerator UpdateByTxt(Action success, Action fail, bool newTxt = false)
    {
        succeCallBack = success;
        failCallBack = fail;
        ISNEW = newTxt;
        IsDownFail = false;

        if (File.Exists(localTxtPath))
        {
            using (UnityWebRequest downloader = UnityWebRequest.Get(urlTxtPath))
            {
                yield return downloader.SendWebRequest();
                // A failed fetch of the list reports failure and ends without touching any local
                // file.
                if (downloader.isNetworkError || downloader.isHttpError)
                {
                    Debug.LogError(downloader.error);
                    if (failCallBack != null)
                    {
                        failCallBack();
                    }
                    yield break;
                }
                else
                {
                    DownloadHandler getData = downloader.downloadHandler;
                    using (MemoryStream memory = new MemoryStream(getData.data))
                    {
                        int size = 0;
                        // Reads in 1 MB chunks, and newStrs ends up holding the lines of the last
                        // chunk read. Carriage returns are removed, so CRLF and LF lists split the
                        // same way.
                        byte[] data = new byte[1024 * 1024];
                        string[] newStrs = new string[256];
                        while ((size = memory.Read(data, 0, data.Length)) > 0)
                        {
                            string strStream = System.Text.Encoding.UTF8.GetString(data, 0, size).Replace("\r", "");
                            newStrs = strStream.Split('\n');
                        }
                        if (!ISNEW)
                        {
                            // The changed pass runs before the new pass, and each pass rereads the
                            // local list from disk.
                            yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(UpdateAsset(newStrs));
                        }
                        if (!IsDownFail)
                        {
                            yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(UpdateAssetNew(newStrs));
                        }
                    }
                }
                // A failure inside a pass has already called failCallBack there, so only success
                // is reported here.
                if (!IsDownFail)
                {
                    if (succeCallBack != null)
                    {
                        succeCallBack();
                    }
                }
            }
        }
        else
        {
            yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloadAssetBundles(urlTxtPath, localTxtPath));
            // The downloaded list is replaced with an empty file, so the rerun compares against
            // nothing and fetches every entry. The file is emptied on failure too.
            File.WriteAllLines(localTxtPath, new List<string>());
            if (IsDownFail)
            {
                if (failCallBack != null)
                {
                    failCallBack();
                }
            }
            else
            {
                yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(UpdateByTxt(success, fail, true));
            }
        }

    }

   /// <summary>
   /// 更新资源 与本地变动的资源
   /// </summary>
   /// <param name="newStrs"></param>
   /// <returns></returns>
    public static IEnumerator UpdateAsset(string[] newStrs)
    {
        // Matches each local entry to the remote entry with the same first field. When the second
        // or third field differs, that line of writeLine is replaced and the file is downloaded.
        // Lines with fewer than three fields are ignored.
        string[] localStrs = File.ReadAllLines(localTxtPath);
        List<string> writeLine = new List<string>();
        writeLine.AddRange(localStrs);
        for (int i = 0; i < localStrs.Length; i++)
        {
            bool isSameNameAndSize = false;
            string[] localBuffer = localStrs[i].Split(new char[] { ':' });
            for (int j = 0; j < newStrs.Length; j++)
            {
                string[] newBuffer = newStrs[j].Split(new char[] { ':' });
                if(newBuffer.Length <= 2 || localBuffer.Length <= 2)
                {
                    continue;
                }
                if(newBuffer[0] == localBuffer[0])
                {
                    if (newBuffer[1] == localBuffer[1] && newBuffer[2]==localBuffer[2])
                    {
                        isSameNameAndSize = true;
                        break;
                    }
                    else
                    {
                        writeLine[i] = newStrs[j];
                        //修改本地新文件 数据
                        break;
                    }
                }              
            }
           

            // A file that the server no longer lists is left as it is.
            if (!isSameNameAndSize && localBuffer[0] != "" && writeLine[i] != localStrs[i])
            {
                // A name containing "lua" anywhere selects the hot-fix folder. IsInsideFolder then
                // skips any name, such as ../x, that would resolve outside the chosen folder.
                string saveFolder = ROOTPATH + (localBuffer[0].Contains("lua") ? hotFix : assetBundles);
                if (!IsInsideFolder(saveFolder, saveFolder + '/' + localBuffer[0]))
                {
                    continue;
                }
                if (localBuffer[0].Contains("lua"))
                {
                    string assetBundleFilePath = urlPath + hotFix + '/' + localBuffer[0];
                    string assetBundleFileSavePath = ROOTPATH + hotFix + '/' + localBuffer[0];
                    // On success, PathDownloadAssetBundles saves writeLine as the local list and
                    // then runs UpdateAsset again on the saved list. This loop carries on once
                    // that returns.
                    yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(PathDownloadAssetBundles(assetBundleFilePath, assetBundleFileSavePath, writeLine,newStrs));
                    if (IsDownFail)
                    {
                        if (failCallBack != null)
                        {
                            failCallBack();
                            // Cleared after use, so a failure already reported deeper in the chain
                            // is not reported again by the outer passes.
                            failCallBack = null;
                        }
                        yield break;
                    }
                }
                else
                {
                    string assetBundleFilePath = urlPath + assetBundles + '/' + localBuffer[0];
                    string assetBundleFileSavePath = ROOTPATH + assetBundles + '/' + localBuffer[0];
                    yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(PathDownloadAssetBundles(assetBundleFilePath, assetBundleFileSavePath, writeLine,newStrs));
                    if (IsDownFail)
                    {
                        if (failCallBack != null)
                        {
                            failCallBack();
                            failCallBack = null;
                        }
                        yield break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 更新资源 与本地新增的资源
    /// </summary>
    /// <param name="newStrs"></param>
    /// <returns></returns>
    public static IEnumerator UpdateAssetNew(string[] newStrs)
    {
       
        // Finds remote entries whose first field is missing from the local list, appends each one
        // to writeLine, and downloads it. Lines with fewer than three fields are skipped on both
        // sides.
        string[] localStrs = File.ReadAllLines(localTxtPath);
        List<string> writeLine = new List<string>();
        writeLine.AddRange(localStrs);
        for (int i = 0; i < newStrs.Length; i++)
        {
            bool isSameName = false;

            string[] newBuffer = newStrs[i].Split(new char[] { ':' });
            for (int j = 0; j < localStrs.Length; j++)
            {
                string[] localBuffer = localStrs[j].Split(new char[] { ':' });
                if (newBuffer.Length <= 2 || localBuffer.Length <= 2)
                {
                    continue;
                }
                if (newBuffer[0] == localBuffer[0])
                {
                    isSameName = true;
                    break;
                }                             
            }       
            if (!isSameName && newBuffer.Length > 2)
            {
                string saveFolder = ROOTPATH + (newBuffer[0].Contains("lua") ? hotFix : assetBundles);
                if (!IsInsideFolder(saveFolder, saveFolder + '/' + newBuffer[0]))
                {
                    continue;
                }
                // Added before the download, but NewPathDownloadAssetBundles saves the list only
                // when the download succeeds.
                writeLine.Add(newStrs[i]);
                if (newBuffer[0].Contains("lua"))
                {
                    string assetBundleFilePath = urlPath + hotFix + '/' + newBuffer[0];
                    string assetBundleFileSavePath = ROOTPATH + hotFix + '/' + newBuffer[0];
                    yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(NewPathDownloadAssetBundles(assetBundleFilePath, assetBundleFileSavePath, writeLine,newStrs));
                    if (IsDownFail)
                    {
                        if (failCallBack != null)
                        {
                            failCallBack();
                            failCallBack = null;
                        }
                        yield break;
                    }
                }
                else
                {
                    string assetBundleFilePath = urlPath + assetBundles + '/' + newBuffer[0];
                    string assetBundleFileSavePath = ROOTPATH + assetBundles + '/' + newBuffer[0];
                    yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(NewPathDownloadAssetBundles(assetBundleFilePath, assetBundleFileSavePath, writeLine, newStrs));
                    if (IsDownFail)
                    {
                        if (failCallBack != null)
                        {
                            failCallBack();
                            failCallBack = null;
                        }
                        yield break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 针对Get方式
    /// </summary>
    /// <param name="url"></param>
    /// <param name="path"></param>
    /// <param name="writeLine"></param>
    /// <param name="newStrs"></param>
    /// <returns></returns>
    static IEnumerator PathDownloadAssetBundles(string url, string path, List<string> writeLine, string[] newStrs)
    {
        // The list is saved only after a successful download, so a failed file keeps its old line
        // and differs from the remote list again on the next update.
        yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloadAssetBundles(url, path));
        if (!IsDownFail)
        {
            File.WriteAllLines(localTxtPath, writeLine);
            yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(UpdateAsset(newStrs));
        }
    }

    /// <summary>
    /// 针对Get方式新增的内容
    /// </summary>
    /// <param name="url"></param>
    /// <param name="path"></param>
    /// <param name="writeLine"></param>
    /// <param name="newStrs"></param>
    /// <returns></returns>
    static IEnumerator NewPathDownloadAssetBundles(string url, string path, List<string> writeLine, string[] newStrs)
    {
        yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloadAssetBundles(url, path));
        if (!IsDownFail)
        {
            File.WriteAllLines(localTxtPath, writeLine);
            // The rerun reads the saved list, so entries already added count as present and only
            // the remaining new ones are fetched.
            yield return SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(UpdateAssetNew(newStrs));
        }
    }

    /// <summary>
    /// Returns true only when path resolves inside folder. For example, ROOTPATH/AB/a passes and
    /// ROOTPATH/AB/../x fails, and the appended separator stops ROOTPATH/ABC from matching
    /// ROOTPATH/AB. Any path that GetFullPath rejects counts as outside.
    /// </summary>
    private static bool IsInsideFolder(string folder, string path)
    {
        try
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Streams the response straight to the file at path through DownloadHandlerFile and posts
    /// progress. It sets IsDownFail from the result, so a success clears an earlier failure.
    /// </summary>
    public static IEnumerator DownloadAssetBundles(string url, string path, DownType type = DownType.File)
    {
        using (UnityWebRequest downloader = UnityWebRequest.Get(url))
        {
            downloader.downloadHandler = new DownloadHandlerFile(path);
            yield return downloader.SendWebRequest();

            while(!downloader.isDone)
            {
                UIUtils.NotifProgress((downloader.downloadProgress)*100, "资源更新");
                yield return null;
            }
            // Any error, network or HTTP, marks the update as failed; the caller decides whether
            // and how to report it.
            if (downloader.error != null)
            {
                IsDownFail = true;
                Debug.LogError(downloader.error);
                yield break;
            }
            else
            {
                IsDownFail = false;
                UIUtils.NotifProgress(100, "资源更新");              
            }
          
        }
     

    }
}
