/*
 * Turns presses and drags on a full-screen UI image into scope aiming, firing and shooting-camera
 * movement. A press must pass CanTouch and then builds a fresh GunShootData. It then either aims
 * at once or plays an aiming animation that Update times before onTouch runs. Release goes through
 * onReleaseAnim to onRelease, which fires according to the gun type. Drag deltas stored by OnDrag
 * are scaled and replayed after a delay from LateUpdate, moving or rotating the camera, while
 * notifications set the flags that CanTouch reads.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CameraDrag : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    private Camera shootCamera;
    private bool isOut;
    private bool isOnTouch;

    /// <summary>
    /// Value meaning no pointer is held; OnPointerUp restores it, so drag and up events from other
    /// fingers are ignored.
    /// </summary>
    private int pointId = -22;
    private Vector2 dragAxis = Vector2.zero;
    /// <summary>
    /// Last delayed drag step. It is applied on every LateUpdate until a later DelayTrans coroutine
    /// overwrites it, so one drag delta keeps moving the camera until a zero delta arrives.
    /// </summary>
    private Vector2 delayAxis = Vector2.zero;
    /// <summary>
    /// Seconds each drag delta waits before taking effect; a zero delta also waits cameraStopDelay,
    /// so the camera keeps gliding that much longer after the finger stops. Outside the map editor
    /// Start loads both from ConstantsInfoStatic.
    /// </summary>
    private float cameraFallowDelay = 0.05f;
    private float cameraStopDelay = 0.02f;

    private Image aimMask;
    private Image aimBg;
    private Image aimAim;
    private Image aimOuter;

    private bool mapEditing;
    private bool inBattle = false;
    private bool inLevel;
    private bool onAim;

    private GunShootData shootData = null;
    private bool autoShooting;
    private float autoShootingTime;
    private bool addBulletFinish = true;

    private bool delaySelectTryGunUI;

    private bool changeWaitSceneStatic;
    private bool cameraUseRotation;
    private bool centerAim;//单机瞄点移动到屏幕中心
    private bool isGatling;

    private Vector3 initPos;
    private Quaternion initRot;
    /// <summary>
    /// Drag-to-world factors set by CameraInitPos; they stay zero until it runs, so drags move
    /// nothing before that.
    /// </summary>
    private float xRate;
    private float yRate;
    /// <summary>
    /// Position clamp bounds, used only when the camera pans, not when it rotates.
    /// </summary>
    private float xLow;
    private float xHigh;
    private float yLow;
    private float yHigh;
    /// <summary>
    /// Floor for any gun's field of view; Start replaces this default with the camera's actual
    /// value.
    /// </summary>
    private float cameraInitFieldOfView = 25;
    private float cameraSpeedRate = 1;

    private void Start()
    {
        PhysxConfiguration.Instance.CameraTouch = this;
        Image touch = GetComponent<Image>();
        // Every Image under the parent except this object's own is hidden, and four are picked out
        // by name as scope parts; the own image is left out and enabled below so it keeps
        // receiving pointer events.
        Image[] images = transform.parent.GetComponentsInChildren<Image>();
        for (int i = 0; i < images.Length; i++)
        {
            Image image = images[i];
            if (image != touch)
            {
                image.enabled = false;
                if (image.name == "mask")
                {
                    aimMask = image;
                }
                else if (image.name == "bg")
                {
                    aimBg = image;
                }
                else if (image.name == "aim")
                {
                    aimAim = image;
                }
                else if (image.name == "outer")
                {
                    aimOuter = image;
                }
            }
        }
        touch.enabled = true;
        mapEditing = PhysxConfiguration.Instance.InMapEditor;
        shootCamera = PhysxConfiguration.Instance.ShootCamera;
        cameraInitFieldOfView = shootCamera.fieldOfView;

        if (mapEditing)
        {
            // The map editor gets a pan range of ±1000 on both axes; outside it the bounds come
            // only from a later CameraInitPos call.
            CameraInitPos(-1000, 1000, -1000, 1000);
        }
        else
        {
            cameraFallowDelay = ConstantsInfoStatic.CameraFollowDelay;
            cameraStopDelay = ConstantsInfoStatic.CameraStopDelay;
        }

        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            inBattle = true;
        }, "GAME_START");
        // Closes the scope, stops automatic fire, clears the level flags, resets the camera and
        // stops the Gatling loop; addBulletFinish is set true so an empty magazine from the last
        // round does not block the next one.
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            OnAim(false);
            //止退
            addBulletFinish = true;
            autoShooting = false;

            inLevel = false;
            inBattle = false;

            ResetCameraPos();
            if (isGatling)
            {
                PhysxConfiguration.Instance.Gatling_Audio.Stop();
            }
        }, "NEXT_BATTLE");
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            inBattle = true;
            addBulletFinish = true;
        }, "LOAD_LEVEL_END");
        // Re-allows shooting after a reload; in challenge mode it also blocks touches until
        // SHOOT_LATER or CameraInitPos clears changeWaitSceneStatic.
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            addBulletFinish = true;
            //wait switch
            if (Global.GameModel == GameModel.challenge)
            {
                changeWaitSceneStatic = true;
            }
        }, "RESET_BULLET_END");
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            changeWaitSceneStatic = false;
        }, "SHOOT_LATER");
        // Entering bullet time only hides the scope images; onAim keeps its value.
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            if ((bool)notif.Object)
            {
                Aims(false);
            }
        }, "BULLET_TIME");

        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            bool enable = (bool)notif.Object;
            delaySelectTryGunUI = enable;
        }, "DELAY_USER_SELECT_TRY_GUN");
    }

    private void LateUpdate()
    {
        TranslateCamera();
    }

    /// <summary>
    /// Checked in order: the three blockers before mapEditing apply even in the map editor, which
    /// then skips every battle check after them. The Global.IsNotTouchUI check applies only while
    /// not aiming, so a press while already scoped is accepted anyway.
    /// </summary>
    private bool CanTouch()
    {
        if (skipTouch)
        {
            return false;
        }

        if (changeWaitSceneStatic)
        {
            return false;
        }

        if (delaySelectTryGunUI)
        {
            return false;
        }

        if (mapEditing)
        {
            return true;
        }

        if (singlgShotWaiting)
        {
            return false;
        }

        if (!inBattle)
        {
            return false;
        }

        if (!addBulletFinish)
        {
            return false;
        }

        if (PhysxConfiguration.Instance.InBulletTime)
        {
            return false;
        }

        if (GunManager.GetInstance().GetCapacity() == 0)
        {
            return false;
        }

        if (!onAim)
        {
            if (!Global.IsNotTouchUI())
            {
                return false;
            }
        }

        if (!Global.IsGameState(GameState.Battle))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The early return keeps repeated calls from re-posting CAMERA_AIMING_OPEN/CLOSE or reapplying
    /// settings; gun scope settings are reloaded only when opening.
    /// </summary>
    private void OnAim(bool aim)
    {
        if (onAim == aim)
        {
            return;
        }

        onAim = aim;

        if (onAim)
        {
            ChangeGun();
        }

        if (!mapEditing)
        {
            GunManager.GetInstance().ResetAnimPos();
        }

        PhysxConfiguration.Instance.SetCamera(aim);

        Aims(aim);

        string notifName = aim ? "CAMERA_AIMING_OPEN" : "CAMERA_AIMING_CLOSE";
        NotificationCenter.DefaultCenter().PostNotification(notifName);
    }

    /// <summary>
    /// Applies the current gun's scope look and camera settings. Scope scale grows with screen
    /// width against 720: a 1080-wide screen and aimScale 1.2 give 1.5 × 1.2 = 1.8. aimAlpha is on
    /// a 0–255 scale, so 128 gives about half opacity. Camera speed is floored at 1, so 0.5 becomes
    /// 1.
    /// </summary>
    void ChangeGun()
    {
        if (mapEditing)
        {
            return;
        }
        GunInfoPO info = GunManager.GetInstance().GetGunData().info;
        //瞄准镜
        aimAim.sprite = Resources.Load("GameUI/Aiming/" + info.aimImg, typeof(Sprite)) as Sprite;
        aimBg.color = new Color(0, 0, 0, info.aimAlpha / 255f);
        Vector3 aimScale = Vector3.one * (Screen.width / 720f) * info.aimScale;
        aimMask.rectTransform.localScale = aimScale;
        aimAim.rectTransform.localScale = aimScale;
        centerAim = info.aimHide == 1;
        aimOuter.gameObject.SetActive(!centerAim);
        aimBg.gameObject.SetActive(!centerAim);
        aimMask.gameObject.SetActive(!centerAim);

        // 设置视角
        float fieldOfView = info.fieldOfView;
        // Example with a starting field of view of 25: a gun value of 20 becomes 25, while 40
        // stays 40.
        if (fieldOfView <= cameraInitFieldOfView)
        {
            fieldOfView = cameraInitFieldOfView;
        }
        shootCamera.fieldOfView = fieldOfView;
        if (PhysxConfiguration.Instance.sightingTargetEffects) PhysxConfiguration.Instance.sightingTargetEffects.fieldOfView = shootCamera.fieldOfView;
        bool cameraRot = info.cameraRot == 1;
        // Switching between rotating and panning resets the camera first, so an offset from one
        // mode is not carried into the other.
        if (cameraUseRotation != cameraRot)
        {
            ResetCameraPos();
        }
        cameraUseRotation = cameraRot;
        //镜头速度
        cameraSpeedRate = Mathf.Max(info.cameraSpeed, 1);
    }

    /// <summary>
    /// In the map editor only the crosshair is toggled; the other scope parts stay hidden.
    /// </summary>
    private void Aims(bool open)
    {
        aimAim.enabled = open;
        if (mapEditing)
        {
            return;
        }
        aimBg.enabled = open;
        aimMask.enabled = open;
        aimOuter.enabled = open;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!CanTouch())
        {
            return;
        }
        // A second finger is ignored while one is down. Each new press snapshots a fresh
        // GunShootData, so a gun change takes effect on the next press, not mid-hold; clearing
        // jumpRelease re-enables release handling after CloseAim.
        if (!isOnTouch)
        {
            jumpRelease = false;
            shootData = new GunShootData();
           
            isGatling = shootData.isGatling;
            isOut = false;
            isOnTouch = true;
            pointId = eventData.pointerId;
            onTouchAnim();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (PhysxConfiguration.Instance.InBulletTime || animTouching)
        {
            return;
        }
        // Only the finger that started the touch steers, and only the latest delta is kept:
        // several drag events before LateUpdate overwrite rather than add up.
        if (!isOut && pointId == eventData.pointerId)
        {
            isOnTouch = true;
            dragAxis = new Vector2(eventData.delta.x, eventData.delta.y);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Restoring the sentinel means later drags from any finger are rejected until a new press.
        if (pointId == eventData.pointerId)
        {
            isOnTouch = false;
            dragAxis = Vector2.zero;
            pointId = -22;
            onReleaseAnim();
        }
    }

    /// <summary>
    /// Records the camera's rest pose and derives drag factors from the frustum height at the
    /// camera's depth. With a field of view of 25 and z = −10 the height is tan(12.5°)·10·2 ≈ 4.43
    /// units. On a 720-wide screen that gives xRate = 4.43/720·3 ≈ 0.018 units per pixel, before
    /// gun scaling. It also clears the challenge-mode wait flag, reopening touch input.
    /// </summary>
    public void CameraInitPos(float xl, float xh, float yl, float yh)
    {
        changeWaitSceneStatic = false;

        initPos = shootCamera.transform.localPosition;
        initRot = shootCamera.transform.localRotation;
        //Z轴上实际成像尺寸
        var screenHeight = Mathf.Tan(shootCamera.fieldOfView * 0.5f * Mathf.Deg2Rad) * Mathf.Abs(shootCamera.transform.position.z) * 2;
        var screenWidth = screenHeight / shootCamera.aspect;
        xRate = 1f / Screen.width * screenHeight;
        yRate = 1f / Screen.height * screenWidth;

        xRate *= 3f;
        yRate *= 2f;

        xLow = xl;
        xHigh = xh;
        yLow = yl;
        yHigh = yh;
    }

    public void ResetCameraPos()
    {
        shootCamera.transform.localPosition = initPos;
        shootCamera.transform.localRotation = initRot;
    }

    /// <summary>
    /// Consumes this frame's drag, scales it by the screen factor, the gun's motility and the
    /// camera speed, and schedules it through DelayTrans. A coroutine starts every frame, including
    /// zero deltas, which is what later stops the camera. The most recent delayed delta is applied
    /// now.
    /// </summary>
    private void TranslateCamera()
    {
        Vector2 delta = dragAxis;
        if (delta.sqrMagnitude > 0)
        {
            dragAxis = Vector2.zero;
            //更新转换
            delta.x *= xRate * shootData.motility * cameraSpeedRate;
            delta.y *= yRate * shootData.motility * cameraSpeedRate;
        }
        StartCoroutine(DelayTrans(delta));
        if (delayAxis.sqrMagnitude > 0)
        {
            TransCamera(delayAxis);
        }
    }

    /// <summary>
    /// With delays of 0.05 and 0.02, new motion starts 0.05 s after the input, but motion stops
    /// only about 0.07 s after the finger stops.
    /// </summary>
    IEnumerator DelayTrans(Vector2 delta)
    {
        yield return new WaitForSeconds(cameraFallowDelay);
        if (delta.sqrMagnitude == 0)
        {
            yield return new WaitForSeconds(cameraStopDelay);
        }
        delayAxis = delta;
    }

    /// <summary>
    /// Rotation mode turns pitch against vertical drag and yaw with horizontal drag, with no
    /// limits; pan mode clamps local x and y to the CameraInitPos bounds.
    /// </summary>
    private void TransCamera(Vector2 delta)
    {
        if (cameraUseRotation)
        {
            Quaternion rot = shootCamera.transform.localRotation;
            Vector3 euler = rot.eulerAngles;
            euler.x -= delta.y;
            euler.y += delta.x;
            shootCamera.transform.localRotation = Quaternion.Euler(euler);
        }
        else
        {
            Vector3 trans = shootCamera.transform.localPosition;
            trans.x = Mathf.Clamp(trans.x + delta.x, xLow, xHigh);
            trans.y = Mathf.Clamp(trans.y + delta.y, yLow, yHigh);
            shootCamera.transform.localPosition = trans;
        }
    }

    /// <summary>
    /// Runs once the aiming animation finishes, or at once. Single-shot and RPG guns always open
    /// the scope; semi-automatic opens it only if closed. Automatic restarts the fire timer and
    /// opens the scope, but does nothing if already aiming. inLevel records that a press entered
    /// aiming, which onRelease checks before firing.
    /// </summary>
    void onTouch()
    {
        switch (shootData.gunType)
        {
            case GunShootType.Single_Shot:
            case GunShootType.RPG:
                OnAim(true);
                inLevel = true;
                break;
            case GunShootType.Semi_Automatic:
                if (!onAim)
                {
                    OnAim(true);
                    inLevel = true;
                }
                break;
            case GunShootType.Automatic:
                if (!onAim)
                {
                    inLevel = true;
                    autoShooting = true;
                    autoShootingTime = 0;
                    AutomaticOpenAim();
                }
                break;
        }
    }

    /// <summary>
    /// Set when a single shot fires and held until SingleShotRelease; CanTouch rejects new presses
    /// meanwhile.
    /// </summary>
    private bool singlgShotWaiting;

    /// <summary>
    /// Closes the scope and clears addBulletFinish, so touches stay blocked until a bullet reset
    /// notification sets it again.
    /// </summary>
    public void SingleShotRelease()
    {
        singlgShotWaiting = false;
        addBulletFinish = false;
        OnAim(false);
    }

    /// <summary>
    /// Nothing fires during bullet time, and the release is then dropped rather than deferred.
    /// </summary>
    void onRelease()
    {
        if (PhysxConfiguration.Instance.InBulletTime)
        {
            return;
        }

        switch (shootData.gunType)
        {
            // RPG fires only if this hold reached aiming, then closes the scope and blocks input
            // until reload.
            case GunShootType.RPG:
                if (inLevel)
                {
                    addBulletFinish = false;
                    OnAim(false);
                    BulletManager.Instance.Fire(shootData);
                }
                break;
            // Single shot leaves the scope open; the later SingleShotRelease call closes it.
            case GunShootType.Single_Shot:
                if (inLevel)
                {
                    singlgShotWaiting = true;

                    BulletManager.Instance.Fire(shootData);

                }
                break;
            case GunShootType.Semi_Automatic:
                {
                    // Capacity is read before firing, so a value of 1 means this shot empties the
                    // gun: the scope closes and input is blocked until bullets reset. At 0 nothing
                    // fires.
                    int capacity = GunManager.GetInstance().GetCapacity();
                    if (capacity > 0)
                    {
                        BulletManager.Instance.Fire(shootData);
                    }
                    if (capacity == 1)
                    {
                        addBulletFinish = false;
                        OnAim(false);
                    }
                }
                break;
            // Lifting the finger stops automatic fire; the scope closes only if a press opened it
            // and it is still open.
            case GunShootType.Automatic:
                autoShooting = false;

                if (inLevel && onAim)
                {
                    AutomaticCloseAim();
                }
                break;
        }
    }

    /// <summary>
    /// AnimUpdate runs before the bullet-time return, so the aiming animation keeps timing during
    /// bullet time while automatic fire pauses.
    /// </summary>
    void Update()
    {
        AnimUpdate();

        if (PhysxConfiguration.Instance.InBulletTime)
        {
            return;
        }

        // Fires once per firingRate seconds of hold, restarting at zero so leftover time is
        // dropped: with 0.1 and 0.03 s frames a shot lands at 0.12 s and the next count starts
        // fresh.
        if (autoShooting)
        {
            autoShootingTime += Time.deltaTime;
            if (autoShootingTime >= shootData.firingRate)
            {
                autoShootingTime = 0;
                int capacity = GunManager.GetInstance().GetCapacity();
                if (capacity > 0)
                {
                    BulletManager.Instance.Fire(shootData);
                    ShakeCamera();
                }
                if (capacity == 1)
                {
                    addBulletFinish = false;
                    OnAim(false);
                    autoShooting = false;
                }
            }
        }
    }

    bool animTouching;
    /// <summary>
    /// Aims directly when already aiming, in the editor, or when the animation is shorter than 0.1
    /// s; otherwise AnimUpdate completes the press later.
    /// </summary>
    void onTouchAnim()
    {
        if (mapEditing)
        {
            onTouch();
            return;
        }
        if (onAim || shootData.animTotalTime < 0.1f)
        {
            onTouch();
            return;
        }

        GunManager.GetInstance().PlayAimingAni(shootData.animScale);

        animTouching = true;
        animLocalTime = 0;
    }

    void animSucceed()
    {
        animTouching = false;
        onTouch();
    }

    private float animLocalTime;
    /// <summary>
    /// Once elapsed time exceeds animTotalTime the press becomes a real aim through animSucceed.
    /// </summary>
    void AnimUpdate()
    {
        if (animTouching)
        {
            animLocalTime += Time.deltaTime;
            if (animLocalTime > shootData.animTotalTime)
            {
                animSucceed();
            }
        }
    }

    /// <summary>
    /// Skipped after CloseAim. In the editor it fires and closes at once. During the raise
    /// animation it reverses the animation from the point reached instead of firing: releasing at
    /// 0.15 s of a 0.3 s animation passes 0.5.
    /// </summary>
    void onReleaseAnim()
    {
        if (jumpRelease)
        {
            return;
        }
        if (mapEditing)
        {
            onRelease();
            SingleShotRelease();
            return;
        }
        if (animTouching)
        {
            GunManager.GetInstance().RevertAimingAni(-shootData.animScale, (animLocalTime) / shootData.animTotalTime);
            animTouching = false;
        }
        else
        {
            onRelease();
        }
    }

    /// <summary>
    /// Shake times of 0.001 s or less are treated as no shake.
    /// </summary>
    void ShakeCamera()
    {
        if (shootData.shakeTime > 0.001)
        {
            shootCamera.transform.DOShakePosition(shootData.shakeTime, shootData.shakeRange);
        }
    }

    void AutomaticOpenAim()
    {
        OnAim(true);
        if (isGatling)
        {
            PhysxConfiguration.Instance.Gatling_Audio.Play();
        }
        if (centerAim)
        {
            aimAim.rectTransform.DOScale(Vector3.one * ConstantsInfoStatic.GunAutomaticAimScale, ConstantsInfoStatic.GunAutomaticAimTime);
        }
    }

    /// <summary>
    /// With the centred crosshair the scope stays open until the shrink tween completes, and only
    /// then closes.
    /// </summary>
    void AutomaticCloseAim()
    {
        if (isGatling)
        {
            PhysxConfiguration.Instance.Gatling_Audio.Stop();
        }
        if (centerAim)
        {
            aimAim.rectTransform.DOScale(Vector3.one, ConstantsInfoStatic.GunAutomaticAimTime).OnComplete(new TweenCallback(() =>
            {
                OnAim(false);
            }));
        }
        else
        {
            OnAim(false);
        }
    }

    bool jumpRelease;

    /// <summary>
    /// Closes the scope and makes the current press's release do nothing, so no shot fires; the
    /// next press clears the flag.
    /// </summary>
    public void CloseAim()
    {
        jumpRelease = true;
        OnAim(false);
    }

    bool skipTouch;

    /// <summary>
    /// CanTouch checks this flag first, so it blocks new presses even in the map editor.
    /// </summary>
    public void SkipTouch()
    {
        skipTouch = true;
    }

    public void ResumeTouch()
    {
        skipTouch = false;
    }
}
