/*
 * Starts the game when its object wakes. Awake subscribes to two notifications and turns off Unity
 * logging. Start initializes resources, then loads proto data and FairyGUI packages in a coroutine
 * and ends by posting LOAD_SCENE_FINISH. A separate coroutine waits for the channel config before
 * logging in to statistics. When LOAD_SCENE_ASYNC_FINISH arrives the cover screen is shown, and
 * LOAD_HOTFIX attaches the hotfix component to this object.
 */
using UnityEngine;
using System.Collections;

public class Inlet : MonoBehaviour
{
    void Awake()
    {
        // Subscribing in Awake means both observers are in place before any Start runs.
        NotificationCenter.DefaultCenter().AddObserver(this, NotifLoadSceneAsyncFinish, "LOAD_SCENE_ASYNC_FINISH");
        NotificationCenter.DefaultCenter().AddObserver(this, LoadHotFix, "LOAD_HOTFIX");
        // From here on, Debug.Log calls anywhere in the game produce no output, including the id
        // log in InitLemon.
        Debug.unityLogger.logEnabled = false;
    }

    void Start()
    {
        SingleMonoBase<ResourceManagerCenter>.GetInstance().Init(ResourceLoaderType.TypeResources);
        StartCoroutine(LoadProtoData());
        UIUtils.SetConfig();

        // This runs on the shared coroutine runner rather than this component, and it only
        // finishes once a gameId has been set.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckConfig());
    }

    void InitLemon()
    {
        // The OAID is tried first and the device id is used when the OAID comes back null or
        // empty. An exception from either call leaves id with whatever it held before the
        // exception. With no id, the statistics login is skipped.
        string id = "";
        try
        {
            id = BXTalkingGameSdk.GetOAID();
            if (id == null || id.Equals(""))
            {
                id = BXTalkingGameSdk.GetDeviceId();
            }

        }
        catch(System.Exception)
        {

        }
        Debug.Log("id:" + id);
        if (id == null || id.Equals(""))
        {
            return;
        }
        lemonstatistics.LemonStatistics.Instance().Login(BXChannelManager.Config.gameId, BXChannelManager.Config.channel, id);
    }

    IEnumerator CheckConfig()
    {
        do
        {
            // Yielding 0 waits one frame, so the config is polled once per frame until gameId is
            // no longer empty.
            yield return 0;
        }
        while (BXChannelManager.Config.gameId.Equals(""));
        InitLemon();
    }

    void LoadHotFix(Notification notif)
    {
        gameObject.AddComponent<FishHotFix_Inlet>();
    }

    IEnumerator LoadProtoData()
    {
        // Proto data must finish loading before any of the UI setup below runs.
        yield return StartCoroutine(PropertyManager.Instance().LoadProtoData());

        // 加载默认的字体
        FairyGUI.UIConfig.defaultFont = "Font/MiNiJianChaoCuyuan";

		// Binders are registered before the packages are added, so objects later created from
		// those packages use the bound classes.
		FairyGUIBinders.bindAll();

		FairyGUI.UIPackage.AddPackage("UI/AllGlobal");
		//封面
		FairyGUI.UIPackage.AddPackage("UI/FengMian");

		FairyGUI.UIPackage.AddPackage("UI/JiaoXue");

        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(FUIManager.Instance().Update());
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(FUIPopupManager.Instance().Update());
		// This is posted only after the proto data, packages and UI update loops are all in place.
		NotificationCenter.DefaultCenter().PostNotification("LOAD_SCENE_FINISH");
        ADDataManager.SetUIDelgate();
        SingleBase<BanHaoAccountManager>.Instance().Init();
        SingleBase<ADAutoPlayManager>.Instance().Init();

        Statistics.LoadFirstResStart();
    }

    public void NotifLoadSceneAsyncFinish(Notification notif)
    {
		FUIManager.ShowIF(FUIInterfaceId.Cover);
	}
}
