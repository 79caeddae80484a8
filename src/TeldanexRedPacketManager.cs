/*
 * Runs a scene-wide manager for a server-backed red packet feature: it logs the player in, caches
 * the user record and several lists, and wraps each server endpoint in a method that updates that
 * cache and then answers a callback. Startup goes Start → AutoLoginAndGet → LoginService.
 * LoginService fetches the protocol config first, because every later request takes its base URL
 * from that reply. Account binding is a round trip: WechatAuth asks the SDK, notification "1001"
 * brings the answer to NotifyResult, and BindingWeChat finishes it on the server. _state and a
 * 15-second timeout in Update guard that round trip. Changes to the user are broadcast through
 * NotificationCenter under the public notification names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BXSDKUtil;
using LitJson;
using melbetro;
using RedPacketUtils;
using UnityEngine;

public class TeldanexRedPacketManager : MonoBehaviour
{
    /// <summary>
    /// The protocol request goes to this fixed address with an empty path; every other request uses
    /// the address that the protocol reply returns.
    /// </summary>
    private static string GET_PROTOCOL_URL = "https://red.example/config/get";
    private const string PF_KEY = "YOUR_SERVICE_KEY";
    /// <summary>
    /// PlayerPrefs keys. The account is saved after each successful login or binding and sent back
    /// on the next login. The openid is saved only by a binding, and when it is present
    /// AutoLoginAndGet runs WechatAuth again.
    /// </summary>
    private const string USER_ACCOUNT_KEY = "redPack_accountkey";
    private const string USER_OPENID_KEY = "redPack_openId";

    /// <summary>
    /// Posted through NotificationCenter: NOTIF_REFRESH_USER after a login, a binding or a claimed
    /// packet; RESET_NEW_PEOPLE_REDPACKET after the new-player check; RESET_BANK_ATM_DATA after
    /// bank data is fetched.
    /// </summary>
    public const string NOTIF_REFRESH_USER = "redpack_NOTIF_REFRESH_USER";
    public const string RESET_NEW_PEOPLE_REDPACKET = "redpack_RESET_NEW_PEOPLE_REDPACKET";
    public const string RESET_BANK_ATM_DATA = "redpack_RESET_BANK_ATM_DATA";

    /// <summary>
    /// These numeric values are sent to the server as the "type" parameter, so renumbering them
    /// changes the requests.
    /// </summary>
    public enum RedPacketType
    {
        noraml = 1,
        noraml2 = 2,
        level = 3,
        newPeople = 4
    }

    private static TeldanexRedPacketManager _instance;

    public static TeldanexRedPacketManager Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        // Each Awake overwrites the static instance, so if a scene holds more than one manager,
        // Instance returns the last one awakened.
        _instance = this;
        VivoLoopAdUtils.Instance.Init();
    }

    public static DateTime MillisecondsToDateTime(long milliseconds)
    {
        // Adds the milliseconds and a fixed 8-hour offset to the Unix epoch. For example, 0 gives
        // 1970-01-01 08:00 and 86,400,000 gives 1970-01-02 08:00. No local time zone is applied,
        // and the result's Kind is Unspecified.
        DateTime dateTimeStart = new DateTime(1970, 1, 1); //时间戳开始时间  
        TimeSpan toNow = TimeSpan.FromMilliseconds(milliseconds) + TimeSpan.FromHours(8); //毫秒  
        dateTimeStart = dateTimeStart + toNow;
        return dateTimeStart;
    }

    /// <summary>
    /// _user stays null until a login or binding succeeds, and several request methods read
    /// User.account without checking it. _protocolData is set only by LoginService.
    /// </summary>
    private TeldanexUserData _user;
    private GetProtocolRespose _protocolData;

    public TeldanexUserData User
    {
        get { return _user; }
    }

    /// <summary>
    /// _pauseTime holds DateTime ticks (100 ns units) from the moment the app was paused during a
    /// login; _isStartWaitSdkReturn arms the timeout check in Update.
    /// </summary>
    private long _pauseTime;
    private bool _isStartWaitSdkReturn;

    private class GetProtocolRespose : TeldanexMsgBeanRp<GetProtocolRespose>
    {
        public bool isupdate;
        public GetProtocolResposeData config;
    }

    private class GetProtocolResposeData
    {
        public int id;
        public string channel;
        public string vercode;
        public string downurl;
        public int stage;
        public int videonum;
        public string httpreq;
        public string httpreqtest;
        public long createtime;
    }

    /// <summary>
    /// Client-side copy of the login reply. amount is parsed into a number and clockin from its
    /// JSON string, while channel and model come from local config and the device rather than from
    /// the reply.
    /// </summary>
    public class TeldanexUserData
    {
        public string account;
        public long amount;
        public int totalstagenum;
        public long uid;
        public UserDK clockin;
        public bool isCanGetNewPeople;
        public string model = "";
        public string imei;
        public string channel;
        public string headimgurl;
        public string openid;
        public string unionid;
        public string username;
        public string platform;

        public TeldanexUserData(LoginUserDataRespose resp)
        {
            account = resp.account;
            // long.Parse throws if amount is null or not an integer string, so a malformed reply
            // makes this constructor fail. BindingWeChat catches that exception; LoginService does
            // not.
            amount = long.Parse(resp.amount);
            totalstagenum = resp.totalstagenum;
            uid = resp.uid;
            // A missing or empty dkjson yields a default UserDK, so clockin is non-null after
            // construction.
            if (resp.dkjson != null && !resp.dkjson.Equals(""))
            {
                clockin = JsonMapper.ToObject<UserDK>(resp.dkjson);
            }
            else
            {
                clockin = new UserDK();
            }

            imei = resp.imei;
            channel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
            headimgurl = resp.headimgurl;
            openid = resp.openid;
            unionid = resp.unionid;
            username = resp.username;
            platform = resp.platform;
            model = BXDeviceIdUtils.GetPhoneModel();
        }
    }

    public class LoginUserDataRespose : TeldanexMsgBeanRp<LoginUserDataRespose>
    {
        public string account;
        public string dkjson;
        public string amount;
        public int totalstagenum;
        public string imei;
        public long uid;
        public string headimgurl;
        public string openid;
        public string unionid;
        public string username;
        public string platform;
    }

    /// <summary>
    /// Check-in state parsed from dkjson. GetBankATMData replaces bank, and OpenRedPacket replaces
    /// the whole object when a packet is claimed.
    /// </summary>
    public class UserDK
    {
        public int dktodaynum;
        public string dkupdtime;
        public int dkdays;
        private int openrednum;
        private int dobnum;
        private long openredtime;
        public Dictionary<string, string> bank; //绑定银行卡信息
        public Dictionary<string, int> txjson; //提现信息
    }

    private void Start()
    {
        // The feature stays off unless the config value is exactly "true". In that case no login
        // runs and the "1001" observer is never registered, so NotifyResult never fires.
        if (!BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "REDPACKET").Equals("true")) return;

        AutoLoginAndGet();
        SetWechatAuthHandle();
    }

    /// <summary>
    /// _state is login from WechatAuth until a success or error callback; _temp.callback holds the
    /// single pending login callback.
    /// </summary>
    private BXSDKState _state = BXSDKState.normal;
    private BXSDKUserManager.BXSDKUserLoginTemp _temp = new BXSDKUserManager.BXSDKUserLoginTemp();

    public void AutoLoginAndGet()
    {
        // Works only while no user is loaded, so calling it again after a successful login does
        // nothing.
        if (_user == null)
        {
            LoginService((int type, string desc, TeldanexUserData data) =>
            {
                if (type == 1)
                {
                    // After login the clock-in tiers and the withdraw list are loaded. A saved
                    // openid means a binding happened earlier, so WechatAuth starts again with a
                    // callback that ignores the result.
                    AutoGetSignList();
                    AutoGetClockInList();
                    AutoWithdrawList();
                    if (!PlayerPrefs.GetString(USER_OPENID_KEY, "").Equals(""))
                    {
                        WechatAuth(delegate(int wtype, string wdesc, BXUserInfo userInf) { });
                    }
                }
            });
        }
    }

    private void AutoGetSignList()
    {
    }

    private void AutoGetClockInList()
    {
        GetCurClockInData((ClockInListRespose data) =>
        {
            if (data != null)
            {
                Debug.Log("今日打卡需要完成:" + data.rednum + "关!");
                Debug.Log("当前进度:" + _user.clockin.dkdays);
            }
        });
    }

    private void AutoWithdrawList()
    {
        if (WithdrawListData == null)
        {
            // WithdrawList has to fill _withdrawList before WithdrawRecordList runs, because the
            // record pass flags entries of that array as finished. Run in the other order, no
            // entry would be flagged.
            WithdrawList((int withType, string withDesc) =>
            {
                if (withType == 1)
                {
                    AutoWithdaweGetList(() =>
                    {
                        for (int i = 0; i < WithdrawListData.Length; i++)
                        {
                            Debug.Log("d:" + WithdrawListData[i].tagtitle);
                        }
                    });
                }
            });
        }
    }

    public void AutoWithdaweGetList(Action callback)
    {
        WithdrawRecordList(callback);
    }

    private void AutoGetNewPipoRed()
    {
        IsGetNewPeoplePack((int type, string desc, bool isGet) =>
        {
            if (type == 1)
            {
                // A true from the isget check sets isCanGetNewPeople to false; the notification
                // then lets listeners redraw.
                _user.isCanGetNewPeople = !isGet;
                NotificationCenter.DefaultCenter()
                    .PostNotification(TeldanexRedPacketManager.RESET_NEW_PEOPLE_REDPACKET);
            }
        });
    }

    public void OpenJxAgreement(string url)
    {
        BXSDKManager.NotifySdkUnified("bxPermission", "ShowWebUrl", url);
    }

    //----------------------绑定微信--------------------------

    private void SetWechatAuthHandle()
    {
        // NotifyResult receives the SDK's auth answer under the notification name "1001".
        BXSDKTools.AddObserver(this, NotifyResult, "1001");
    }

    private void NotifyResult(Notification notify)
    {
        // Answers that arrive outside a WechatAuth attempt are dropped, and so are late ones after
        // a timeout or an error has reset the state.
        if (_state != BXSDKState.login) return;

        BXNotifyDataBean data = (BXNotifyDataBean) notify.Object;
        Dictionary<string, string> param = data.param;
        string desc = BXSDKTools.GetDicString(param, "desc");
        if (data.type == 1)
        {
            String user = BXSDKTools.GetDicString(param, "user"); //微信信息
            PraseUserJson(user);
        }
        else
        {
            UserErrorCallBack(desc);
        }
    }

    private void PraseUserJson(string json)
    {
        try
        {
            // A JSON error here ends the login with an error before any server request is made.
            BXSDKUserManager.Instance.SdkUserInf = JsonMapper.ToObject<BXUserInfo>(json);
        }
        catch (Exception e)
        {
            BXSDKLogUtil.DebugForceLog("解析Notify UserJson错误:" + json + " e:" + e.ToString());
            UserErrorCallBack("渠道错误");
            return;
        }

        //绑定
        BindingWeChat(BXSDKUserManager.Instance.SdkUserInf.uid,
            (int type, string desc, TeldanexUserData user) =>
            {
                // A reply that comes after the login ended (timed out) has no caller left to answer.
                if (_state != BXSDKState.login) return;
                // Success is decided by the server's binding reply, not by the SDK answer; the SDK
                // uid was sent as the binding code.
                if (type == 1)
                {
                    // The SDK uid is replaced by the server's openid, and param is cleared before
                    // the two keys are added, so other SDK-supplied entries are gone when the
                    // caller receives the info.
                    BXSDKUserManager.Instance.SdkUserInf.uid = user.openid;
                    BXSDKUserManager.Instance.SdkUserInf.param.Clear();
                    BXSDKUserManager.Instance.SdkUserInf.param.Add("nickName", user.username);
                    BXSDKUserManager.Instance.SdkUserInf.param.Add("headphoto", user.headimgurl);
                    UserSuccessCallback("绑定登录!", BXSDKUserManager.Instance.SdkUserInf);
                }
                else
                {
                    UserErrorCallBack("无法绑定!");
                }

                _isStartWaitSdkReturn = false;
            });
    }

    /// <summary>
    /// Fires the pending callback first and only then resets the state, the wait for the chat app
    /// and drops the callback. After this, WechatAuth will accept a new login.
    /// </summary>
    private void UserErrorCallBack(string desc)
    {
        _temp.callback(0, desc, null);
        _state = BXSDKState.normal;
        _isStartWaitSdkReturn = false;
        _temp.callback = null;
    }

    private void UserSuccessCallback(string desc, BXUserInfo info)
    {
        // Unlike the error path, this leaves the wait flag set; the binding callback in
        // PraseUserJson clears it right after this returns.
        _temp.callback(1, desc, info);
        _state = BXSDKState.normal;
        _temp.callback = null;
    }

    /// <summary>
    /// Code 66 means a login is already running: it answers the new caller. The state and the
    /// pending callback are left untouched, so the first caller still gets the final result.
    /// </summary>
    private void UserProcessedCallback(OnBXSDKLoginDelegate callback, string desc)
    {
        callback(66, desc, null);
    }

    private void OnApplicationPause(bool focus)
    {
        if (_state != BXSDKState.login) return;

        if (focus)
        {
            // Unity passes true when the app is paused, for example while the SDK's auth screen is
            // in front. The timestamp starts the 15-second wait at that moment, so time spent away
            // from the app counts toward it.
            _pauseTime = DateTime.Now.Ticks;
            _isStartWaitSdkReturn = true;
        }
    }

    private void Update()
    {
        if (_state != BXSDKState.login) return;

        //15s内发现没有返回登录信息
        if (_isStartWaitSdkReturn)
        {
            if (_temp.callback != null)
            {
                // Tick difference divided by TicksPerMillisecond gives elapsed ms. For example, 16
                // s away is 160,000,000 ticks, or 16,000 ms, which is above 15,000, so the login
                // ends with a timeout error and NotifyResult then ignores the late SDK answer.
                if ((DateTime.Now.Ticks - _pauseTime) / TimeSpan.TicksPerMillisecond > 15 * 1000) //max time
                {
                    _isStartWaitSdkReturn = false;
                    UserErrorCallBack("等待超时!");
                }
            }
        }
    }

    /// <summary>
    /// Only one login can be pending at a time. The caller's callback is stored and answered later
    /// by NotifyResult or by the timeout in Update; a caller meanwhile gets the processed reply above.
    /// </summary>
    public void WechatAuth(OnBXSDKLoginDelegate callback)
    {
        if (_state != BXSDKState.normal)
        {
            UserProcessedCallback(callback, "登录中，请等待!");
            return;
        }

        _state = BXSDKState.login;
        _temp.callback = callback;
        // The answer comes back asynchronously through notification "1001"; nothing is sent to the
        // server before then.
        BXSDKManager.NotifySdkUnified("bxWechat", "Auth", "");
    }


    private void BindingWeChat(string code, Action<int, string, TeldanexUserData> callback)
    {
        // A user must already be loaded by LoginService; the current account, channel, platform
        // and imei are sent together with the code.
        string account = User.account;
        Hashtable temp = new Hashtable();
        string pfuappid = BXChannelManager.Config.gameId;
        string channel = User.channel;
        temp.Add("pfuappid", pfuappid);
        temp.Add("channel", channel);
        temp.Add("platform", User.platform);
        temp.Add("account", account);
        temp.Add("imei", User.imei);
        temp.Add("code", code);
        MelbeTroService.GetJsonDataService(GetRedServiceUrl(), "wx/login", PF_KEY, temp,
            (int type, string desc, JsonData js) =>
            {
                if (type == 1)
                {
                    JsonData data = js["result"];
                    int code1 = (int) js["code"];
                    // 101 is the success code these JSON replies use. Any other code fails the
                    // binding: the service desc is passed on when result has text, otherwise a
                    // generic message is used.
                    if (code1 == 101)
                    {
                        try
                        {
                            LoginUserDataRespose resp = JsonMapper.ToObject<LoginUserDataRespose>(data.ToJson());
                            TeldanexUserData user = new TeldanexUserData(resp);
                            _user = user;
                            // The bound user replaces the current one. Storing both account and
                            // openid means the next launch logs in with them and runs the binding
                            // again.
                            AutoGetNewPipoRed();
                            PlayerPrefs.SetString(USER_ACCOUNT_KEY, _user.account);
                            PlayerPrefs.SetString(USER_OPENID_KEY, _user.openid);

                            // The caller is answered before NOTIF_REFRESH_USER is posted; by that
                            // point _user has already been replaced.
                            callback(type, desc, user);
                            NotificationCenter.DefaultCenter().PostNotification(NOTIF_REFRESH_USER);
                        }
                        catch (Exception e)
                        {
                            // A reply that cannot build TeldanexUserData, such as one with a
                            // non-numeric amount, is reported as a structure error instead of
                            // throwing out of the service callback.
                            Debug.Log("BindingWeChat PraseJson Error:" + e.ToString());
                            callback(0, "数据结构错误", null);
                        }
                    }
                    else
                    {
                        string dataDec = data.ToString();
                        if (dataDec != null && !dataDec.Equals(""))
                        {
                            callback(0, desc, null);
                        }
                        else
                        {
                            callback(0, "未知错误!", null);
                        }
                    }
                }
                else
                {
                    callback(type, desc, null);
                }
            });
    }

    //----------提现-----------

    public void WithdrawMoney(long id, Action<int, string> callback)
    {
        string account = User.account;
        Hashtable temp = new Hashtable();
        temp.Add("account", account);
        temp.Add("id", id);
        MelbeTroService.GetJsonDataService(GetRedServiceUrl(), "rmbxxl/redtx", TeldanexRedPacketManager.PF_KEY, temp,
            (int type, string desc, JsonData js) =>
            {
                if (type == 1)
                {
                    JsonData data = js["result"];
                    int code = (int) js["code"];
                    if (code == 101)
                    {
                        // amount is optional in the reply. It is parsed with int.Parse, so a value
                        // outside the int range throws, and the result is then stored in the long
                        // field.
                        if (((IDictionary) data).Contains("amount"))
                        {
                            long amount = int.Parse(data["amount"].ToString());
                            User.amount = amount;
                        }

                        callback(type, "提现成功");
                    }
                    else if (code == 306)
                    {
                        // Code 306 starts a binding instead of withdrawing. Even a successful
                        // binding is reported with type 0, so the caller has to request the
                        // withdrawal again.
                        WechatAuth((int type2, string desc2, BXUserInfo userInf) =>
                        {
                            if (type2 == 1)
                            {
                                callback(0, "绑定成功");
                            }
                            else
                            {
                                callback(0, desc2);
                            }
                        });
                    }
                    else
                    {
                        // Here, unlike in BindingWeChat, the text of result itself becomes the
                        // error message.
                        string dataDec = data.ToString();
                        if (dataDec != null && !dataDec.Equals(""))
                        {
                            callback(0, dataDec);
                        }
                        else
                        {
                            callback(0, "未知错误!");
                        }
                    }
                }
                else
                {
                    callback(type, desc);
                }
            });
    }


    public class WithdrawRecordDataRespose
    {
        public int txid;
        public string tagname;
        public string amount;
        public string unionid;
        public string order_status;
        public string order_no;
        public string memo;
        public long createtime;
    }

    /// <summary>
    /// Rebuilt in full on each successful WithdrawRecordList, keeping the order the server sent.
    /// </summary>
    private List<WithdrawRecordDataRespose> _wthdrawRecord = new List<WithdrawRecordDataRespose>();

    public List<WithdrawRecordDataRespose> WthdrawRecord
    {
        get { return _wthdrawRecord; }
    }

    public void WithdrawRecordList(Action callBack)
    {
        // With no user loaded this returns without calling callBack, so a caller waiting on it
        // gets no answer.
        if (User == null) return;
        string account = User.account;
        // A null unionid is sent as an empty string.
        string unionid = User.unionid == null?"": User.unionid;
        string pfuappid = BXChannelManager.Config.gameId;
        Hashtable temp = new Hashtable();
        temp.Add("pfuappid", pfuappid);
        temp.Add("account", account);
        temp.Add("unionid", unionid);
        MelbeTroService.GetServicePath<WithdrawRecordDataRespose[]>(GetRedServiceUrl(), "redpacket/payphonelist",
            PF_KEY, temp, (int type, string desc, WithdrawRecordDataRespose[] d) =>
            {
                if (type == 1)
                {
                    _wthdrawRecord.Clear();
                    for (int i = 0; i < d.Length; i++)
                    {
                        _wthdrawRecord.Add(d[i]);
                        // A SUCCESS record flags every withdraw option with the same tagname as
                        // finished. This method only sets flags and never clears them, so an
                        // option stays finished until _withdrawList is replaced.
                        if (d[i].order_status.Equals("SUCCESS") && _withdrawList != null)
                        {                                
                            for (int j = 0; j < _withdrawList.Length; j++)
                            {
                                if (d[i].tagname.Equals(_withdrawList[j].tagname)){
                                    _withdrawList[j].isFinish = true;
                                }
                            }
                        }
                    }

                    // Called only when the request succeeded; failures produce no callback.
                    callBack();
                }
            });
    }

    //-----------天天打卡--------------

    public void SyncVideoState(int type)
    {
        if (User == null) return;
        string pfuappid = BXChannelManager.Config.gameId;
        string account = User.account;
        string channel = User.channel;
        Hashtable temp = new Hashtable();
        temp.Add("account", account);
        temp.Add("event", "video");
        temp.Add("channel", channel);
        temp.Add("etype", type);
        temp.Add("pfuappid", pfuappid);
        temp.Add("model", User.model);
        // The reply is ignored; this only reports a video event of the given type.
        MelbeTroService.GetBoolService(GetRedServiceUrl(), "rmbxxl/eventvideo",
            TeldanexRedPacketManager.PF_KEY, temp, (int result, string desc, bool rp) => { });
    }

    public class StageAddRespose : TeldanexMsgBeanRp<StageAddRespose>
    {
        public int stagered;
        public int totalstagenum;
        public int stagemax;
    }

    public void SyncAddStage(int stage, Action<int, string> callback)
    {
        if (User == null)
        {
            callback(0, "网络错误");
            return;
        }

        string account = User.account;
        Hashtable temp = new Hashtable();
        temp.Add("account", account);
        temp.Add("stage", stage);
        MelbeTroService.GetServicePath<StageAddRespose>(GetRedServiceUrl(), "rmbxxl/stageadd",
            PF_KEY, temp, (int type, string desc, StageAddRespose rp) =>
            {
                if (type == 1)
                {
                    _user.totalstagenum = rp.totalstagenum;
                }

                // Runs on failure too, with the service's type and desc; only totalstagenum from
                // the reply is kept locally.
                callback(type, desc);
            });
    }

    public void IsGetNewPeoplePack(Action<int, string, bool> callback)
    {
        // Uses the same isget endpoint with type 4.
        CanGetRedPack(RedPacketType.newPeople, callback);
    }

    //是否可以获得红包
    public void CanGetRedPack(RedPacketType type, Action<int, string, bool> callback)
    {
        // A user must be loaded. The callback goes to the service unchanged, so its bool is the
        // server's raw answer.
        string account = User.account;
        Hashtable temp = new Hashtable();
        temp.Add("account", account);
        temp.Add("type", (int) type);
        MelbeTroService.GetBoolService(GetRedServiceUrl(), "rmbxxl/isget", TeldanexRedPacketManager.PF_KEY, temp,
            callback);
    }

    public class ClockInListRespose
    {
        public int id;
        public int rednum;
        public int dkdaysmin;
        public int dkdaysmax;
    }

    /// <summary>
    /// Check-in tiers, sorted by dkdaysmax ascending once fetched; the list is empty until the
    /// first successful GetClockInRedPacket.
    /// </summary>
    private List<ClockInListRespose> clockInList = new List<ClockInListRespose>();

    public void GetClockInData(int day, Action<ClockInListRespose> callback)
    {
        // When the cache is empty the tiers are fetched first. After that fetch, the lookup goes
        // through GetCurClockInData, which uses the user's dkdays instead of the day argument and
        // does not answer at all when no user is loaded.
        if (clockInList.Count == 0)
        {
            GetClockInRedPacket((int type, string desc) =>
            {
                if (type == 1)
                {
                    if (clockInList.Count == 0)
                    {
                        callback(null);
                        return;
                    }

                    GetCurClockInData(callback);
                }
                else
                {
                    callback(null);
                }
            });
        }
        else
        {
            // Returns the first tier whose range holds day, otherwise the last, highest tier. For
            // example, with tiers 1–3 and 4–7, day 5 gives 4–7, and days 10 and 0 both fall
            // through to 4–7.
            for (int i = 0; i < clockInList.Count; i++)
            {
                ClockInListRespose date = clockInList[i];
                if (day >= date.dkdaysmin && day <= date.dkdaysmax)
                {
                    callback(date);
                    return;
                }
                else if (i == clockInList.Count - 1)
                {
                    callback(date);
                }
            }
        }
    }

    public void GetCurClockInData(Action<ClockInListRespose> callback)
    {
        // With no user or no check-in data, the callback is never invoked.
        if (_user == null || _user.clockin == null)
        {
            return;
        }

        GetClockInData(_user.clockin.dkdays, callback);
    }

    public void GetClockInRedPacket(Action<int, string> callback)
    {
        string pfuappid = BXChannelManager.Config.gameId;
        Hashtable temp = new Hashtable();
        temp.Add("pfuappid", pfuappid);
        MelbeTroService.GetServicePath<ClockInListRespose[]>(GetRedServiceUrl(), "rmbxxl/getdk",
            PF_KEY, temp, (int type, string desc, ClockInListRespose[] d) =>
            {
                // A failed or null reply leaves the cached tiers untouched; the callback runs
                // either way.
                if (type == 1 && d != null)
                {
                    clockInList.Clear();

                    clockInList.AddRange(d);
                    // Sorting by dkdaysmax is what makes the last entry the fallback, in
                    // GetClockInData, for days beyond every range.
                    clockInList.Sort((ClockInListRespose a, ClockInListRespose b) =>
                    {
                        return a.dkdaysmax.CompareTo(b.dkdaysmax);
                    });
                }

                callback(type, desc);
            });
    }

    public class RedOpenRespose
    {
        public string redamount;
        public string amount;
        public int after;
        public int redpacketid;
        public LoginUserDataRespose userinfo;
    }

    //用户领取红包
    public void OpenRedPacket(RedPacketType redtype, int isget, int stage, Action<int, string, RedOpenRespose> callback)
    {
        if (User == null)
        {
            callback(0, "无网络，请重新登录", null);
            return;
        }

        // isget is sent as given. The local user is updated only when isget is 1; any other value
        // leaves the cached balance and check-in state unchanged.
        string account = User.account;
        string pfuappid = BXChannelManager.Config.gameId;
        Hashtable temp = new Hashtable();
        temp.Add("account", account);
        temp.Add("type", (int) redtype);
        temp.Add("isget", isget);
        temp.Add("stage", stage);
        temp.Add("pfuappid", pfuappid);
        MelbeTroService.GetServicePath<RedOpenRespose>(GetRedServiceUrl(), "rmbxxl/redopen",
            PF_KEY, temp, (int type, string desc, RedOpenRespose d) =>
            {
                if (type == 1)
                {
                    if (isget == 1)
                    {
                        // The new balance is the reply's amount plus its redamount, so "500" and
                        // "20" give 520. Both must be integer strings, because a parse error
                        // throws before the callback runs.
                        _user.amount = long.Parse(d.amount) + int.Parse(d.redamount);
                        try
                        {
                            // A bad or missing userinfo is logged and the old clockin is kept; a
                            // null userinfo also ends up in this catch.
                            _user.clockin = JsonMapper.ToObject<UserDK>(d.userinfo.dkjson);
                        }
                        catch (Exception)
                        {
                            Debug.LogError("解析userinfo错误:" + d.userinfo);
                        }

                        if (redtype == RedPacketType.newPeople)
                        {
                            User.isCanGetNewPeople = false;
                        }
                    }
                }

                // The callback comes first, and NOTIF_REFRESH_USER follows only for a successful
                // claim.
                callback(type, desc, d);
                if (type == 1 && isget == 1)
                {
                    NotificationCenter.DefaultCenter()
                        .PostNotification(TeldanexRedPacketManager.NOTIF_REFRESH_USER);
                }
            });
    }

    //是否否获得双倍帮奖励
    public class DoubleRedGetRespose
    {
        public string amount;
    }

    public void DoubleRedGet(int redpacketid, Action<int, string> callback)
    {
        string account = User.account;
        Hashtable temp = new Hashtable();
        temp.Add("account", account);
        temp.Add("redpacketid", redpacketid);
        MelbeTroService.GetServicePath<DoubleRedGetRespose>(GetRedServiceUrl(), "rmbxxl/redget",
            PF_KEY, temp, (int type, string desc, DoubleRedGetRespose rp) =>
            {
                if (type == 1)
                {
                    // The reply's amount replaces the balance instead of being added to it.
                    _user.amount = long.Parse(rp.amount);
                }

                callback(type, desc);
            });
    }

    public class WithdrawListRespose
    {
        public long id;
        public int txtype;
        public int tagtype;
        public string tagtitle;
        public string tagname;
        public string money;
        public int days;
        public int txnum;
        public int stage;
        public int videonum;
        public int isshow;
        public bool isFinish = false;
    }

    /// <summary>
    /// Null until the first successful WithdrawList; after that it stays cached and is not fetched
    /// again.
    /// </summary>
    private WithdrawListRespose[] _withdrawList;

    public WithdrawListRespose[] WithdrawListData
    {
        get { return _withdrawList; }
    }

    public void WithdrawList(Action<int, string> callback)
    {
        // When the list is already cached this does nothing and does not call callback either. A
        // failed fetch leaves the field null, so the next call tries again.
        if (_withdrawList == null)
        {
            string pfuappid = BXChannelManager.Config.gameId;
            string channel = User.channel;
            Hashtable temp = new Hashtable();
            temp.Add("pfuappid", pfuappid);
            temp.Add("channel", channel);
            temp.Add("account", _user.account);
            MelbeTroService.GetServicePath<WithdrawListRespose[]>(GetRedServiceUrl(), "rmbxxl/redlist",
                PF_KEY, temp, (int type, string desc, WithdrawListRespose[] d) =>
                {
                    if (type == 1)
                    {
                        _withdrawList = d;
                    }

                    callback(type, desc);
                });
        }
    }


    //登录
    public void LoginService(Action<int, string, TeldanexUserData> callback)
    {
        // The protocol config is fetched on every login and stored before anything else, because
        // GetRedServiceUrl reads the service address from it.
        GetProtocol((int type, string desc, GetProtocolRespose data) =>
        {
            if (type == 1)
            {
                _protocolData = data;
                string httpUrl = GetRedServiceUrl();
                string pfuappid = BXChannelManager.Config.gameId;
                string channel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
                // On a first run, account and openid are empty strings; later runs send the values
                // saved by earlier logins and bindings.
                string account = PlayerPrefs.GetString(USER_ACCOUNT_KEY, "");
                string imei = BXDeviceIdUtils.GetDeviceOnlyId();
                string openid = PlayerPrefs.GetString(USER_OPENID_KEY, "");
                string ssid = "";
                string model = BXDeviceIdUtils.GetPhoneModel();
                Hashtable temp = new Hashtable();
                temp.Add("pfuappid", pfuappid);
                temp.Add("channel", channel);
                // platform is sent as "1" or "0" depending on IsBuyUser.
                if (VivoLoopAdUtils.Instance.IsBuyUser())
                {
                    temp.Add("platform", "1");
                }
                else
                {
                    temp.Add("platform", "0");
                }
                temp.Add("account", account);
                temp.Add("openid", openid);
                temp.Add("imei", imei);
                temp.Add("ssid", ssid);
                temp.Add("model", model);
                MelbeTroService.GetServicePath<LoginUserDataRespose>(httpUrl,
                    "user/login",
                    TeldanexRedPacketManager.PF_KEY,
                    temp,
                    (int type2, string desc2, LoginUserDataRespose data2) =>
                    {
                        if (type2 == 1)
                        {
                            TeldanexUserData user = new TeldanexUserData(data2);
                            _user = user;
                            Instance.AutoGetNewPipoRed();
                            // Only the account is saved here; the openid key is written by
                            // BindingWeChat alone.
                            PlayerPrefs.SetString(USER_ACCOUNT_KEY, _user.account);
                            callback(type2, desc2, user);
                            NotificationCenter.DefaultCenter().PostNotification(TeldanexRedPacketManager.NOTIF_REFRESH_USER);
                        }
                        else
                        {
                            callback(type2, desc2, null);
                        }
                    });
            }
            else
            {
                callback(type, desc, null);
            }
        });
    }

    private string GetRedServiceUrl()
    {
        // Throws NullReferenceException until LoginService has stored a protocol reply, so every
        // server call made before that fails.
        return _protocolData.config.httpreq;
    }

    //获取银行卡信息
    public class BankATMData
    {
        public int id;
        public int after;
        public  Dictionary<string, string> bank; //银行卡信息
    }

    public void GetBankATMData(Action<int, string> callback)
    {
        string account = User.account;
        Hashtable temp = new Hashtable();
        temp.Add("account", account);
        MelbeTroService.GetServicePath<BankATMData>(GetRedServiceUrl(), "rmbxxl/getbank",
            PF_KEY, temp, (int type, string desc, BankATMData rp) =>
            {
                if (type == 1)
                {
                    // The fetched bank data replaces the one in clockin; RESET_BANK_ATM_DATA then
                    // tells listeners to read it again.
                    User.clockin.bank = rp.bank;
                    NotificationCenter.DefaultCenter().PostNotification(TeldanexRedPacketManager.RESET_BANK_ATM_DATA);
                }

                callback(type, desc);
            });
    }

    private void GetProtocol(Action<int, string, GetProtocolRespose> callBack)
    {
        string pfuappid = BXChannelManager.Config.gameId;
        string channel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
        Hashtable temp = new Hashtable();
        temp.Add("pfuappid", pfuappid);
        temp.Add("channel", channel);

        string url = GET_PROTOCOL_URL;
        // The empty path sends the request to GET_PROTOCOL_URL itself, and callBack receives the
        // parsed reply unchanged.
        MelbeTroService.GetServicePath<GetProtocolRespose>(url, "", PF_KEY, temp, callBack);
    }
}
