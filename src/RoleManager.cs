/*
 * Keeps the level's ground roles, flyers and trucks in three lists and applies life setup, start,
 * stop and pause to them as groups. ResetRoleLife reads enemy life from the level data, or from
 * the challenge info in challenge mode; flyers and trucks take fixed constants. CreateStateRoot
 * spawns a life-bar prefab under a role or flyer and wires the transforms and sprites that its
 * life methods use; until it has run, a flyer's SetLife, HideLife and HideLifeBar do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleManager : SingleBase<RoleManager>
{
	private List<FlyerControl> trucks = new List<FlyerControl>();

	private List<FlyerControl> flyers = new List<FlyerControl>();

	private List<RoleControl> roles = new List<RoleControl>();

	public List<FlyerControl> Trucks
	{
		get
		{
			return this.trucks;
		}
		set
		{
			this.trucks = value;
		}
	}

	public List<FlyerControl> Flyers
	{
		get
		{
			return this.flyers;
		}
		set
		{
			this.flyers = value;
		}
	}

	public List<RoleControl> Roles
	{
		get
		{
			return this.roles;
		}
		set
		{
			this.roles = value;
		}
	}

	public void ResetRoleLife()
	{
		float life = SingleBase<LevelDataManager>.Instance().GetEenemyALife();
		if (Global.GameModel == GameModel.challenge)
		{
			life = Global.curChallengeInfo.enemyALife;
		}
		// Bosses get a multiple of the normal life: with life 200 and a ratio of 3, roles get 200
		// and bosses 600.
		float bossLife = life * ConstantsInfoStatic.BossLifeRatio;
		this.Roles.ForEach(delegate(RoleControl temp)
		{
			temp.InitRoleLife(life, bossLife);
		});
		float flyerLife = ConstantsInfoStatic.FlyerLifeOne;
		// The bar count is truncated to an int, so a ratio of 6.7 gives 6 bars of FlyerLifeOne
		// each.
		float flyerLifeNum = ConstantsInfoStatic.FlyerLifeRatio;
		this.Flyers.ForEach(delegate(FlyerControl temp)
		{
			temp.InitFlyerLife((int)flyerLifeNum, flyerLife);
		});
		// Trucks take TruckLifeRatio as their whole life, in one bar.
		float truckLife = ConstantsInfoStatic.TruckLifeRatio;
		this.Trucks.ForEach(delegate(FlyerControl temp)
		{
			temp.InitTruckLife(truckLife);
		});
	}

	public void FlyerPause(bool pause)
	{
		// Only the first flyer is paused or resumed, while every truck is.
		if (this.Flyers.Count > 0 && null != this.Flyers[0])
		{
			if (pause)
			{
				this.Flyers[0].StopMove();
			}
			else
			{
				this.Flyers[0].ResumeMove();
			}
		}
		this.Trucks.ForEach(delegate(FlyerControl temp)
		{
			if (pause)
			{
				temp.StopMove();
			}
			else
			{
				temp.ResumeMove();
			}
		});
	}

	public void HideLifeBar()
	{
		this.Roles.ForEach(delegate(RoleControl temp)
		{
			temp.HideLifeBar();
		});
	}

	public void StartMove()
	{
		this.Roles.ForEach(delegate(RoleControl temp)
		{
			temp.StartMove();
		});
		this.Flyers.ForEach(delegate(FlyerControl temp)
		{
			temp.StartMove();
		});
		this.Trucks.ForEach(delegate(FlyerControl temp)
		{
			temp.StartMove();
		});
	}

	public void StopMove()
	{
		this.Roles.ForEach(delegate(RoleControl temp)
		{
			temp.StopMove();
		});
		this.Flyers.ForEach(delegate(FlyerControl temp)
		{
			temp.StopMove();
		});
		this.Trucks.ForEach(delegate(FlyerControl temp)
		{
			temp.StopMove();
		});
	}

	/// <summary>
	/// Only empties the lists; the objects themselves are not stopped or destroyed.
	/// </summary>
	public void Clear()
	{
		this.roles.Clear();
		this.flyers.Clear();
		this.trucks.Clear();
	}

	/// <summary>
	/// Also hides the hbao sprite, which the truck bar below does not have.
	/// </summary>
	public static void CreateStateRoot(RoleControl role)
	{
		GameObject gameObject = ResDataManager.SpwanSingle(Global.RES_ID_STATE_BAR, role.transform);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		role.UIparent = gameObject.transform.Find("Offset");
		// Faces the bar along the gun's forward at once, before any UpdateGlobal call.
		role.UIparent.forward = GunManager.Forward;
		role.LifeUIparent = role.UIparent.Find("Offset_1");
		role.LifeUISpr = role.LifeUIparent.Find("clip_life").GetComponent<tk2dClippedSprite>();
		role.HbaoUISpr = role.LifeUIparent.Find("hbao").GetComponent<tk2dClippedSprite>();
		role.HbaoUISpr.gameObject.SetActive(false);
	}

	/// <summary>
	/// Every FlyerControl, airplanes included, gets the truck bar prefab.
	/// </summary>
	public static void CreateStateRoot(FlyerControl flyer)
	{
		GameObject gameObject = ResDataManager.SpwanSingle(Global.RES_ID_STATE_TRUCK_BAR, flyer.transform);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		flyer.UIparent = gameObject.transform.Find("Offset");
		flyer.UIparent.forward = GunManager.Forward;
		flyer.LifeUIparent = flyer.UIparent.Find("Offset_1");
		flyer.LifeUISpr = flyer.LifeUIparent.Find("clip_life").GetComponent<tk2dClippedSprite>();
	}
}
