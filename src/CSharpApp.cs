/*
 * Runs Lua hot-fix scripts and all game audio. FishHotFix_Inlet starts an xLua environment and
 * runs the HotFix module from the writable data folder. AudioManager.Create fills a pool of
 * preloaded sound prefabs from SoundInfoPO entries; PlaySound and PlayBGM then take nodes from
 * that pool or from ResPrefabManager. Each SoundNode counts down its configured time and then
 * returns to the pool or is disposed. Mute flags are static on AudioManager, saved in PlayerPrefs,
 * and pushed to the nodes through the AUDIO_UPDATE_OFF notification.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using XLua;
using UnityEngine.Networking;
using UnityEngine.Events;
using UnityEngine.Android;
using UnityEngine.UI;
using FairyGUI;
using DG.Tweening;
/// <summary>
/// Creates one Lua environment per component. Update ticks it every frame, and OnDestroy runs
/// HotFixDispose, when present, before disposing it.
/// </summary>
public class FishHotFix_Inlet :SingleMonoBase<FishHotFix_Inlet>
{
    // 捕鱼工程目录
    public static string PATH =  DownloaderManager.ROOTPATH; 
    private XLua.LuaEnv luaenv;

    void Start()
    {
        luaenv = new XLua.LuaEnv();
        // Without the entry script no loader is added and no Lua runs. The environment is still
        // created, so Update and OnDestroy always have one to use.
        if (File.Exists(PATH + "/fishhotfix/HotFix.lua.txt"))
        {
            luaenv.AddLoader(new XLua.LuaEnv.CustomLoader(MyLoader));
            luaenv.DoString("require 'HotFix'");
        }
    }

    /// <summary>
    /// Maps a module name to PATH/fishhotfix/&lt;name&gt;.lua.txt; for example, require 'HotFix'
    /// reads PATH/fishhotfix/HotFix.lua.txt. The text is returned as UTF-8 bytes for xLua.
    /// </summary>
    private byte[] MyLoader(ref string filePath)
    {
        string absolutePath = PATH + "/fishhotfix/" + filePath + ".lua.txt";
        if (!File.Exists(absolutePath))
        {
            // Null lets the other loaders look for the module.
            return null;
        }
        return System.Text.Encoding.UTF8.GetBytes(File.ReadAllText(absolutePath));
    }

    protected override void Update()
    {
        if (luaenv != null)
        {
            luaenv.Tick();
        }
    }

    protected void OnDestroy()
    {
        // The dispose script runs while the environment is still usable, before Dispose below.
        if (File.Exists(PATH + "/fishhotfix/HotFixDispose.lua.txt"))
        {
            luaenv.DoString("require 'HotFixDispose'");
        }
        luaenv.Dispose();
    }
}
/// <summary>
/// Singleton that owns the sound pool and the current background node. Its static members forward
/// to the instance, so callers need no reference to it.
/// </summary>
public class AudioManager : SingleMonoBase<AudioManager>
{
    /// <summary>
    /// Mute flags shared by every node, where true means on. ReadMusicSet loads them and
    /// SeverMusicSet saves them.
    /// </summary>
    public static bool IsBGMOn = true;
    public static bool IsSoundOn = true;


	/// <summary>
	/// Fade-out time for the old background track and fade-in time for the new one, both used in
	/// StartChangeBGM.
	/// </summary>
	private const float BG_VOLUME_SMALL_TIME = 0.25f;
	private const float BG_VOLUME_MAX_TIME = 0.25f;
	private SoundNode _bgSoundNode;
    /// <summary>
    /// Live nodes of REPEATTYPE_SOLE_TIME sounds, keyed by (int)id + soleId. Playing the same key
    /// again resets that node's timer instead of starting a second node.
    /// </summary>
    private Dictionary<int, SoundNode> _soleSoundNodePool = new Dictionary<int, SoundNode>();

    /// <summary>
    /// One preloaded prefab per sound whose poolsize is above 0, keyed by SoundInfoPO id. GetSound
    /// spawns from these and uses ResPrefabManager for every other id.
    /// </summary>
    private Dictionary<int, SoundObjMemory> soundPool = new Dictionary<int, SoundObjMemory>();
    /// <summary>
    /// Coroutine that builds the pool pooled sounds spawn from. It collects pooled prefabs, waits
    /// 0.1 s, creates the audioEffect pool, pre-creates poolsize instances of each prefab, and then
    /// loads the saved mute settings.
    /// </summary>
    public IEnumerator Create()
    {
        
        foreach (var info in PropertyManager.GetDic<SoundInfoPO>().Values)
        {
            if (info.poolsize > 0)
            {
                var temp = SingleBase<ResPrefabManager>.Instance().GetToMemory(info.resId);
                if (temp != null)
                {
                    SoundObjMemory objMemo;
                    objMemo.inf = info;
                    objMemo.memory = temp;
                    // Dictionary.Add throws on a duplicate key, so each pooled SoundInfoPO id must
                    // be unique.
                    soundPool.Add(info.id, objMemo);
                 
                }
            }
        }

        yield return new WaitForSeconds(0.1f);

        CreatePool();

        foreach (SoundObjMemory obj in soundPool.Values)
        {
            AddPool(obj.memory, obj.inf.poolsize);
        }

        ReadMusicSet();
    }



    protected override void Awake()
    {
        base.Awake();
        // Keeps an AudioListener on this object. SetPostion moves the object, and with it the
        // point from which 3D sounds are heard.
        gameObject.GetOrAddComponent<AudioListener>();
    }
    public void SetPostion(Transform form)
    {
        gameObject.transform.position = form.position;
    }
    struct SoundObjMemory
    {
        public SoundInfoPO inf;
        public GameObject memory;
	}


	private void ReadMusicSet()
	{
        // A stored 0 means on and 1 means off, so a key that was never saved (default 0) leaves
        // that channel on.
        IsBGMOn = PlayerPrefs.GetInt ("BGM", 0) == 0;
		IsSoundOn = PlayerPrefs.GetInt ("Sound", 0) == 0;
	
		// Only the sound-effect flag drives FairyGUI's UI sound; the BGM flag plays no part.
		UpdateFGUISound ();
	}

	public static void SeverMusicSet()
	{
		PlayerPrefs.SetInt ("BGM",IsBGMOn ? 0 : 1);
		PlayerPrefs.SetInt ("Sound",IsSoundOn ? 0 : 1);
	}



	/// <summary>
	/// Flips the flag and posts the notification with no object, which makes every active node fade
	/// to its new volume. Nothing is written to PlayerPrefs until SeverMusicSet is called.
	/// </summary>
	private void _UpdateBGMOff()
	{
		AudioManager.IsBGMOn = !AudioManager.IsBGMOn;

		NotificationCenter.DefaultCenter ().PostNotification ("AUDIO_UPDATE_OFF");
	}

	private void _UpdateSoundOff()
	{
        AudioManager.IsSoundOn = !AudioManager.IsSoundOn;

		UpdateFGUISound ();

		NotificationCenter.DefaultCenter ().PostNotification ("AUDIO_UPDATE_OFF");
	}

	private void UpdateFGUISound()
	{
		if (AudioManager.IsSoundOn) {
			GRoot.inst.EnableSound ();

		} else {
			GRoot.inst.DisableSound ();
		}
	}

	public static void PlayBGM(SoundId id)
	{
		SingleMonoBase<AudioManager>.GetInstance()._PlayBGM (id);
	}


    public static  void SetBGMOff()
	{
		SingleMonoBase<AudioManager>.GetInstance()._UpdateBGMOff ();
	}

	/// <summary>
	/// soleId separates sole-time instances of the same sound; it is added to the id to form the
	/// key.
	/// </summary>
	public static SoundNode PlaySound(SoundId id,int soleId = 0)
    {
        return SingleMonoBase<AudioManager>.GetInstance()._PlaySound (id, soleId);
	}

	public static void SetSoundOff()
	{
		SingleMonoBase<AudioManager>.GetInstance()._UpdateSoundOff ();
	}

    /// <summary>
    /// If a sole-time node already exists for this key, only its timer is reset. Otherwise a new
    /// node is created and started.
    /// </summary>
    private SoundNode _PlaySound(SoundId id,int soleId = 0)
	{
		SoundNode node = GetSoleSound (id, soleId);

		if (node != null) {
			node.ReSoleTime ();
		} else {
			node = GetSound (id,soleId);
			node.Play ();
		}

        return node;
	}

	/// <summary>
	/// 获取唯一声音
	/// </summary>
	/// <returns>The sole sound.</returns>
	/// <param name="id">Identifier.</param>
	/// <param name="soleId">Sole identifier.</param>
	private SoundNode GetSoleSound(SoundId id,int soleId = 0)
	{
		// For example, id 5 with soleId 3 gives key 8.
		int tid = (int)id + soleId;

		SoundNode node = null;

		_soleSoundNodePool.TryGetValue (tid, out node);

		return node;
	}

	/// <summary>
	/// Called from SoundNode.Release to free the key for a new node. A key that is not present is
	/// ignored.
	/// </summary>
	public void RemoveSoleSound(SoundId id,int soleId = 0)
	{
		int tid = (int)id + soleId;

		if (_soleSoundNodePool.ContainsKey (tid)) {
			_soleSoundNodePool.Remove (tid);
		}
	}

	/// <summary>
	/// The first call starts a node directly. Later calls cross-fade through ChangeBGM, which
	/// ignores a request for the id already playing.
	/// </summary>
	private void _PlayBGM(SoundId id)
	{
		if (_bgSoundNode == null) {
			_bgSoundNode = GetSound (id);
			_bgSoundNode.Play();

		} else {
			ChangeBGM (id);
		}
	}

	private void ChangeBGM(SoundId id)
	{
		if (_bgSoundNode.Info.id == (int)id) {
			return;
		}

		StartCoroutine (StartChangeBGM (id));
	}

	/// <summary>
	/// Fades the current track out over 0.25 s, releases it, and then starts the new track fading
	/// in over 0.25 s.
	/// </summary>
	private IEnumerator StartChangeBGM(SoundId id)
	{
		_bgSoundNode.VolumeSmall(BG_VOLUME_SMALL_TIME);
		yield return new WaitForSeconds (BG_VOLUME_SMALL_TIME);

		_bgSoundNode.Release ();
		_bgSoundNode = null;

		_bgSoundNode = GetSound (id);
		_bgSoundNode.Play (BG_VOLUME_MAX_TIME);
	}

    //播放的唯一id ： id + soleid 
	private SoundNode GetSound(SoundId id,int soleId = 0)
	{
        SoundObjMemory soundObj;
        int tid = (int)id;
        Transform tran;
        SoundInfoPO info;
        // Pooled ids get a spawned instance. Other ids use ResPrefabManager's prefab component
        // directly, marked DontDestroyOnLoad so it survives scene loads.
        if (soundPool.TryGetValue(tid, out soundObj))
        {
            tran = Spawn(soundObj.memory, Vector3.zero);
            info = soundObj.inf;
        }
        else
        {
            info = PropertyManager.GetValue<SoundInfoPO>(tid);

            Component prefab = SingleBase<ResPrefabManager>.Instance().GetPrefab(info.resId);
            tran = prefab.transform;
            prefab.gameObject.GetOrAddComponent<DontDestroyOnLoad>();
        }

        SoundNode node = tran.gameObject.GetOrAddComponent<SoundNode>();

        node.SetSoundInf(info, soleId);

        // _PlaySound reaches this point only after GetSoleSound found no node, so on that path the
        // Add below meets a free key.
        if (info.repeatType == SoundNode.REPEATTYPE_SOLE_TIME)
        {
            int _tid = (int)id + soleId;
            _soleSoundNodePool.Add(_tid, node);
        }
        return node;
    }
    #region Pool
    /// <summary>
    /// Created by CreatePool inside Create; it stays null until then.
    /// </summary>
    ObjectPoolRoot pool;
    string poolName;

    private void CreatePool()
    {
        poolName = "audioEffect";
        pool = SingleMonoBase<ObjectPoolManager>.GetInstance().CreateNullPool(poolName);
    }


    private void AddPool(GameObject memory, int count = 1)
    {
        pool.Create(memory.transform, count);
    }

    private Transform Spawn(GameObject memory, Vector3 pos)
    {
        return pool.Spawn(memory.transform);
    }
    public void DesParent(Transform obj)
    {
        obj.SetParent(pool.transform);
    }
    /// <summary>
    /// Reparents the object under the pool before returning it, so despawned nodes gather under the
    /// pool's object.
    /// </summary>
    public void Despawn(Transform obj)
    {
        DesParent(obj);
        pool.Despawn(obj);
    }

    public void DespawnAll()
    {
        pool.DespawnAll();
    }

    public void DestroyPool()
    {
        DespawnAll();
        pool.DestroyPool();
    }
    #endregion

}
/// <summary>
/// Controls one AudioSource. SetSoundInf configures it and Play starts it; LateUpdate counts
/// _playTime down and releases the node when it runs out, unless the sound loops.
/// </summary>
public  class SoundNode : MonoBehaviour
{
	/// <summary>
	/// Values of SoundInfoPO.repeatType. ONCE plays without looping. LOOP loops and never times
	/// out. SOLE_TIME loops until its timer ends and is kept to one node per key in AudioManager.
	/// </summary>
	public const int REPEATTYPE_ONCE = 1;
	public const int REPEATTYPE_LOOP = 2;
	public const int REPEATTYPE_SOLE_TIME = 3;

    int _soleId;
    AudioSource _source;
    SoundInfoPO _info;
    /// <summary>
    /// Whether this node's channel is on. UpdateIsOn refreshes it from the AudioManager flags.
    /// </summary>
    bool _isOn = true;

    public SoundInfoPO Info {
		get {
			return _info;
		}
	}

    private bool _isPool;
    /// <summary>
    /// Seconds left before Release. SetSoundInf and ReSoleTime reset it to _info.time.
    /// </summary>
    private float _playTime;
    Transform _thisTransform;
	void Awake () 
    {
        _thisTransform = transform;
        _source = GetComponent<AudioSource>();
        // The observer is added once per instance and removed only on disposal, so pooled
        // instances stay subscribed while despawned. NotifUpdateOff skips inactive objects.
        NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateOff, "AUDIO_UPDATE_OFF");
    }

	public void SetSoundInf(SoundInfoPO info,int soleId = 0)
	{
		_soleId = soleId;
		_info = info;
		_source.loop = _info.repeatType == REPEATTYPE_ONCE ? false : true;
		_source.volume = _info.volume;
		_playTime = _info.time;
	}

	/// <summary>
	/// Tweens the volume linearly to 0 over time seconds. Nothing happens while the channel is off.
	/// </summary>
	public void VolumeSmall(float time)
	{
		if (!_isOn) {
			return;
		}
		float _volume = _source.volume;
		// The getter returns the volume captured before the tween starts, so the tween runs from
		// that value.
		DOTween.To (() => _volume, 
			(r) => _source.volume = r,0,time).
			SetEase(Ease.Linear);
    }

    public void VolumeMax(float time)
    {
		if (!_isOn) {
			return;
		}
		float _volume = _source.volume;
		DOTween.To (()=>_volume,
			(r)=>_source.volume = r,_info.volume,time).
			SetEase(Ease.Linear);

    }

	private void UpdateIsOn()
	{
		// Type 1 follows the BGM flag; every other type follows the sound-effect flag.
		if (_info.type == 1) {
			_isOn = AudioManager.IsBGMOn;
		} else {
			_isOn = AudioManager.IsSoundOn;
		}
	}

	/// <summary>
	/// Sets the target volume at once. UpdateOff reaches the same target through a 0.3 s linear
	/// tween.
	/// </summary>
	public void ImmUpdateOff()
	{
		UpdateIsOn ();
		if (_isOn) {
			_source.volume = _info.volume;
		} else {
			_source.volume = 0;
		}
	}


	public void UpdateOff()
	{
		UpdateIsOn ();

		float time = 0.3f;

		if (_isOn) {
			float _volume = _source.volume;
			DOTween.To (() => _volume,
				(r) => _source.volume = r,_info.volume,time).
				SetEase(Ease.Linear);
		} else {
			float _volume = _source.volume;
			DOTween.To (() => _volume,
				(r) => _source.volume = r,0,time).
				SetEase(Ease.Linear);
		}
	}

	/// <summary>
	/// Restarts the clip from the beginning at volume 0. With volumeTime 0 it sets the configured
	/// volume at once; otherwise it fades up over volumeTime. While the channel is off, the clip
	/// plays at volume 0.
	/// </summary>
	public void Play(float volumeTime = 0)
    {
		isRelease = false;
        _source.Stop();
        _source.Play();
		_source.volume = 0;
		UpdateIsOn ();
		if (volumeTime == 0) {
			if (_isOn) {
				_source.volume = _info.volume;
			}
		} else {
			VolumeMax (volumeTime);
		}
    }

	public bool isRelease ;
    /// <summary>
    /// Stops playback and frees the sole key. Pooled sounds return to the audio pool; all others
    /// unsubscribe and are handed to ResPrefabManager.Dispose.
    /// </summary>
    public void Release()
    {
      
        isRelease = true;
        _source.Stop();

        SingleMonoBase<AudioManager>.GetInstance().RemoveSoleSound((SoundId)_info.id, _soleId);

        if (_info.poolsize > 0)
        {      
            SingleMonoBase<AudioManager>.GetInstance().Despawn(_thisTransform);
            
        }
        else
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            SingleBase<ResPrefabManager>.Instance().Dispose(gameObject);
        }
    }

	public void ReSoleTime()
	{
        _playTime = _info.time;
	}


	private void NotifUpdateOff(Notification notif)
	{
		// Unity's == treats a destroyed object as null, and destroyed or inactive nodes can still
		// receive this notification.
		if (this == null || !gameObject.activeSelf) {
			return;
		}
		// A notification carrying true applies the change immediately; no object, or false, fades
		// it instead.
		if (notif.Object != null && (bool)notif.Object) {
			ImmUpdateOff ();
		} else {
			UpdateOff ();
		}
	}

    /// <summary>
    /// Looping sounds never time out. Other sounds count frame time down; for example, time 2
    /// releases the node about 2 s after SetSoundInf or the last ReSoleTime.
    /// </summary>
    private void LateUpdate()
    {
        if(_info.repeatType == REPEATTYPE_LOOP)
        {
            return;
        }
        _playTime -= Time.deltaTime;
        if(_playTime <= 0)
        {
            Release();
        }
    }
}
/// <summary>
/// Drives three child AudioSources as a small state machine. Play and Stop only set isPreheat;
/// Update turns that flag into state changes and into periodic shoot feedback.
/// </summary>
public class Gatling_Gun: MonoBehaviour
{
    AudioSource preheatAudio;
    AudioSource sustainedFireAudio;
    AudioSource bulletshellAudio;
    bool isPreheat = false;

    const int STATE_NONE = 0;        //状态:  未发射状态
    const int STATE_PREHEAT = 1;     //状态:  射击预热
    const int STATE_PREHEAT_DELAY = 2;     //状态:  射击预热
    const int STATE_STOP = 3;       //状态:  射击停止
    /// <summary>
    /// Between frames this holds only STATE_NONE or STATE_PREHEAT_DELAY, because SetShootState
    /// moves PREHEAT to PREHEAT_DELAY and STOP to NONE straight away.
    /// </summary>
    int shootState = STATE_NONE;

    const float SHAKE_LOOP = 0.2f; //抖动间隔
    float shakeCount = 0;

    Coroutine preheatDelayRoutine;

    public void Play()
    {
		// While sound effects are off the gun never enters preheat, so neither the firing sounds
		// nor the shoot feedback start.
		if (AudioManager.IsSoundOn) {
			isPreheat = true;
		}
    }

    public void Stop()
    {
		isPreheat = false;
    }
    void Awake()
    {

        // Needs children with exactly these names.
        preheatAudio = transform.Find("preheat").GetComponent<AudioSource>();
        sustainedFireAudio = transform.Find("sustainedFire").GetComponent<AudioSource>();
        bulletshellAudio = transform.Find("bulletshell").GetComponent<AudioSource>();
    }

    void Start()
    {
        PhysxConfiguration.Instance.Gatling_Audio = this;
    }

    void SetShootState(int state)
    {
        shootState = state;
        switch (shootState)
        {
            case STATE_PREHEAT:
                // A restart kills the last stop's fades, which would silence and stop the sources.
                DOTween.Kill(preheatAudio);
                DOTween.Kill(sustainedFireAudio);
                DOTween.Kill(bulletshellAudio);
                sustainedFireAudio.volume = 1;
                preheatAudio.volume = 1;
                bulletshellAudio.volume = 1;
                preheatAudio.Play();
                // Preheat plays at full volume for 0.5 s, then fades out over 0.2 s as the fire
                // loops start.
                preheatAudio.DOFade(0, SHAKE_LOOP).SetDelay(0.5f);
                shootState = STATE_PREHEAT_DELAY;
                // Runs on CoroutineManger rather than on this component. The handle is kept so
                // Update can stop the routine if firing ends within the 0.5 s delay.
                preheatDelayRoutine = SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine (StatePreheatDelay());
                break;
            case STATE_STOP:
                // The fire sound fades over 0.3 s. The shell sound starts fading once that ends
                // and takes 1 s. Each source stops when its own fade completes.
                sustainedFireAudio.DOFade(0, 0.3f).OnComplete(() => { sustainedFireAudio.Stop(); });
                bulletshellAudio.DOFade(0, 1).SetDelay(0.3f).OnComplete(() => { bulletshellAudio.Stop(); });
                shootState = STATE_NONE;
                break;
        }
    }

    /// <summary>
    /// After the preheat delay, starts the shell and fire loops and raises the fire pitch from 2 to
    /// 3 over 0.4 s.
    /// </summary>
    IEnumerator StatePreheatDelay()
    {
        yield return new WaitForSeconds(0.5f);
        bulletshellAudio.Play();
        sustainedFireAudio.Play();
        sustainedFireAudio.pitch = 2;
        sustainedFireAudio.DOPitch(3, 0.4f);
    }

    void Update()
    {
        if (isPreheat)
        {
            if (shootState == STATE_NONE)
            {
                SetShootState(STATE_PREHEAT);
            }
        }
        else
        {
            // PREHEAT never survives past SetShootState, so this test effectively catches
            // PREHEAT_DELAY.
            if (shootState == STATE_PREHEAT || shootState == STATE_PREHEAT_DELAY)
            {
                if (preheatDelayRoutine != null)
                {
                    SingleMonoBase<CoroutineManger>.GetInstance().StopCoroutine(preheatDelayRoutine);
                    preheatDelayRoutine = null;
                }
                SetShootState(STATE_STOP);
            }
        }
        
        // While firing, feedback is sent each time more than 0.2 s has built up; at 60 fps that is
        // every 13th frame.
        if(shootState == STATE_PREHEAT_DELAY)
        {
            shakeCount += Time.deltaTime;
            if (shakeCount > SHAKE_LOOP)
            {             
                UIUtils.Feedback_shoot();
                shakeCount = 0;
            }
        }
    }
}
