/*
 * Flies a drone out of its port along a Bezier path, hovers near a chosen target to shoot it, then
 * returns and retraces the path to its start. Update acts each frame on droneState: Go advances
 * along the spline, Battle seeks and fights, Back flies straight to the saved port pose, Fall
 * reverses along the spline, and Wait polls for a new target. InitData must run first, because
 * Update does nothing while the spline or data is null. The fields target and enemyType are set by
 * TrySeekTarget and read by IsAlive, CalcBattle and CalcHurt, so they must always be changed
 * together.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ProtoBuf;

#region

using UnityEngine;

#endregion

public class DroneControl : MonoBehaviour
{
	/// <summary>
	/// Duration of the turn toward a target and of the turn back toward the port; the arrival and
	/// landing turns use 1 second instead.
	/// </summary>
	private static float rotationTime = 0.5f;

	public DroneInfoPO _info;
	private Transform _role;
	private Animator _ani;
	private AudioSource _audio;

	private DroneState droneState;


	/// <summary>
	/// InitConfig looks up DroneInfoPO by this id and overwrites most of the defaults below.
	/// </summary>
	private int configId = DroneManager.DEF_DRONE;

	private float _speed = 10f;
	private float _hangSpeed = 5f;
	private float _bulletCell = 2f; //子弹间隔
	private float _bulletHurt = 10f;
	private float _distanceHigh = 9f;
	private float _distanceFar = 6f;
	private float _energyConsume = 2f; //能量消耗
	private float _criticalRatio = 0.2f; //暴击概率
	private float _criticalMulti = 2f; //暴击伤害倍数
	private int _shootAudioResId = 8225;

	/// <summary>
	/// Changed by _speedAdd once per frame, not per second: on Go it climbs from 1 to _speed, so
	/// reaching 10 takes 45 frames; on Fall it drops back toward 1.
	/// </summary>
	private float _moveSpeed = 1f; //离开和进入加速
	private float _speedAdd = 0.2f;

	//电量检测
	private bool checkBattery = true;
	private DroneData _droneData;

	private Bezier3DSpline _spline;

	/// <summary>
	/// Distance travelled along the spline, snapped to totalLength at the end of Go and to 0 at the
	/// end of Fall.
	/// </summary>
	private float _movePos;
	private EnemyType enemyType;
	private Transform target;
	private float bulletLocaltime;
	/// <summary>
	/// Captured in InitMove where the Go leg ends; Back flies here in a straight line rather than
	/// along the spline.
	/// </summary>
	private Vector3 portPos;
	private Quaternion portRot;

	/// <summary>
	/// One-shot flags so each DOTween rotation starts once instead of every frame; backPort is
	/// re-armed when the turn toward the target completes.
	/// </summary>
	private bool leavePort = true;
	private bool ariveRole = true;
	private bool backPort = true;

	/// <summary>
	/// While set, CalcBattle only glides at hover speed toward the new hover point and does not
	/// fire.
	/// </summary>
	private bool changeRole; //换目标了
	/// <summary>
	/// Chooses the full speed over the hover speed when approaching; cleared when the target is
	/// lost mid-battle.
	/// </summary>
	private bool crushToRole = true;

	//流程判断
	//上一层的关卡数
	private int currentLevel;

	/// <summary>
	/// A null data leaves the drone inert. The spline is built before InitPos because InitPos
	/// places the drone on its start point.
	/// </summary>
	public void InitData(DroneData data, Transform root)
	{
		if (data == null)
			return;

		_droneData = data;
		_spline = InitBSLine(data.curve, root);
		InitPos();
		InitConfig();
	}

	/// <summary>
	/// Creates a "pathLine" object under root and copies the curves, orientations, auto-knot flags,
	/// length and transform from the serialized spline into it. Curves at indexes up to
	/// recordCurveCount overwrite existing slots and later ones are appended: when closed, indexes
	/// 0 and 1 are set; when open, only index 0 is.
	/// </summary>
	private Bezier3DSpline InitBSLine(BezierSpline dataLine, Transform root)
	{
		if (dataLine == null)
			return null;

		BezierSpline line = dataLine;

		GameObject lineParent = new GameObject("pathLine");
		lineParent.transform.SetParent(root);
		Bezier3DSpline bLine = lineParent.AddComponent<Bezier3DSpline>();

		bLine.SetClosed(line.closed);
		bLine.SetCacheDensity(line.cacheDensity);

		var recordCurveCount = 0;
		if (line.closed)
			recordCurveCount++;

		for (var i = 0; i < line.curves.Count; i++)
		{
			var temp = line.curves[i];
			var curve = new Bezier3DCurve(temp.a.ToV3(), temp.b.ToV3(), temp.c.ToV3(), temp.d.ToV3(), line.curves.Count);
			if (i > recordCurveCount)
				bLine.AddCurve(curve);
			else
				bLine.SetCurve(i, curve);
		}

		bLine.orientations.Clear();
		line.quaternions.ForEach(temp => { bLine.orientations.Add(temp.ToQuaternion()); });

		bLine.AutoKnot.Clear();
		bLine.AutoKnot.AddRange(line.auto);
		bLine.TotalLength = line.totalLength;
		bLine.transform.localPosition = line.localPosition.ToV3();
		bLine.transform.localScale = line.localScale.ToV3();
		bLine.transform.rotation = line.localQuaternion.ToQuaternion();

		bLine.Flip();
		bLine.Flip();
		return bLine;
	}

	/// <summary>
	/// Needs a child AudioSource, since its volume is set without a null check. When the drone is
	/// on the spline, it takes only the y and w parts of the spline orientation and keeps its own x
	/// and z.
	/// </summary>
	public void InitPos()
	{
		_role = transform;
		if (_role != null)
		{
			_ani = _role.GetComponentInChildren<Animator>();
			_audio = _role.GetComponentInChildren<AudioSource>();
			_audio.volume = ConstantsInfoStatic.DroneAudioVolume;
		}

		if (_role != null && _spline != null)
		{
			Mathf.Repeat(0, _spline.totalLength);
			_role.position = _spline.GetPoint(0);
			var temp = _spline.GetOrientation(0);
			_role.rotation = new Quaternion(_role.rotation.x, temp.y, _role.rotation.z, temp.w);
		}

		PlayIdleAni();
	}

	/// <summary>
	/// None and BulletTime have no case, so the drone stands still in those states.
	/// </summary>
	private void Update()
	{
		if (_role == null || _spline == null || _droneData == null)
			return;
		switch (droneState)
		{
			case DroneState.Go:
				UpdateStartMove();
				break;
			case DroneState.Battle:
				FindEnemyAndFight();
				break;
			case DroneState.Back:
				GoBackToPort();
				break;
			case DroneState.Fall:
				UpdateBackMove();
				break;
			case DroneState.Wait:
				TryResume();
				break;
		}
	}

	/// <summary>
	/// When SetPos reports that the spline end has been reached, InitMove switches the drone to
	/// Battle at that spot.
	/// </summary>
	private void UpdateStartMove()
	{
		if (_moveSpeed < _speed)
			_moveSpeed += _speedAdd;

		_movePos += (droneState == DroneState.Go ? _moveSpeed : -_moveSpeed) * Time.deltaTime;
		if (SetPos(_movePos))
			InitMove();
	}

	/// <summary>
	/// Runs in Fall and moves backward; once the position reaches 0.1 or less, StopMove ends the
	/// flight.
	/// </summary>
	private void UpdateBackMove()
	{
		if (_moveSpeed > 1f)
			_moveSpeed -= _speedAdd;

		_movePos += (droneState == DroneState.Go ? _moveSpeed : -_moveSpeed) * Time.deltaTime;
		if (SetPos(_movePos, false))
			StopMove();
	}

	/// <summary>
	/// The end check runs on the _movePos field before the copied pos is used, so the snapping
	/// takes effect in the field while pos itself is only capped at totalLength.
	/// </summary>
	private bool SetPos(float pos, bool start = true)
	{
		if (_spline != null)
		{
			bool isIn = start ? ResetStartPos(_spline) : ResetBackPos(_spline);
			pos = Mathf.Min(pos, _spline.totalLength);
			var position = _spline.GetPoint(pos);
			_role.position = new Vector3(position.x, position.y, position.z);
			var temp = _spline.GetOrientation(pos);
			_role.rotation = new Quaternion(_role.rotation.x, temp.y, _role.rotation.z, temp.w);
			return isIn;
		}

		return false;
	}

	private bool ResetStartPos(Bezier3DSpline spline)
	{
		if (_movePos >= spline.totalLength)
		{
			_movePos = spline.totalLength;
			return true;
		}

		return false;
	}

	private bool ResetBackPos(Bezier3DSpline spline)
	{
		if (_movePos <= 0.1f)
		{
			_movePos = 0f;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Launches only if some target exists. enemyType is cleared here, and SeekTarget in InitMove
	/// picks the type again when the outbound leg ends.
	/// </summary>
	public void StartMove()
	{
		TrySeekTarget();
		enemyType = EnemyType.None;
		if (target == null)
			return;

		droneState = DroneState.Go;
		PlayStartAni();
		if (AudioManager.IsSoundOn)
			_audio.Play();
	}

	/// <summary>
	/// A recall is accepted only from Battle or Wait; during Go, Back or Fall it is ignored.
	/// </summary>
	public void BackMove()
	{
		if (droneState == DroneState.Battle || droneState == DroneState.Wait)
			droneState = DroneState.Back;
	}

	/// <summary>
	/// Sets the state to None, so Update stops driving the drone until StartMove runs again.
	/// </summary>
	public void StopMove()
	{
		NotificationCenter.DefaultCenter().PostNotification("DRONE_CHANGE_STATE", DroneState.Fall);
		droneState = DroneState.None;
		PlayIdleAni();
		if (AudioManager.IsSoundOn)
			_audio.Stop();
	}

	//待机
	public void PlayIdleAni()
	{
		if (_ani != null)
			_ani.Play("idle");
	}

	//开始飞行
	public void PlayStartAni()
	{
		if (_ani != null)
			_ani.Play("flyUp");
	}

	//飞行
	public void PlayMoveAni()
	{
		if (_ani != null)
			_ani.Play("fly");
	}

	//待机
	public void PlayStandAni()
	{
		if (_ani != null)
			_ani.Play("flyDown");
	}

	private void OnDestroy()
	{
		_role = null;
		_ani = null;
		_droneData = null;
		_spline = null;
	}

	/// <summary>
	/// UpdateBulletHurt reads _info, so it must run after the lookup.
	/// </summary>
	private void InitConfig()
	{
		_info = PropertyManager.GetValue<DroneInfoPO>(configId);
		UpdateBulletHurt();
		_speed = _info.speed;
		_distanceHigh = _info.distanceY;
		_distanceFar = _info.distanceX;
		_energyConsume = _info.energyConsume;
		_criticalRatio = _info.criticalRatio;
		_criticalMulti = _info.criticalMulti;
		_shootAudioResId = _info.sound_fire;
		checkBattery = true;
	}

	/// <summary>
	/// The current pose becomes the port. currentLevel records the page, which WaitOrBack later
	/// compares against.
	/// </summary>
	private void InitMove()
	{
		droneState = DroneState.Battle;
		bulletLocaltime = 0f;
		SeekTarget();
		portPos = transform.position;
		portRot = transform.rotation;
		leavePort = true;
		ariveRole = true;
		changeRole = false;
		crushToRole = true;

		currentLevel = UserDataManager.User.page;

		//尝试执行完成{尝试无人机}任务
		TutorialManager.Instance().Drone_Try_Battery();
	}

	/// <summary>
	/// Resumes with crushToRole set, so the drone approaches the new target at full speed.
	/// </summary>
	public void ResumeWait()
	{
		if (droneState == DroneState.Wait)
		{
			SeekTarget();
			currentLevel = UserDataManager.User.page;
			crushToRole = true;
			droneState = DroneState.Battle;
		}
	}

	/// <summary>
	/// Polled each frame in Wait. SeekTarget sets changeRole, so the drone first glides to the
	/// hover point.
	/// </summary>
	private void TryResume()
	{
		if (droneState == DroneState.Wait)
		{
			SeekTarget();
			if (target != null)
				droneState = DroneState.Battle;
		}
	}

	//更换等待和撤回
	public void WaitOrBack()
	{
		if (currentLevel == LevelDataManager.Instance().CurLevelPageNum() - 1)
			droneState = DroneState.Back;
		else
			droneState = DroneState.Wait;
	}

	/// <summary>
	/// The battery is checked every frame while checkBattery is set. An empty battery sends the
	/// drone Back once, and the check stays off until the next shot or InitConfig.
	/// </summary>
	private void FindEnemyAndFight()
	{
		if (checkBattery && !UserDataManager.IsDroneDatteryEnergy())
		{
			checkBattery = false;
			droneState = DroneState.Back;
			return;
		}

		if (target == null || !IsAlive())
		{
			crushToRole = false;
			SeekTarget();
		}

		if (target == null)
		{
			WaitOrBack();
			return;
		}

		CalcBattle();
	}

	/// <summary>
	/// Aims 1 unit above the target. The flight time is distance / FlyerEffectSpeed, so 20 units at
	/// a speed of 40 take 0.5 s.
	/// </summary>
	private void ShootEffect()
	{
		Vector3 start = transform.position;
		Vector3 end = target.position;
		end.y += 1f;

		Vector3 temp = end - start;
		float moveTime = temp.magnitude / ConstantsInfoStatic.FlyerEffectSpeed;

		Transform effect = EffectManager.GetInstance().GetEffect(Global.DRONW_EFFECT_BULLET, start);
		Transform aimed = target;

		effect.DOMove(end, moveTime).OnComplete(() =>
		{
			EffectManager.GetInstance().Despawn(effect);
			PropEffectManager.Instance.PlayBullet(end);
			// Damage is applied when the effect lands, not when the shot is fired, and only to the
			// target it was fired at, if that is still the drone's live target.
			if (aimed != null && aimed == target)
				CalcHurt();
		});
	}


	/// <summary>
	/// Example: with atk 10, addAtk 2 and Hurt_level 3, the damage is 16; with bulletCell 2,
	/// addShootSpeed 0.1 and Firingrate_level 5, the interval is 1, but it is never below
	/// DroneShoottimeMin.
	/// </summary>
	public void UpdateBulletHurt()
	{
		_bulletHurt = _info.atk + _info.addAtk * UserDataManager.GetDroneDatteryData().Hurt_level; //子弹伤害
		_hangSpeed = _info.hangSpeed * (1 + _info.addHangSpeed * UserDataManager.GetDroneDatteryData().Power_level); //悬停速度
		_bulletCell = _info.bulletCell * (1 - _info.addShootSpeed * UserDataManager.GetDroneDatteryData().Firingrate_level); //射击间隔
		_bulletCell = Mathf.Max(_bulletCell, ConstantsInfoStatic.DroneShoottimeMin);
	}

	/// <summary>
	/// Nothing happens while bullet time is on, so shots that land then are lost. Example: with a
	/// ratio of 0.2, a roll below 0.2 turns 10 damage into 20 at multiplier 2.
	/// </summary>
	private void CalcHurt()
	{
		if (PhysxConfiguration.Instance.InBulletTime)
			return;

		float hurt = _bulletHurt;
		bool useCritical = false;
		if (BXRandomUtil.Range(0f, 1f) < _criticalRatio)
		{
			useCritical = true;
			//触发暴击
			hurt *= _criticalMulti;
		}

		switch (enemyType)
		{
			case EnemyType.Role:
				var phyRole = target.GetComponent<RoleControl>();
				// The tutorial callback fires when TryHurt returns true; Hurt is applied either
				// way.
				if (phyRole.TryHurt(hurt))
					TutorialManager.Instance().Drone_Try_Callback();

				phyRole.Hurt(hurt, true, useCritical);
				break;
			case EnemyType.Gold:
				CollisionManager.Instance.BreakableEffect(target.gameObject);
				TutorialManager.Instance().Drone_Try_Callback();
				break;
			case EnemyType.Airplane:
				AirplaneManager.Instance.AirHurt(target, hurt);
				break;
			case EnemyType.Truck:
				TruckManager.Instance.TruckHurt(target, hurt);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Priority is living roles, then golds, then flyers, then trucks. For roles and golds the one
	/// with the largest z wins; for flyers and trucks the first alive in list order wins. Any null
	/// transform in a list aborts with no target. An exception sets enemyType to None and leaves
	/// target as it was last assigned.
	/// </summary>
	private void TrySeekTarget()
	{
		try
		{
			var roleSource = PhysxRoleManager.Instance.Lives;
			if (roleSource.Count == 0)
			{
				target = null;
			}
			else
			{
				target = roleSource[0].RoleTransform;
				for (var i = 1; i < roleSource.Count; i++)
				{
					var temp = roleSource[i].RoleTransform;
					if (target == null || temp == null)
					{
						target = null;
						enemyType = EnemyType.None;
						return;
					}

					if (temp.position.z > target.position.z)
						target = temp;
				}

				enemyType = EnemyType.Role;
			}

			if (target == null)
			{
				var propSource = PropManager.Instance.Golds;
				if (propSource.Count > 0)
				{
					target = propSource[0];
					for (var i = 1; i < propSource.Count; i++)
					{
						Transform temp = propSource[i];
						if (target == null || temp == null)
						{
							target = null;
							enemyType = EnemyType.None;
							return;
						}

						if (temp.position.z > target.position.z)
							target = temp;
					}

					enemyType = EnemyType.Gold;
				}
			}

			if (target == null)
			{
				var airs = SingleBase<RoleManager>.Instance().Flyers;
				if (airs.Count > 0)
				{
					for (var i = 0; i < airs.Count; i++)
					{
						Transform temp = airs[i].transform;
						if (temp == null)
						{
							target = null;
							enemyType = EnemyType.None;
							return;
						}

						if (AirplaneManager.Instance.AirAlive(temp))
						{
							target = temp;
							enemyType = EnemyType.Airplane;
							break;
						}
					}
				}
			}

			if (target == null)
			{
				var trucks = SingleBase<RoleManager>.Instance().Trucks;
				if (trucks.Count > 0)
				{
					for (var i = 0; i < trucks.Count; i++)
					{
						Transform temp = trucks[i].transform;
						if (temp == null)
						{
							target = null;
							enemyType = EnemyType.None;
							return;
						}

						if (TruckManager.Instance.TruckAlive(temp))
						{
							target = temp;
							enemyType = EnemyType.Truck;
							break;
						}
					}
				}
			}
		}
		catch (Exception)
		{
			enemyType = EnemyType.None;
		}
	}

	/// <summary>
	/// Setting changeRole makes each new target be approached at hover speed before any firing.
	/// </summary>
	private void SeekTarget()
	{
		changeRole = true;
		enemyType = EnemyType.None;
		TrySeekTarget();
	}


	/// <summary>
	/// With enemyType None this returns false, which makes FindEnemyAndFight look for a target
	/// again.
	/// </summary>
	private bool IsAlive()
	{
		var res = false;
		switch (enemyType)
		{
			case EnemyType.Role:
				var phyRole = PhysxRoleManager.Instance.GetPhysxRole(target);
				res = phyRole != null && phyRole.IsAlive();
				break;
			case EnemyType.Gold:
				res = PropManager.Instance.GoldContains(target);
				break;
			case EnemyType.Airplane:
				res = AirplaneManager.Instance.AirAlive(target);
				break;
			case EnemyType.Truck:
				res = TruckManager.Instance.TruckAlive(target);
				break;
			default:
				break;
		}

		return res;
	}

	/// <summary>
	/// Within a squared distance of 0.1 (about 0.32 units) the drone switches to Fall, which then
	/// retraces the spline; until then it moves straight at _speed units per second.
	/// </summary>
	private void GoBackToPort()
	{
		Vector3 dis = portPos - transform.position;
		if (dis.sqrMagnitude < 0.1f)
		{
			droneState = DroneState.Fall;
			transform.DORotateQuaternion(portRot, 1f);
			NotificationCenter.DefaultCenter().PostNotification("DRONE_CHANGE_STATE", DroneState.Fall);
			return;
		}

		dis.Normalize();
		transform.Translate(dis * Time.deltaTime * _speed, Space.World);
		if (backPort)
		{
			backPort = false;
			transform.DORotateQuaternion(portRot, rotationTime);
		}
	}

	/// <summary>
	/// BulletTime saves the state here and ResumeTime restores it.
	/// </summary>
	private DroneState tempState;

	public void BulletTime()
	{
		tempState = droneState;
		droneState = DroneState.BulletTime;
	}

	public void ResumeTime()
	{
		droneState = tempState;
	}

	/// <summary>
	/// The hover point is the target raised by _distanceHigh and moved _distanceFar against
	/// DummyMain's forward: with the target at (0,0,50), forward (0,0,1), high 9 and far 6, it is
	/// (0,9,44). Firing happens only within _distanceFar of that point, and the shot timer keeps
	/// running while the drone moves.
	/// </summary>
	private void CalcBattle()
	{
		bulletLocaltime += Time.deltaTime;

		Vector3 movePos = target.position;
		movePos.y += _distanceHigh;
		Vector3 offsetPos = PhysxConfiguration.Instance.DummyMain.forward * -1;
		movePos += offsetPos * _distanceFar;
		Vector3 fwd = movePos - transform.position;
		float dis = fwd.magnitude;
		fwd.Normalize();

		if (changeRole)
		{
			if (dis < 0.1f)
			{
				changeRole = false;
				return;
			}

			transform.Translate(fwd * Time.deltaTime * _hangSpeed, Space.World);
			return;
		}

		if (dis > _distanceFar)
		{
			transform.Translate(fwd * Time.deltaTime * (crushToRole ? _speed : _hangSpeed), Space.World);
			if (leavePort)
			{
				leavePort = false;
				Quaternion lookRotation = Quaternion.LookRotation(fwd);
				transform.DORotateQuaternion(lookRotation, rotationTime).OnComplete(() =>
				{
					backPort = true;
					NotificationCenter.DefaultCenter().PostNotification("DRONE_CHANGE_STATE", DroneState.Battle);
				});
			}
		}
		else
		{
			HitRole();
			if (ariveRole)
			{
				ariveRole = false;
				transform.DORotateQuaternion(portRot, 1f);
			}
		}
	}

	//电量控制
	private void HitRole()
	{
		if (bulletLocaltime > _bulletCell)
		{
			AudioManager.PlaySound((SoundId) _shootAudioResId);
			ShootEffect();
			UserDataManager.ReduceDroneDattery(_energyConsume);
			checkBattery = true;
			bulletLocaltime = 0f;
		}
	}
}
