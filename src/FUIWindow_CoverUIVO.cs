/*
 * Runs the cover screen that starts the game: it shows the cover Spine object inside the UI,
 * creates audio and effects, waits for the SDK config, then checks and downloads version files.
 * Control passes from ReStart to CheckSDKConfigFinish, CheckVersion, DownLoadNewVersion and
 * VersionNormal. From there the banhao channel goes through the login button, LoginSdk and
 * LoginReuslt before reaching Loding, and other channels go to Loding directly. Loding starts
 * server time sync and then resource loading, guarded by the static isLoader flag. Progress
 * arrives as update_loading notifications handled by UpdateLoading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using FairyGUI;
using ICSharpCode.SharpZipLib.Zip;
using MiniJSON;
using UnityEngine;

public class FUIWindow_CoverUIVO : FUIWindowBase
{
    private GoWrapper m_wrapper;
    private Transform title;
    private Transform wyjtbl_title;
    private Transform mnjis_title;
    /// <summary>
    /// Static, so it persists across cover instances; it is set by the first Loding call and is not
    /// reset in this class.
    /// </summary>
    public static bool isLoader = false;
    protected FengMian.UI_CoverUI _fui;
    public override void InitOnAwake()
    {
        _fui.m_login.onClick.Add(LoginSdk);
        if (m_wrapper == null)
        {
            m_wrapper = new GoWrapper();
        }
        // The scene must hold an object named Spine_cover, since its transform is read at once.
        // Each of its three title children is optional and starts hidden; CheckSDKConfigFinish
        // later shows one of them depending on the channel.
        GameObject objCover = GameObject.Find("Spine_cover");
        title = objCover.transform.Find("title");
        if (title != null)
        {
            title.gameObject.SetActive(false);
        }
        wyjtbl_title = objCover.transform.Find("wyjtbl_title");
        if (wyjtbl_title != null)
        {
            wyjtbl_title.gameObject.SetActive(false);
        }
        mnjis_title = objCover.transform.Find("mnjis");
        if (mnjis_title != null)
        {
            mnjis_title.gameObject.SetActive(false);
        }

        // Progress updates posted as update_loading drive the bar and label through UpdateLoading.
        NotificationCenter.DefaultCenter().AddObserver(this, UpdateLoading, "update_loading");
        NotificationCenter.DefaultCenter().PostNotification("DESTORY_THIS");

        Global.isFormalGame = true;
        ShowSpine(objCover);

        Statistics.In_Cover();
    }

    public override void ReStart()
    {
        _fui.m_progressbar.value = 0;
        SetLoginType(0);

        // Audio creation, effect creation and the SDK config wait run as parallel coroutines; only
        // the config wait leads on to version checking.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CreateAudio());
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CreateEffect());

        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckSDKConfigFinish());
    }

    private void ShowSpine(GameObject obj)
    {
        if (obj == null) return;
        var y = _fui.m_bg.height;
        var width = _fui.m_bg.width;
        var adapter = y / width;
        var py = (GRoot.inst.height - GRoot.inst.width * adapter) * (3 - adapter);
        var offy = Mathf.Clamp(py, width * (2 - adapter), py);
        // The object is placed at z 1000 and scaled by 100, then wrapped so it renders as the
        // native content of the m_bg graph.
        obj.transform.localPosition = new Vector3(0, 0, 1000);
        obj.transform.localScale = new Vector3(100, 100, 1);
        obj.transform.localEulerAngles = new Vector3(0, 0, 0);
        m_wrapper.wrapTarget = obj;
        _fui.m_bg.asGraph.SetNativeObject(m_wrapper);
    }

    private IEnumerator CreateAudio()
    {
        // Waits for the audio manager to finish creating before the home music is played.
        yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleMonoBase<AudioManager>.GetInstance().Create());
        AudioManager.PlayBGM(SoundId.home_bgm);
    }

    private IEnumerator CreateEffect()
    {
        yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleMonoBase<EffectManager>.GetInstance().Create());
    }

    private IEnumerator CheckSDKConfigFinish()
    {
        // Polls every 0.1 s until TELDANEX_S_VER is non-empty, gives up after 15 waits (about 1.5
        // s), and continues to the channel check either way.
        int count = 0;
        while (true)
        {
            if (!BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_S_VER").Equals(""))
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
            count++;
            if (count >= 15)
            {
                break;
            }
        }
        // The banhao channel shows the mnjis title and hides wyjtbl; other channels show the
        // wyjtbl title and leave mnjis hidden.
        if (BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL").Equals("banhao"))
        {
            if (wyjtbl_title != null)
            {
                wyjtbl_title.gameObject.SetActive(false);
            }
            if (mnjis_title != null)
            {
                mnjis_title.gameObject.SetActive(true);
            }
        }
        else
        {
            if (wyjtbl_title != null)
            {
                wyjtbl_title.gameObject.SetActive(true);
            }
        }

        CheckVersion();
    }

    public void CheckVersion()
    {
        string str_version = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_S_VER");
        string channel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
        // Builds the download folder from version and channel; for example, version 3 and channel
        // abc give /Cartoon/3/abc_1/.
        DownloaderManager.cdnFieldName = "/Cartoon/" + str_version + "/" + channel + "_1" + "/";
        Debug.Log("DownloaderManager.cdnFieldName:" + DownloaderManager.cdnFieldName);

        // The bool overload shows the progress bar and label without touching the login button.
        SetLoginType(false);
        _fui.m_text.text = "版本检测";
        _fui.m_progressbar.value = 0;
        DownLoadNewVersion();
    }

    private void DownLoadNewVersion()
    {
        BXSDKLogUtil.DebugLog("开始检测下载文件");
        // Success and failure both continue to VersionNormal; only
        // DownloaderManager.IsDownLoadSuccess records which one happened.
        SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.UpdateByTxt(() =>
        {
            DownloaderManager.IsDownLoadSuccess = true;
            BXSDKLogUtil.DebugLog("下载文件完成");
            VersionNormal();
        }, () =>
        {
            DownloaderManager.IsDownLoadSuccess = false;
            BXSDKLogUtil.DebugLog("下载失败!");
            VersionNormal();
        }, false));

    }

    private void LoginReuslt(int type, string desc, BXUserInfo userInf)
    {
        Debug.Log("Quatator 收到 登录消息 :" + type);
        // Type 1 is a successful login: the uid is then authorised, and loading starts from the
        // auth callback. Any other result shows the login button again so the player can retry.
        if (type == 1)
        {
            string startTeldanex_uid = userInf.uid.Substring(0, userInf.uid.Length / 4);
            BXSDKAuthManager.Instance.Auth(userInf.uid, (int authType) =>
            {
                string isNewPlayer = userInf.param["userType"];
                // The account's presets are applied once the player's data is loaded.
                SingleBase<BanHaoAccountManager>.Instance().SetUid(userInf.uid);
                Loding();
            });
        }
        else
        {
            SetLoginType(1);
        }
    }

    private void LoginSdk()
    {
        SetLoginType(0);
        BXSDK.Login(LoginReuslt, "1.0.0");
    }

    private void VersionNormal()
    {
        FishHotFix_Inlet fish = SingleMonoBase<FishHotFix_Inlet>.GetInstance();
        // The banhao channel needs an SDK login first, so the login button is shown; every other
        // channel starts loading straight away.
        if (BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL").Equals("banhao"))
        {
            SetLoginType(1);
        }
        else
        {
            Loding();
        }
    }

    private void SetLoginType(int type)
    {
        // 0 selects loading mode, with the bar and label shown and the login button hidden; any
        // other value selects login mode, which is the reverse.
        if (type == 0)
        {
            _fui.m_login.visible = false;
            _fui.m_progressbar.visible = true;
            _fui.m_text.visible = true;
        }
        else
        {
            _fui.m_login.visible = true;
            _fui.m_progressbar.visible = false;
            _fui.m_text.visible = false;
        }
    }

    private void UpdateLoading(Notification notif)
    {
        ArrayList recivedInfo = (ArrayList)notif.Object;
        // Element 0 must be a boxed float, since unboxing any other type throws
        // InvalidCastException. Values of 0 and 100 are set at once, and other values tween over
        // 0.4 s. A second element, if present, replaces the label text.
        float vNumber = (float)recivedInfo[0];
        if (vNumber == 0f || vNumber == 100)
        {
            _fui.m_progressbar.value = vNumber;
        }
        else
        {
            _fui.m_progressbar.TweenValue(vNumber, 0.4f);
        }
        if (recivedInfo.Count > 1)
        {
            string text = (string)recivedInfo[1];
            _fui.m_text.text = text;
        }
    }

    private void SetLoginType(bool login)
    {
        _fui.m_progressbar.visible = !login;
        _fui.m_text.visible = !login;
    }

    private void Loding()
    {
        // Later calls return here, so only the first login or version result starts loading.
        if (isLoader)
        {
            return;
        }
        isLoader = true;

        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(
            SycnServiceTime());
    }

    private IEnumerator SycnServiceTime()
    {
        UIUtils.NotifProgress(0, "同步服务器");
        // Checks once per frame until server time is synced, then reports 5 percent and starts
        // resource loading.
        while (!TeldanexManager.Instance.IsSycnServiceTime())
        {
            yield return 0;
        }
        UIUtils.NotifProgress(5f, "载入游戏");
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(UIUtils.LoadingRes());
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/FengMian");
        var window =
            FengMian.UI_CoverUI.CreateInstance();
        GRoot.inst.AddChild(window);
        var tempPanel = new FUIWindow_CoverUIVO();
        tempPanel.SetWindow(window);
        return tempPanel;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (FengMian.UI_CoverUI)window;
    }
}
