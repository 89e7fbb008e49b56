using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Outcome of one shot: firing and landing points, the surface and object hit, weapon details, crit
/// or dodge, damage, hit chances and per-target results.
/// </summary>
public class ShootData
{
	public float hitTime;

	public float totalTime;

	public int round;

	/// <summary>
	/// Vector3 is a struct, so editing a copy read from these fields leaves this shot unchanged.
	/// </summary>
	public Vector3 firePos;

	public Vector3 fireDirectDestPos;

	public Vector3 fireDestPos;

	public Vector3 controlPos;

	public EnvMaterials targetMat;

	public HitObjectType targetType;

	public Collider collider;

	public bool containPenetrative;

	public bool containUnPenetrative;

	public TrackDis_Status shortDis;

	public int weaponId;

	public Global.WeaponType weaponType;

	public bool isCrit;

	public bool isDodge;

	public int hitDamage;

	public int baseDamage;

	public float hitCrit;

	public float hitAccuracy;

	public bool multiRounds;

	public List<ShootResult> listResults;

	public List<ShootResult> allResults;

	private bool mIsFruitHitted;

	public bool getHited
	{
		get => default;
	}

	public bool isFriutHitted
	{
		get => default;
	}

	public void anaylise(TargetManager targetMgr)
	{
	}

	public ShootResult getFinalHitTarget()
	{
		return null;
	}

	public ShootResult GetObstacleHitTarget()
	{
		return null;
	}

	public ShootResult IsHitEnemy()
	{
		return null;
	}

	public static ShootData GetData(Vector3 fire_pos, Vector3 fire_direct_dest_pos, Vector3 fire_dest_pos, Vector3 mid_pos, float end_time, EnvMaterials hit_mat, HitObjectType type, int hit_round)
	{
		return null;
	}
}
