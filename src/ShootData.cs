/*
 * Holds one shot's flight points, timing, weapon and damage data, and finds what the shot struck.
 * GetData fills the flight fields, and anaylise then casts a ray from firePos toward fireDestPos.
 * It fills allResults and listResults, appends the taken targets to DelayedResult and stores their
 * count in value. getHited and getFinalHitTarget read listResults, so they report nothing until
 * anaylise has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShootData
{
	public enum WEAPON_EQUIP_TYPE
	{
		ARROW,
		BULLET
	}

	// Where and when a flight landed.
	public class HitInfo
	{
		public bool hited;
		public float hitFlyingTime;
		public Vector3 result_nowind;
		public string tag;
		public int layer;
		public float dist2target;
		public float CalcultatedFinalUsageTime;
		public Transform hitTransform;
	}

	public class Args
	{
		public Align align;
	}

	// Who shows the outline of what the shot killed.
	public class DeadManager
	{
		public Action ShowOutlineFinish;
	}

	public Vector3 targetWPos;

	public Vector3 fireStartPos;

	public GameObject roleShot;

	public int curr_weapon_id;

	public Args args = new Args();

	public HitInfo pps = new HitInfo();

	public float shake_value = 0.1f;

	public float shake_time = 0.3f;

	public WEAPON_EQUIP_TYPE mEquipType;

	public List<ShootResult> DelayedResult = new List<ShootResult>();

	public int value;

	public bool fire;

	public GameObject arrowPath;

	public DeadManager deadManager = new DeadManager();

	public float hitTime;

	public float totalTime;

	public int round;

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

	// What dealt the damage, the bullet object of the shot and the item (bomb...) it carried.
	public DamageType damageType;

	public GameObject _curBullet;

	public int itemID;

	public float hitCrit;

	public float hitAccuracy;

	public bool multiRounds;

	public List<ShootResult> listResults;

	public List<ShootResult> allResults;

	private bool mIsFruitHitted;

	public bool getHited
	{
		// False while listResults is null, which it is until anaylise has run.
		get => listResults != null && listResults.Count > 0;
	}

	public bool isFriutHitted
	{
		get => default;
	}

	// Follows the shot's line from the fire point through the aimed point: each target collider it
	// crosses is a result, nearest first, and the first collider of no target (ground, wall) stops
	// it. Without penetration only the first target is taken.
	public void anaylise(TargetManager targetMgr)
	{
		listResults = new List<ShootResult>();
		allResults = new List<ShootResult>();
		Vector3 dir = fireDestPos - firePos;
		RaycastHit[] hits = Physics.RaycastAll(firePos, dir, FieldManager.RAY_DISTANCE);
		// RaycastAll gives no order, so the hits are sorted nearest first. The stop at the first
		// environment collider and the order of listResults both rely on this.
		Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
		foreach (RaycastHit hit in hits)
		{
			TargetObject to = hit.collider.GetComponentInParent<TargetObject>();
			ShootResult sr = new ShootResult();
			sr.targetObject = to;
			sr._collider = hit.collider;
			sr.hitTransform = hit.transform;
			sr.targetPos = hit.point;
			// Counts only the targets taken so far, so an environment hit gets the index the next
			// target would have had.
			sr.hitIndex = listResults.Count;
			// Scales totalTime by the distance along the aim line, so a totalTime of 2, an aim
			// line of 10 and a hit at 5 give 1. Hits beyond the aimed point give more than
			// totalTime, and the Max guards against a zero-length line.
			sr.hitTiming = totalTime * hit.distance / Mathf.Max(dir.magnitude, 0.0001f);
			sr.mHitTargetType = to != null ? ShootResult.HIT_TARGET_TYPE.TARGET : ShootResult.HIT_TARGET_TYPE.ENVIRONMENT;
			allResults.Add(sr);
			if (to == null)
			{
				// An obstacle shortens the shot: its collider is kept and fireDestPos moves to the
				// hit point, so a later anaylise call stops there.
				collider = hit.collider;
				fireDestPos = hit.point;
				break;
			}
			listResults.Add(sr);
			if (!containPenetrative)
			{
				break;
			}
		}
		// Appends without clearing, so each call adds its targets again.
		DelayedResult.AddRange(listResults);
		value = listResults.Count;
	}

	public ShootResult getFinalHitTarget()
	{
		// The last entry is the farthest target, because the hits were sorted.
		return getHited ? listResults[listResults.Count - 1] : null;
	}

	public ShootResult GetObstacleHitTarget()
	{
		return null;
	}

	public ShootResult IsHitEnemy()
	{
		return null;
	}

	/// <summary>
	/// Copies the flight points and hit details into a new instance. end_time becomes totalTime,
	/// which anaylise uses for each hitTiming, and every other field keeps its default.
	/// </summary>
	public static ShootData GetData(Vector3 fire_pos, Vector3 fire_direct_dest_pos, Vector3 fire_dest_pos, Vector3 mid_pos, float end_time, EnvMaterials hit_mat, HitObjectType type, int hit_round)
	{
		ShootData data = new ShootData();
		data.firePos = fire_pos;
		data.fireDirectDestPos = fire_direct_dest_pos;
		data.fireDestPos = fire_dest_pos;
		data.controlPos = mid_pos;
		data.totalTime = end_time;
		data.targetMat = hit_mat;
		data.targetType = type;
		data.round = hit_round;
		return data;
	}
}
