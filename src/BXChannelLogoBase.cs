/*
 * Shows a sequence of splash logos read from a config file, then loads the first game scene. Awake
 * starts LoadInfo, which waits for the SDK game config, reads and decodes bxlogo.inf from
 * streaming assets into _info, builds the blinking prompt sprite and calls NextLogoIndex for the
 * first logo. Each logo moves on in one of three ways: after its showTime, after two frames for a
 * video entry, or on a key press when anyKeyNext is set. Each of these paths ends in another
 * NextLogoIndex call. After the last logo, or when the skip flag is set or the config cannot be
 * read, InGame loads build index 1 in the background and holds its activation until the
 * LOAD_SCENE_FINISH notification arrives.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 数据结构
/// </summary>
public class BXChannelLogoData
{
    /// <summary>
    /// Resource name under Bxlogo/ in Resources; not read for video entries.
    /// </summary>
    public string logoPath;
    /// <summary>
    /// When true the logo waits for a key press instead of its showTime, and the prompt blinks.
    /// </summary>
    public bool anyKeyNext;
    public float showTime;
    /// <summary>
    /// Reference height: the sprite is scaled by 720 / pixel, so 1440 gives half size.
    /// </summary>
    public int pixel;
    /// <summary>
    /// Video entries create no sprite and advance after two frames.
    /// </summary>
    public bool video;
}

public class BXChannelLogoInfo
{
    public List<BXChannelLogoData> data;
    public string anyKeyPath;
}

public class BXLogoObject
{
    public GameObject logo;
    public BXChannelLogoData data;

    public void DestoryThis()
    {
        if (logo == null)
        {
            return;
        }
        UnityEngine.Object.Destroy(logo);
    }
}

/// <summary>
/// 渠道Logo资源继承类
/// </summary>
public class BXChannelLogoBase : MonoBehaviour
{
    #region 路径
    private static readonly string LOGO_PATH_ROOT = "Bxlogo/";
    #endregion

    #region 常量
    private static readonly float CUR_CAMERA_PIXEL = 720;
    private static readonly float SCENE_RATIO = 16 / 9.0f;
    #endregion

    /// <summary>
    /// Parsed logo config; stays null when loading or decoding fails.
    /// </summary>
    protected BXChannelLogoInfo _info;
    /// <summary>
    /// Index of the next entry to create, one past the logo on screen.
    /// </summary>
    protected int _index;
    protected GameObject _anyKey;
    /// <summary>
    /// Logo on screen; null before the first and after the last.
    /// </summary>
    protected BXLogoObject _curLogo;

    public const string LOAD_SCENE_FINISH = "LOAD_SCENE_FINISH";
    public const string LOAD_SCENE_ASYNC_FINISH = "LOAD_SCENE_ASYNC_FINISH";
    public const string LOAD_HOTFIX = "LOAD_HOTFIX";
    public const string DESTORY_THIS = "DESTORY_THIS";

    private AsyncOperation asyncOperation;

    // Use this for initialization
    void Awake()
    {
        _index = 0;
        StartCoroutine(LoadInfo());
        NotificationCenter.DefaultCenter().AddObserver(this, LoadGameSceneFinish, LOAD_SCENE_FINISH);
        NotificationCenter.DefaultCenter().AddObserver(this, DestoryThis, DESTORY_THIS);
    }

    public void DestoryThis(Notification notif)
    {
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        UnityEngine.Object.Destroy(gameObject);
    }

    public void LoadGameSceneFinish(Notification notif)
    {
        // asyncOperation is assigned only in InGame, so this notification is expected after
        // loading has started.
        asyncOperation.allowSceneActivation = true;
    }

    private IEnumerator DelayLoadSceneAsync()
    {
        while (true)
        {
            // While allowSceneActivation is false, Unity holds progress at 0.9, so this test
            // passes only after LoadGameSceneFinish has allowed activation.
            if (asyncOperation.progress >= 1)
            {
                NotificationCenter.DefaultCenter().PostNotification(LOAD_SCENE_ASYNC_FINISH);
                UnityEngine.Object.Destroy(this.gameObject);
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(StartAnyKeyBlink());
        BXStatisticsManage.Instance.Event("in_logo");
    }

    // Update is called once per frame
    void Update()
    {
        UpdateKey();
    }

    private void UpdateKey()
    {
        // Timed logos ignore keys, so a key-driven logo can only advance here.
        if (_curLogo != null && _curLogo.data.anyKeyNext && IsHandEnter())
        {
            NextLogoIndex();
        }
    }

    /// <summary>
    /// 判断当前平台键入了任意键
    /// </summary>
    /// <returns></returns>
    public bool IsHandEnter()
    {
        // Return counts on release, the joystick buttons on press.
        return Input.GetKeyUp(KeyCode.Return)
            || BXJoystick.GetButtonDown(256, 0)
            || BXJoystick.GetButtonDown(256, 1)
            || BXJoystick.GetButtonDown(1, 0)
            || BXJoystick.GetButtonDown(1, 1);
    }

    private void InGame()
    {
        asyncOperation = SceneManager.LoadSceneAsync(1);
        // Stops the new scene from activating when loading completes; LoadGameSceneFinish releases
        // it.
        asyncOperation.allowSceneActivation = false;
        gameObject.AddComponent<Inlet>();
        gameObject.AddComponent<DontDestroyOnLoad>();
        StartCoroutine(DelayLoadSceneAsync());
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 延时轮询
    /// </summary>
    /// <returns></returns>
    private IEnumerator DelayUpdateLogo()
    {

        // Key-driven logos get no timer; UpdateKey advances them.
        if (_curLogo == null || _curLogo.data.anyKeyNext)
        {
            yield break;
        }

        yield return new WaitForSeconds(_curLogo.data.showTime);

        NextLogoIndex();
    }

    private IEnumerator DelayUpdateVideo()
    {
        if (_curLogo == null)
        {
            yield break;
        }

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        NextLogoIndex();
    }

    /// <summary>
    /// Runs for the life of the object: while a key-driven logo is shown, the prompt is on for 0.2
    /// s and off for 0.2 s, a 0.4 s blink.
    /// </summary>
    private IEnumerator StartAnyKeyBlink()
    {
        while (true)
        {
            if (_curLogo != null && _anyKey != null)
            {
                if (_curLogo.data.anyKeyNext)
                {
                    _anyKey.SetActive(true);
                    yield return new WaitForSeconds(0.2f);
                    _anyKey.SetActive(false);
                }
                else
                {
                    _anyKey.SetActive(false);
                }
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    private void NextLogoIndex()
    {
        if (_info.data.Count == 0)
        {
            InGame();
            return;
        }

        // _index is raised after each logo is created, so with three entries the calls show
        // indices 0, 1 and 2 and the fourth call lands here.
        if (_index >= _info.data.Count)
        {
            // The last logo takes no more key presses.
            _curLogo = null;
            InGame();
            return;
        }

        if (_curLogo != null)
        {
            // The previous sprite is destroyed before the next is built, so one logo is on screen
            // at a time.
            _curLogo.DestoryThis();
            _curLogo = null;
        }

        _curLogo = CreateLogo(_index);
        _index++;

        if (_curLogo.data.video)
        {
            StartCoroutine(DelayUpdateVideo());
        }
        else
        {
            StartCoroutine(DelayUpdateLogo());
        }
    }

    private IEnumerator LoadInfo()
    {
        // The skip flag is read only after the SDK config coroutine has finished.
        yield return StartCoroutine(BXSDKManager.LoadGameConfig());

        if (BXSDKManager.isSkipJKGZ)
        {
            InGame();
            yield break;
        }

        yield return StartCoroutine(LoadConfig());
        // With no logo config to show, the game is entered at once.
        if (_info == null)
        {
            InGame();
            yield break;
        }
        // CreateRes must run before the first logo so StartAnyKeyBlink has a prompt to toggle.
        CreateRes();
        NextLogoIndex();
    }

    private void CreateRes()
    {
        //任意键
        _anyKey = CreateSprite(_info.anyKeyPath, 720);
        _anyKey.SetActive(false);
        SpriteRenderer curSprite = _anyKey.GetComponent<SpriteRenderer>();
        curSprite.sortingOrder = 1;
        // Places the prompt bottom-right: x is 640 minus half its scaled width minus 64, y is -360
        // plus half its scaled height plus 36. A 200 by 60 sprite at scale 1 sits at (476, -294).
        float width = 640 - curSprite.sprite.rect.width / 2 * _anyKey.transform.localScale.x - 64;
        float height = -360 + curSprite.sprite.rect.height / 2 * _anyKey.transform.localScale.y + 36;
        _anyKey.transform.position = new Vector3(width, height, 0);
    }

    private BXLogoObject CreateLogo(int index)
    {
        BXChannelLogoData data = _info.data[index];

        BXLogoObject logoObj = new BXLogoObject();
        logoObj.data = data;

        // Video entries leave logo null, which BXLogoObject.DestoryThis tolerates.
        if (!data.video)
        {
            GameObject logo = CreateSprite(data.logoPath, data.pixel);
            logoObj.logo = logo;
        }

        return logoObj;
    }

    /// <summary>
    /// 加载logo配置文件
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadConfig()
    {
        //本地Data路径
        string configPath = Application.streamingAssetsPath + "/bxsdk";
        string fileUrl = string.Format(BXSDKConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.inf", configPath, "bxlogo");

        WWW effectwww = new WWW(fileUrl);
        yield return effectwww;
        // A decode or parse error is logged and _info stays null, which makes LoadInfo enter the
        // game directly.
        try
        {
            var json = BXSDKTools.DecodeClientECB(effectwww.text);
            var info = JsonMapper.ToObject<BXChannelLogoInfo>(json);
            _info = info;
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.ToString());
        }

        effectwww.Dispose();

        yield break;
    }

    /// <summary>
    /// 创建Sprite类
    /// </summary>
    /// <param name="resName"></param>
    /// <param name="pixel"></param>
    /// <returns></returns>
    public static GameObject CreateSprite(string resName, int pixel)
    {
        Texture2D texture = LoadRes<Texture2D>(LOGO_PATH_ROOT, resName);

        GameObject curObjDetail = new GameObject(resName);

        SpriteRenderer curSprite = curObjDetail.AddComponent<SpriteRenderer>();
        // Centre pivot and 1 pixel per unit, so world size equals texture size before scaling.
        curSprite.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one * 0.5f, 1f);

        curObjDetail.transform.position = Vector3.zero;
        curObjDetail.transform.localScale = Vector3.one * (CUR_CAMERA_PIXEL / pixel);

        return curObjDetail;
    }

    public static T LoadRes<T>(string rootPath, string packagePath) where T : UnityEngine.Object
    {
        // Resources.Load returns null when nothing is at the path, and the cast gives null for
        // another type.
        return Resources.Load(rootPath + packagePath) as T;
    }
}
