/*
 * Moves an airplane or truck enemy along Bezier splines built from data and tracks its life and
 * damage numbers. InitData builds an enter spline, a list of path splines and an exit spline under
 * a root and places the object at the enter start. StartMove then lets Update step through the
 * enter, looping path and exit phases, and the path phase ends when the fly time runs out. Hurt
 * subtracts damage, carries it across several life bars for airplanes, drops coins at fifths of
 * total life lost and tells the airplane or truck manager at half life and at death.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlyerControl : MonoBehaviour
{
	public static string[] Life_icons = new string[]
	{
		"r",
		"o",
		"y",
		"g",
		"b",
		"p"
	};

	protected FlyerData _flyerData;

	public int FloorRelationId = -1;

	public EnemyType enemyType;

	protected Transform _role;

	protected Animator _ani;

	/// <summary>
	/// Path splines followed in order during the line phase, wrapping back to the first; filled by
	/// InitData.
	/// </summary>
	protected List<BezierLineData> _splineDatas = new List<BezierLineData>();

	protected float _forwardPos = -1f;

	protected bool _move;

	/// <summary>
	/// Root of the status UI, set by RoleManager.CreateStateRoot; damage numbers spawn under it and
	/// UpdateGlobal turns it toward the gun.
	/// </summary>
	public Transform UIparent;

	public Transform LifeUIparent;

	public tk2dClippedSprite LifeUISpr;

	/// <summary>
	/// Damage of the latest Hurt call that got past the numLife check.
	/// </summary>
	public float curHurt;

	/// <summary>
	/// Life bars left; airplanes lose one each time attrLife falls to zero, trucks keep 1.
	/// </summary>
	public int numLife = 6;

	/// <summary>
	/// Life per bar; attrLife is the current bar's remainder and is refilled by this amount when a
	/// bar is used up.
	/// </summary>
	public float attrMaxLife = 100f;

	public float attrLife = 100f;

	protected BezierLineData _enterSpline;

	protected BezierLineData _exitSpline;

	/// <summary>
	/// Phase flags; Update runs the first one that is set, in the order enter, line, exit.
	/// </summary>
	private bool enter;

	private bool line;

	private bool exit;

	/// <summary>
	/// Seconds left to pause before moving along the current path spline.
	/// </summary>
	protected float _waitTime;

	/// <summary>
	/// Seconds left in the path phase, copied from the data's fly time; at zero the flyer heads for
	/// the exit spline.
	/// </summary>
	private float _flyTime;

	/// <summary>
	/// Index into _splineDatas of the spline being followed; wraps to 0 after the last.
	/// </summary>
	private int _curIndex;

	/// <summary>
	/// Bar count given at init, used with attrMaxLife as the full life for the coin and half-life
	/// thresholds; 0 for trucks.
	/// </summary>
	private int numMaxLife;

	/// <summary>
	/// Next fifth threshold to cross, from 1 to 5; each step drops coins once.
	/// </summary>
	private int percentBlood = 1;

	/// <summary>
	/// Set when the half-life event has fired, so it fires only once per init.
	/// </summary>
	private bool halfBlood;

	public FlyerData FlyerData
	{
		get
		{
			return this._flyerData;
		}
	}

	public bool Move
	{
		get
		{
			return this._move;
		}
		set
		{
			this._move = value;
		}
	}

	/// <summary>
	/// Clips the sprite width to the fraction cur/max, so 30 of 100 keeps 0.3 of it.
	/// </summary>
	public void SetLife(float cur, float max)
	{
		if (this.LifeUISpr != null)
		{
			this.LifeUISpr.ClipRect = new Rect(0f, 0f, cur / max, 1f);
		}
	}

	/// <summary>
	/// Hides only the life group, leaving the rest of UIparent, such as damage numbers, visible.
	/// </summary>
	public void HideLife()
	{
		if (this.LifeUIparent != null)
		{
			this.LifeUIparent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Hides the whole status UI, including damage numbers spawned under it.
	/// </summary>
	public void HideLifeBar()
	{
		if (this.UIparent != null)
		{
			this.UIparent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Spawns a damage number, scales its Offset child to 1 with the shooting camera on and 4
	/// otherwise, floats it one unit up over 0.5 seconds and schedules its removal.
	/// </summary>
	protected void HurtShow(float hurt, bool isDrone, bool isCrit)
	{
		// The cast truncates the damage, so 9.8 shows as 9 in the one-digit prefab.
		GameObject gameObject = this.CreateHurtRoot((int)hurt, isDrone, isCrit);
		if (gameObject != null)
		{
			Transform HUIparent = gameObject.transform.Find("Offset");
			if (PhysxConfiguration.Instance.ShootCamera.enabled)
			{
				HUIparent.localScale = Vector3.one;
			}
			else
			{
				HUIparent.localScale = Vector3.one * 4f;
			}
			Vector3 toPos = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 1f, gameObject.transform.localPosition.z);
			DOTween.To(() => gameObject.transform.localPosition, delegate(Vector3 p)
			{
				gameObject.transform.localPosition = p;
			}, toPos, 0.5f).OnUpdate(delegate
			{
				// Reapplied on every tween update so a camera switch during the float changes the
				// scale at once.
				if (PhysxConfiguration.Instance.ShootCamera.enabled)
				{
					HUIparent.localScale = Vector3.one;
				}
				else
				{
					HUIparent.localScale = Vector3.one * 4f;
				}
			});
			// The destroy coroutine runs on the shared CoroutineManger, not on this component, and
			// its 0.5 second wait matches the tween length.
			SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(this.ResetHurtShow(gameObject));
		}
	}

	/// <summary>
	/// Picks the prefab by the digit count of hurt, positions and faces it, then sets each numbered
	/// digit child's sprite; returns null when SpwanSingle gives nothing.
	/// </summary>
	protected GameObject CreateHurtRoot(int hurt, bool isDrone, bool isCrit)
	{
		GameObject gameObject = null;
		// One to five digit prefabs: 7 uses HURT1, 345 uses HURT3, and 10000 or more all use
		// HURT5, whose digits GetSprName caps at 99999.
		if (hurt < 10)
		{
			gameObject = ResDataManager.SpwanSingle(Global.RES_ID_HURT1, this.UIparent);
		}
		else if (hurt < 100)
		{
			gameObject = ResDataManager.SpwanSingle(Global.RES_ID_HURT2, this.UIparent);
		}
		else if (hurt < 1000)
		{
			gameObject = ResDataManager.SpwanSingle(Global.RES_ID_HURT3, this.UIparent);
		}
		else if (hurt < 10000)
		{
			gameObject = ResDataManager.SpwanSingle(Global.RES_ID_HURT4, this.UIparent);
		}
		else
		{
			gameObject = ResDataManager.SpwanSingle(Global.RES_ID_HURT5, this.UIparent);
		}
		if (gameObject == null)
		{
			return null;
		}
		gameObject.SetActive(true);
		// Faces the number along the gun's forward direction, like the life bar.
		gameObject.transform.forward = GunManager.Forward;
		gameObject.transform.localScale = Vector3.one;
		if (isDrone)
		{
			// Drone hits are scattered within ±5 on x and ±2 on y.
			gameObject.transform.localPosition = new Vector3(BXRandomUtil.Range(-5f, 5f), BXRandomUtil.Range(-2f, 2f), 0f);
		}
		else
		{
			gameObject.transform.localPosition = Vector3.zero;
		}
		Transform transform = gameObject.transform.Find("Offset");
		// Child i of Offset is named by its index and shows the digit at 10^i, so for 345 child 0
		// shows 5, child 1 shows 4 and child 2 shows 3.
		for (int i = 0; i < transform.childCount; i++)
		{
			tk2dSprite component = transform.Find(i.ToString()).GetComponent<tk2dSprite>();
			if (component != null)
			{
				component.gameObject.SetActive(true);
				string sprName = this.GetSprName(hurt, i);
				string spriteName = sprName;
				// The prefix picks the sprite set: wb for drone crits, w for drone hits, b for
				// other crits, none otherwise; a crit of 345 gives b5, b4, b3.
				if (isDrone)
				{
					if (isCrit)
					{
						spriteName = "wb" + sprName;
					}
					else
					{
						spriteName = "w" + sprName;
					}
				}
				else if (isCrit)
				{
					spriteName = "b" + sprName;
				}
				else
				{
					spriteName = sprName;
				}
				component.SetSprite(spriteName);
			}
		}
		return gameObject;
	}

	/// <summary>
	/// Returns the digit at position index, counting from the ones place, after capping at 99999;
	/// for 12345 and index 2 it divides twice to 123 and returns 3.
	/// </summary>
	public string GetSprName(int hurt, int index)
	{
		if (hurt > 99999)
		{
			hurt = 99999;
		}
		for (int i = 0; i < index; i++)
		{
			hurt /= 10;
		}
		return (hurt % 10).ToString();
	}

	/// <summary>
	/// Destroys the number after the same 0.5 seconds its float tween takes.
	/// </summary>
	protected IEnumerator ResetHurtShow(GameObject obj)
	{
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(obj);
		yield break;
	}

	/// <summary>
	/// Outside battle the UI is left as is; during battle it is turned along the gun's forward and
	/// its roll is zeroed so the bar stays level.
	/// </summary>
	public void UpdateGlobal()
	{
		if (!Global.IsGameState(GameState.Battle))
		{
			return;
		}
		if (this.UIparent != null)
		{
			this.UIparent.forward = GunManager.Forward;
			Vector3 localEulerAngles = this.UIparent.localEulerAngles;
			this.UIparent.localEulerAngles = new Vector3(localEulerAngles.x, localEulerAngles.y, 0f);
		}
	}

	/// <summary>
	/// Trucks get one bar holding the full life and numMaxLife 0, which makes the coin and
	/// half-life thresholds in Hurt zero, so they are crossed only once attrLife drops below zero.
	/// </summary>
	public void InitTruckLife(float life)
	{
		this.percentBlood = 1;
		this.halfBlood = false;
		this.numMaxLife = 0;
		this.numLife = 1;
		this.attrMaxLife = life;
		this.attrLife = life;
	}

	/// <summary>
	/// Resets the coin and half-life progress and gives num bars of life each; the full life is num
	/// times life, so 6 bars of 100 make 600.
	/// </summary>
	public void InitFlyerLife(int num, float life)
	{
		this.percentBlood = 1;
		this.halfBlood = false;
		this.numMaxLife = num;
		this.numLife = num;
		this.attrMaxLife = life;
		this.attrLife = life;
	}

	/// <summary>
	/// Needs InitFlyerLife or InitTruckLife first. Truck damage numbers show before the numLife
	/// check, and an airplane with no bars left returns unchanged.
	/// </summary>
	public void Hurt(float hurt, bool isDrone = false, bool isCrit = false)
	{
		if (this.enemyType == EnemyType.Truck)
		{
			this.HurtShow(hurt, isDrone, isCrit);
		}
		if (this.numLife <= 0)
		{
			return;
		}
		this.curHurt = hurt;
		this.attrLife -= this.curHurt;
		// Airplanes spill damage over bars; trucks just redraw their single bar.
		if (this.enemyType == EnemyType.Airplane)
		{
			this.ReduceLife();
		}
		else if (this.enemyType == EnemyType.Truck)
		{
			this.SetLife(this.attrLife, this.attrMaxLife);
		}
		// Life left over all bars: with 3 bars of 100 left and 40 in the current one, (3 - 1) *
		// 100 + 40 = 240.
		float totalLife = (this.numLife - 1) * this.attrMaxLife + this.attrLife;
		// At most one fifth is crossed per call, even if one hit passes several; with 600 full
		// life, falling to 470 passes 600 * 0.8 = 480, so percentBlood becomes 2 and the next drop
		// waits for 360.
		if (this.percentBlood < 5 && this.numMaxLife * this.attrMaxLife * (1f - this.percentBlood / 5f) > totalLife)
		{
			this.percentBlood++;
			SingleBase<CoinFlyManager>.Instance().SpawnGoldAndDrop(base.transform.position, ConstantsInfoStatic.FlyerCoinsPercent, ConstantsInfoStatic.FlyerLifeGoldNum);
		}
		if (!this.halfBlood && this.numMaxLife * this.attrMaxLife * 0.5f > totalLife)
		{
			this.halfBlood = true;
			if (this.enemyType == EnemyType.Airplane)
			{
				AirplaneManager.Instance.AirHalf(base.gameObject);
			}
			else if (this.enemyType == EnemyType.Truck)
			{
				TruckManager.Instance.TruckHalf(base.gameObject);
			}
		}
		// Airplanes drop when the last bar is gone; because a truck's numLife stays 1, every hit
		// that leaves its attrLife at or below zero calls TruckBoom.
		if (this.enemyType == EnemyType.Airplane)
		{
			if (this.numLife <= 0)
			{
				AirplaneManager.Instance.AirDrop(base.gameObject);
			}
		}
		else if (this.enemyType == EnemyType.Truck && this.attrLife <= 0f)
		{
			TruckManager.Instance.TruckBoom(base.gameObject);
		}
		if (this.enemyType == EnemyType.Airplane)
		{
			NotificationCenter.DefaultCenter().PostNotification("flyer_hurt");
		}
	}

	/// <summary>
	/// Takes whole bars while the current one is at or below zero: 3 bars with 20 left and a 150
	/// hit give -130, then 2 bars at -30, then 1 bar at 70. A hit that ends the last bar leaves
	/// numLife at 0 with attrLife refilled.
	/// </summary>
	private void ReduceLife()
	{
		if (this.attrLife <= 0f)
		{
			this.numLife--;
			this.attrLife += this.attrMaxLife;
			this.ReduceLife();
		}
	}

	/// <summary>
	/// Copies the line settings into a new BezierLineData and builds a pathLine GameObject with a
	/// Bezier3DSpline under root from the stored curve, orientations, auto-knot flags, length and
	/// transform; null data gives null.
	/// </summary>
	private BezierLineData InitBSLine(BezierLineCopyData data, Transform root)
	{
		if (data == null)
		{
			return null;
		}
		BezierLineData bezierLineData = new BezierLineData();
		bezierLineData.CopyValue(data);
		BezierSpline curve = data.curve;
		GameObject gameObject = new GameObject("pathLine");
		gameObject.transform.SetParent(root);
		Bezier3DSpline bezier3DSpline = gameObject.AddComponent<Bezier3DSpline>();
		bezier3DSpline.SetClosed(curve.closed);
		bezier3DSpline.SetCacheDensity(curve.cacheDensity);
		// Indices up to recordCurveCount are overwritten with SetCurve and later ones are added:
		// an open curve of 3 sets 0 and adds 1 and 2, while a closed one sets 0 and 1 and adds 2.
		int recordCurveCount = 0;
		if (curve.closed)
		{
			recordCurveCount++;
		}
		for (int i = 0; i < curve.curves.Count; i++)
		{
			BezierCurve bezierCurve = curve.curves[i];
			Bezier3DCurve instance = new Bezier3DCurve(bezierCurve.a.ToV3(), bezierCurve.b.ToV3(), bezierCurve.c.ToV3(), bezierCurve.d.ToV3(), curve.curves.Count);
			if (i > recordCurveCount)
			{
				bezier3DSpline.AddCurve(instance);
			}
			else
			{
				bezier3DSpline.SetCurve(i, instance);
			}
		}
		bezier3DSpline.orientations.Clear();
		curve.quaternions.ForEach(delegate(ProptoVector4 temp)
		{
			bezier3DSpline.orientations.Add(temp.ToQuaternion());
		});
		bezier3DSpline.AutoKnot.Clear();
		bezier3DSpline.AutoKnot.AddRange(curve.auto);
		bezier3DSpline.TotalLength = curve.totalLength;
		bezier3DSpline.transform.localPosition = curve.localPosition.ToV3();
		bezier3DSpline.transform.localScale = curve.localScale.ToV3();
		bezier3DSpline.transform.rotation = curve.localQuaternion.ToQuaternion();
		bezier3DSpline.Flip();
		bezier3DSpline.Flip();
		bezierLineData._spline = bezier3DSpline;
		return bezierLineData;
	}

	/// <summary>
	/// Null data leaves the flyer uninitialised. The path list is appended to, so a second call
	/// adds a second set of paths; each spline's GameObject is parented under root.
	/// </summary>
	public void InitData(FlyerData data, Transform root)
	{
		if (data == null)
		{
			return;
		}
		this._flyerData = data;
		this._enterSpline = this.InitBSLine(data._enterSpline, root);
		for (int i = 0; i < data._splineDatas.Count; i++)
		{
			this._splineDatas.Add(this.InitBSLine(data._splineDatas[i], root));
		}
		this._exitSpline = this.InitBSLine(data._exitSpline, root);
		this._flyTime = this._flyerData._flyTime;
		this.InitPos();
	}

	/// <summary>
	/// Places the object at the start and orientation of the enter spline when there is one and
	/// shows the idle animation.
	/// </summary>
	public void InitPos()
	{
		this._role = base.transform;
		if (this._role != null)
		{
			this._ani = this._role.GetComponentInChildren<Animator>();
		}
		if (this._role != null && this._enterSpline != null)
		{
			this._role.position = this._enterSpline._spline.GetPoint(0f);
			this._role.rotation = this._enterSpline._spline.GetOrientation(0f);
		}
		this.PlayStandAni();
	}

	/// <summary>
	/// Begins from the enter phase; needs InitData first so the splines and fly time are set.
	/// </summary>
	public void StartMove()
	{
		this.Move = true;
		this.enter = true;
		this.PlayMoveAni();
	}

	/// <summary>
	/// Unlike StartMove, leaves the phase flags alone, so a paused flyer continues where it
	/// stopped.
	/// </summary>
	public void ResumeMove()
	{
		this.Move = true;
		this.PlayMoveAni();
	}

	/// <summary>
	/// Freezes movement; Update still keeps the UI facing the gun.
	/// </summary>
	public void StopMove()
	{
		this.Move = false;
		this.PlayStandAni();
	}

	/// <summary>
	/// UpdateGlobal runs even when stopped. The fly time counts down only while moving, waits
	/// included, and once it is spent each frame goes to UpdateTurnExit until the exit spline's
	/// start is reached.
	/// </summary>
	private void Update()
	{
		this.UpdateGlobal();
		if (!this.Move)
		{
			return;
		}
		if (this.enter)
		{
			this.UpdateMoveEnter();
			return;
		}
		if (this.line)
		{
			this._flyTime -= Time.deltaTime;
			if (this._flyTime <= 0f)
			{
				this.UpdateTurnExit();
			}
			else
			{
				this.UpdateMoveStage();
			}
			return;
		}
		if (this.exit)
		{
			this.UpdateMoveExit();
		}
	}

	private void UpdateMoveEnter()
	{
		// A flyer without an enter spline starts on its paths at once.
		if (this._enterSpline == null)
		{
			this.enter = false;
			this.line = true;
		}
		else if (this._role != null && this._flyerData != null && this._enterSpline._spline != null)
		{
			// Advances by speed per second, backwards when _forward is false; at speed 5 a 20 unit
			// spline ends after 4 seconds.
			this._enterSpline._movePos += ((!this._enterSpline._forward) ? (-this._enterSpline._speed) : this._enterSpline._speed) * Time.deltaTime;
			if (this.SetPosByLine(this._enterSpline._movePos, this._role, this._enterSpline._spline))
			{
				this.enter = false;
				this.line = true;
			}
		}
	}

	/// <summary>
	/// Clamps the position at the spline length, keeps the object's current height and follows the
	/// spline only in x and z; returns true once the end is reached.
	/// </summary>
	private bool SetPosByLine(float pos, Transform role, Bezier3DSpline spline)
	{
		if (spline == null)
		{
			return false;
		}
		pos = Mathf.Min(pos, spline.totalLength);
		bool result = this.ResetOnewayPos(pos, spline);
		Vector3 point = spline.GetPoint(pos);
		point = new Vector3(point.x, role.position.y, point.z);
		role.position = point;
		role.rotation = spline.GetOrientation(pos);
		return result;
	}

	/// <summary>
	/// When the exit spline ends, the flyer idles and is handed to AirplaneManager.AirFaraway; all
	/// phase flags are then false, so Update only keeps the UI aligned.
	/// </summary>
	private void UpdateMoveExit()
	{
		if (this._role != null && this._flyerData != null && this._exitSpline != null)
		{
			this._exitSpline._movePos += ((!this._exitSpline._forward) ? (-this._exitSpline._speed) : this._exitSpline._speed) * Time.deltaTime;
			if (this.SetPosByLine(this._exitSpline._movePos, this._role, this._exitSpline._spline))
			{
				this.exit = false;
				this.PlayStandAni();
				AirplaneManager.Instance.AirFaraway(this);
			}
		}
	}

	/// <summary>
	/// Flies straight toward the exit spline's start at _exitSpeed units per second in x and z,
	/// keeping its height, and switches to the exit phase once within 0.5 units.
	/// </summary>
	private void UpdateTurnExit()
	{
		if (this._exitSpline != null && this._role != null && this._flyerData != null)
		{
			Vector3 point = this._exitSpline._spline.GetPoint(0f);
			if (Vector3.Distance(this._role.position, point) <= 0.5f)
			{
				this.enter = false;
				this.line = false;
				this.exit = true;
				return;
			}
			Vector3 direction = Vector3.Normalize(point - this._role.position);
			this._role.transform.forward = direction;
			float dx = direction.x * Time.deltaTime * this._flyerData._exitSpeed;
			float dz = direction.z * Time.deltaTime * this._flyerData._exitSpeed;
			this._role.position = new Vector3(this._role.position.x + dx, this._role.position.y, this._role.position.z + dz);
		}
	}

	/// <summary>
	/// Path speeds are divided by 1.57, so speed 3.14 moves 2 units per second. At a spline's end
	/// its position resets to 0, its wait time is loaded and the index moves on, wrapping to 0.
	/// </summary>
	private void UpdateMoveStage()
	{
		if (this._role != null && this._flyerData != null && this._splineDatas != null)
		{
			BezierLineData bezierLineData = this._splineDatas[this._curIndex];
			if (this._waitTime <= 0f)
			{
				float step = Time.deltaTime / 1.57f;
				bezierLineData._movePos += ((!bezierLineData._forward) ? (-bezierLineData._speed) : bezierLineData._speed) * step;
				if (this.SetPos(this._role, bezierLineData))
				{
					bezierLineData._movePos = 0f;
					this._waitTime = bezierLineData._waitTime;
					this._curIndex++;
					if (this._curIndex >= this._splineDatas.Count)
					{
						this._curIndex = 0;
					}
					// Recursing in the same frame either starts the next spline at once when the
					// wait is 0 or takes this frame off the wait; the idle animation then plays
					// only if waiting continues.
					this.UpdateMoveStage();
					if (this._waitTime > 0f)
					{
						this.PlayStandAni();
					}
				}
			}
			else
			{
				// When the wait runs out the move animation restarts, and movement resumes on the
				// following frame.
				this._waitTime -= Time.deltaTime;
				if (this._waitTime <= 0f)
				{
					this.PlayMoveAni();
				}
			}
		}
	}

	/// <summary>
	/// Checks for the end against the unclamped position, then clamps at the spline length and
	/// places the object in x and z only.
	/// </summary>
	private bool SetPos(Transform role, BezierLineData splineData)
	{
		if (splineData == null)
		{
			return false;
		}
		bool result = this.ResetOnewayPos(splineData._movePos, splineData._spline);
		splineData._movePos = Mathf.Min(splineData._movePos, splineData._spline.totalLength);
		Vector3 point = splineData._spline.GetPoint(splineData._movePos);
		role.position = new Vector3(point.x, role.position.y, point.z);
		role.rotation = splineData._spline.GetOrientation(splineData._movePos);
		if (!splineData._forward)
		{
			// Backward travel turns the object 180 degrees about y from the spline orientation.
			role.Rotate(new Vector3(0f, 180f, 0f));
		}
		return result;
	}

	/// <summary>
	/// True once the distance travelled either way reaches the spline length: with length 20, both
	/// -20 and 25 count as the end.
	/// </summary>
	private bool ResetOnewayPos(float pos, Bezier3DSpline spline)
	{
		if (Mathf.Abs(pos) >= spline.totalLength)
		{
			pos = spline.totalLength;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Without an AirPlane_Copter component the sound call throws; the exception is logged and the
	/// animation has already been started.
	/// </summary>
	public void PlayMoveAni()
	{
		if (this._ani != null)
		{
			this._ani.Play("move");
		}
		if (AudioManager.IsSoundOn)
		{
			try
			{
				base.transform.GetComponent<AirPlane_Copter>().Play();
			}
			catch (Exception ex)
			{
				Debug.LogError("e:" + ex);
			}
		}
	}

	public void PlayStandAni()
	{
		if (this._ani != null)
		{
			this._ani.Play("idle");
		}
		if (AudioManager.IsSoundOn)
		{
			try
			{
				base.transform.GetComponent<AirPlane_Copter>().Stop();
			}
			catch (Exception ex)
			{
				Debug.LogError("e:" + ex);
			}
		}
	}

	/// <summary>
	/// Only the animation changes; the AirPlane_Copter sound is left as is.
	/// </summary>
	public void PlayDieAni()
	{
		if (this._ani != null)
		{
			this._ani.Play("die");
		}
	}

	/// <summary>
	/// Drops references and resets the movement state and path list.
	/// </summary>
	private void OnDestroy()
	{
		this._role = null;
		this._ani = null;
		this._flyerData = null;
		this._enterSpline = null;
		this._splineDatas.Clear();
		this._exitSpline = null;
		this._forwardPos = -1f;
		this._waitTime = 0f;
		this._move = false;
		this.enter = false;
		this.exit = false;
		this.line = false;
		this._flyTime = 0f;
		this._curIndex = 0;
	}
}
