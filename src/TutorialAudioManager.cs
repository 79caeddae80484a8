/*
 * Plays spoken tutorial hints. StartLevel on level 1 starts a loop that plays a start hint after
 * one second and repeats it every five seconds until StopLevel sets isInGame. Other hints go
 * through DelayLevel, which plays a sound after a short wait only when the online parameters
 * enable that sound id. Those coroutines run on CoroutineManger's instance rather than on this
 * component. InGameAudio picks hints for the current level and page from the level data, and the
 * unlock hints use flags saved in user data so they play once.
 */
using System.Collections;
using UnityEngine;

public class TutorialAudioManager : SingleMonoBase<TutorialAudioManager>
{
    private enum InGameTutorialAudio
    {   
        //板子
        Plank = 1,
        //炸弹
        Boom = 2,
        //降落伞
        Parachute = 3,
        //直升机
        Copter = 4
    }


    /// <summary>
    /// Set by StopLevel; the hint loop checks it after each wait and again before replaying, so a
    /// stop during a wait prevents one more play.
    /// </summary>
    bool isInGame;
    Coroutine levelHint;
    protected override void Awake()
    {
        base.Awake();
    }

    public void StartLevel() {
        // Only level 1 gets the repeating start hint; isInGame is reset so a new loop keeps
        // playing, and the last start's loop is stopped so only one runs.
        if (UserDataManager.User.level == 1)
        {
            isInGame = false;
            if (levelHint != null) StopCoroutine(levelHint);
            levelHint = StartCoroutine(DelayStartLevel());
        }
    }

    IEnumerator DelayStartLevel()
    {
        yield return new WaitForSeconds(1f);
        AudioManager.PlaySound(SoundId.sound_chinese_1);

        while (!isInGame)
        {
            yield return new WaitForSeconds(5f);
            if (!isInGame)
            {
                AudioManager.PlaySound(SoundId.sound_chinese_1);
            }
        }
    }

    public void StopLevel() {
        isInGame = true;
        StopCoroutine(DelayStartLevel());
    }


    bool IsAllTutorialLevel() {
        // Levels 1 to 49 count as tutorial levels; level 50 and above return false.
        if (UserDataManager.User.level < 50) {
            return true;
        }
        return false;
    }

    IEnumerator DelayLevel(SoundId id, float delayTime = 1f)
    {
        // Each sound id is gated by the online parameters; when one is disabled, the coroutine
        // ends without playing anything.
        if (OnlineParamManager.Instance().IsPlayVer24MoreSound((int)id))
        {
            yield return new WaitForSeconds(0.1f);
            AudioManager.PlaySound(id);
        }
    }

    public void PlayUseRPG() {
        
    }

    public void DamageUpgrade()
    {

        //升级伤害变化音效
        CoroutineManger.GetInstance().StartCoroutine(DelayLevel(SoundId.sound_chinese_2, 1f));
    }
   
    public void TryRPG()
    {

   
    }

    //解锁新枪械，仅播放一次
    public void UnLockNewGun()
    {
        // Zero means the hint has not played yet. Setting 1 and saving keeps the once-only rule
        // across sessions, even when the online parameters suppressed the sound.
        if (UserDataManager.User.playNewGunSound == 0)
        {
            CoroutineManger.GetInstance().StartCoroutine(DelayLevel(SoundId.sound_chinese_8, 0.1f));
            UserDataManager.User.playNewGunSound = 1;
            UserDataManager.SaveUser();
        }
    }

    //解锁新武器挂件，仅播放一次
    public void UnLockPendant()
    {
        if (UserDataManager.User.playNewPendantSound == 0)
        {
            CoroutineManger.GetInstance().StartCoroutine(DelayLevel(SoundId.sound_chinese_9, 0.1f));
            UserDataManager.User.playNewPendantSound = 1;
            UserDataManager.SaveUser();
        }
    }


    public void InGameAudio()
    {
        if (!IsAllTutorialLevel()) {
            return;
        }

        // The drone level is skipped here because its hints come from the Drone_ methods, which
        // TutorialManager calls.
        if (OnlineParamManager.Instance().GetUAVOpenLevel() == UserDataManager.User.level)
        {
            return;
        }

        LevelInfoPO info = LevelDataManager.Instance().GetLevelInfo(UserDataManager.User.level);
        // tutorialAudio holds pairs of (page + 1, sound id); an empty or odd-length list is
        // ignored. For example, [1, 5, 3, 7] plays sound 5 on page 0 and sound 7 on page 2.
        if (info.tutorialAudio.Count < 2 || info.tutorialAudio.Count % 2 != 0)
        {
            return;
        }
        for (int i = 0; i < info.tutorialAudio.Count; i += 2)
        {
            int p = info.tutorialAudio[i] - 1;
            int id = info.tutorialAudio[i + 1];
            if (p == UserDataManager.User.page)
            {
                // Several pairs may match one page, and each match starts its own coroutine.
                LevelStartSound(id);
            }
        }
    }

    private void LevelStartSound(int id)
    {
        CoroutineManger.GetInstance().StartCoroutine(DelayLevel((SoundId)id));
    }

    public void Drone_Start()
    {
        CoroutineManger.GetInstance().StartCoroutine(DelayLevel(SoundId.sound_chinese_uav_1));
    }
    public void Drone_Call()
    {
        CoroutineManger.GetInstance().StartCoroutine(DelayLevel(SoundId.sound_chinese_uav_2));
    }
    public void Drone_Battery()
    {
        CoroutineManger.GetInstance().StartCoroutine(DelayLevel(SoundId.sound_chinese_uav_3));
    }
    public void Drone_Sign()
    {
        CoroutineManger.GetInstance().StartCoroutine(DelayLevel(SoundId.sound_chinese_uav_4));
    }
    public void Drone_Callback()
    {
        CoroutineManger.GetInstance().StartCoroutine(DelayLevel(SoundId.sound_chinese_uav_5));
    }
    public void Drone_Owned()
    {
        CoroutineManger.GetInstance().StartCoroutine(DelayLevel(SoundId.sound_chinese_uav_6));
    }

}
