/*
 * Plain table-row classes for targets, target groups, weapons and weapon resources, plus a static
 * class of constants for rounds, transform-effect keys, trigger types and layers. The row classes
 * have public fields and no logic, so callers read and write them directly. The Token and
 * FieldOffset strings on each field are attribute data only and do not set the runtime layout.
 */
using Il2CppDummyDll;
using UnityEngine;
using System.Collections.Generic;

namespace quarolio
{
[Token(Token = "0x2000520")]
public partial class TargetDataDefine
{
	/// <summary>
	/// Offsets step by 8 after each string or list and by 4 after an int or float. Two 4-byte
	/// values therefore share an 8-byte slot, as Attrib at 0x30 and CtrlAniStartDelay at 0x34 do,
	/// while Life at 0x20 leaves 0x24 empty before the string at 0x28.
	/// </summary>
	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4002564")]
	public int ID;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4002565")]
	public string ResourceName;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4002566")]
	public int Life;

	[FieldOffset(Offset = "0x28")]
	[Token(Token = "0x4002567")]
	public string CtrlAniFileName;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4002568")]
	public int Attrib;

	[FieldOffset(Offset = "0x34")]
	[Token(Token = "0x4002569")]
	public float CtrlAniStartDelay;

	[FieldOffset(Offset = "0x38")]
	[Token(Token = "0x400256A")]
	public string Child;

	[FieldOffset(Offset = "0x40")]
	[Token(Token = "0x400256B")]
	public string cNode;

	[FieldOffset(Offset = "0x48")]
	[Token(Token = "0x400256C")]
	public int Material;

	[FieldOffset(Offset = "0x50")]
	[Token(Token = "0x400256D")]
	public string Hit;

	[FieldOffset(Offset = "0x58")]
	[Token(Token = "0x400256E")]
	public string Death;

	[FieldOffset(Offset = "0x60")]
	[Token(Token = "0x400256F")]
	public float CtrlAniSpeed;

	[FieldOffset(Offset = "0x64")]
	[Token(Token = "0x4002570")]
	public float Scale;

	[FieldOffset(Offset = "0x68")]
	[Token(Token = "0x4002571")]
	public int DieRule;

	[FieldOffset(Offset = "0x6C")]
	[Token(Token = "0x4002572")]
	public int ReID;

	/// <summary>
	/// This is a list rather than a vector type, so nothing here fixes how many values it holds or
	/// keeps it from being null.
	/// </summary>
	[FieldOffset(Offset = "0x70")]
	[Token(Token = "0x4002573")]
	public List<float> TargetPos;

	[FieldOffset(Offset = "0x78")]
	[Token(Token = "0x4002574")]
	public List<float> TargetRot;
}

[Token(Token = "0x2000521")]
public partial class TargetGroupDefine
{
	/// <summary>
	/// Three 4-byte ints packed at 0x10, 0x14 and 0x18, so each row holds an ID, a GroupID and a
	/// TargetID.
	/// </summary>
	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4002575")]
	public int ID;

	[FieldOffset(Offset = "0x14")]
	[Token(Token = "0x4002576")]
	public int GroupID;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4002577")]
	public int TargetID;
}

[Token(Token = "0x2000523")]
public partial class WeaponDefine
{
	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4002584")]
	public int id;

	[FieldOffset(Offset = "0x14")]
	[Token(Token = "0x4002585")]
	public int originalId;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4002586")]
	public string name;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4002587")]
	public int price;

	[FieldOffset(Offset = "0x28")]
	[Token(Token = "0x4002588")]
	public string srcName;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4002589")]
	public string skin;

	[FieldOffset(Offset = "0x38")]
	[Token(Token = "0x400258A")]
	public float shootingPreparationRatio;

	[FieldOffset(Offset = "0x3C")]
	[Token(Token = "0x400258B")]
	public float bulletFlySpeed;

	[FieldOffset(Offset = "0x40")]
	[Token(Token = "0x400258C")]
	public float eyeCamReadyFOV;

	[FieldOffset(Offset = "0x44")]
	[Token(Token = "0x400258D")]
	public float eyeCamReadyPosZ;

	[FieldOffset(Offset = "0x48")]
	[Token(Token = "0x400258E")]
	public float scopeFOV;

	[FieldOffset(Offset = "0x4C")]
	[Token(Token = "0x400258F")]
	public int isCommon;

	[FieldOffset(Offset = "0x50")]
	[Token(Token = "0x4002590")]
	public int grade;

	[FieldOffset(Offset = "0x54")]
	[Token(Token = "0x4002591")]
	public int unlockLevel;

	[FieldOffset(Offset = "0x58")]
	[Token(Token = "0x4002592")]
	public float displayPrepareSpeed;

	[FieldOffset(Offset = "0x5C")]
	[Token(Token = "0x4002593")]
	public int displayBulletSpeed;

	[FieldOffset(Offset = "0x60")]
	[Token(Token = "0x4002594")]
	public int displayScopeFOV;

	[FieldOffset(Offset = "0x64")]
	[Token(Token = "0x4002595")]
	public int weaponType;

	[FieldOffset(Offset = "0x68")]
	[Token(Token = "0x4002596")]
	public int currentcyType;

	[FieldOffset(Offset = "0x6C")]
	[Token(Token = "0x4002597")]
	public int clipCapcity;

	[FieldOffset(Offset = "0x70")]
	[Token(Token = "0x4002598")]
	public int orderNum;

	[FieldOffset(Offset = "0x74")]
	[Token(Token = "0x4002599")]
	public int rewardFragmentCount;

	/// <summary>
	/// TreasureBoxDefine.GetList copies this into a box's maxFragmentNum, for the weapon
	/// GetWeaponByid returns for the box's gunID, and uses 0 when that returns null.
	/// </summary>
	[FieldOffset(Offset = "0x78")]
	[Token(Token = "0x400259A")]
	public int maxFragmentCount;

	/// <summary>
	/// This sits at 0x80 rather than 0x7C, leaving 4 bytes after maxFragmentCount, because every
	/// list and string offset in these classes is a multiple of 8.
	/// </summary>
	[FieldOffset(Offset = "0x80")]
	[Token(Token = "0x400259B")]
	public List<int> properties;

	[FieldOffset(Offset = "0x88")]
	[Token(Token = "0x400259C")]
	public int attack;

	[FieldOffset(Offset = "0x8C")]
	[Token(Token = "0x400259D")]
	public float speed;

	[FieldOffset(Offset = "0x90")]
	[Token(Token = "0x400259E")]
	public int clip;

	[FieldOffset(Offset = "0x94")]
	[Token(Token = "0x400259F")]
	public float reload;

	[FieldOffset(Offset = "0x98")]
	[Token(Token = "0x40025A0")]
	public int bulletLimit;

	[FieldOffset(Offset = "0x9C")]
	[Token(Token = "0x40025A1")]
	public float restoreSpeed;

	[FieldOffset(Offset = "0xA0")]
	[Token(Token = "0x40025A2")]
	public int weaponKind;

	[FieldOffset(Offset = "0xA4")]
	[Token(Token = "0x40025A3")]
	public int armID;

	[FieldOffset(Offset = "0xA8")]
	[Token(Token = "0x40025A4")]
	public int weaponResID;

	[FieldOffset(Offset = "0xAC")]
	[Token(Token = "0x40025A5")]
	public int baseArrowID;

	[FieldOffset(Offset = "0xB0")]
	[Token(Token = "0x40025A6")]
	public string crosshair;

	[FieldOffset(Offset = "0xB8")]
	[Token(Token = "0x40025A7")]
	public List<float> weaponPos;

	[FieldOffset(Offset = "0xC0")]
	[Token(Token = "0x40025A8")]
	public List<float> weaponRotate;

	// Dungeon reward weapons: draw weight per boss level, points paid for a duplicate, fragments given.
	public List<int> DungonProb;

	/// <summary>
	/// Unlike the fields above, DungonProb, ExPrice and ExFragment carry no Token or FieldOffset
	/// attribute, so they have no recorded offset.
	/// </summary>
	public int ExPrice;

	public int ExFragment;

	// The dungeon reward tiers (by the player's best weapon grade).
	public enum WeaponType
	{
		/// <summary>
		/// WT_DUNGON_ONE starts at 1 and the rest follow as 2 to 5. So the int 3 casts to
		/// WT_DUNGON_THREE, and default(WeaponType) is 0, which names no member.
		/// </summary>
		WT_DUNGON_ONE = 1,
		WT_DUNGON_TWO,
		WT_DUNGON_THREE,
		WT_DUNGON_FOUR,
		WT_DUNGON_FIVE
	}
}

[Token(Token = "0x2000524")]
public class WeaponResDefine
{
	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x40025A9")]
	public int id;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x40025AA")]
	public string prefabName;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x40025AB")]
	public string arrowAttachNode;

	[FieldOffset(Offset = "0x28")]
	[Token(Token = "0x40025AC")]
	public List<float> weaponMountPos;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x40025AD")]
	public List<float> weaponMountRot;
}

// Constants the target code reads: special rounds, transform-effect property keys, trigger types
// and layers.
public static class DataDefine
{
	// Targets standing in every round, and the round the level's enemies are loaded into (the
	// first one, from which the round queries count).
	public const int STABLE_ROUND = 0;
	/// <summary>
	/// Both constants are 0, so a check against either one matches the same round.
	/// </summary>
	public const int ENEMY_ROUND = 0;

	// Index of the ground plane height among a target's transform-effect properties.
	public const int TRANSEFFECT_TYPE_PLANE = 0;

	/// <summary>
	/// These are string keys, unlike the int index TRANSEFFECT_TYPE_PLANE. As const values they are
	/// copied into callers at compile time, so a change here reaches other assemblies only when
	/// those are rebuilt.
	/// </summary>
	public const string TRANSEFFECT_TYPE_ROTATEX = "rotateX";
	public const string TRANSEFFECT_TYPE_ROTATEY = "rotateY";
	public const string TRANSEFFECT_TYPE_ROTATEZ = "rotateZ";
	public const string TRANSEFFECT_TYPE_MOVE_RADIUS = "moveRadius";
	public const string TRANSEFFECT_TYPE_SCALE = "scale";
	public const string TRANSEFFECT_TYPE_COLOUR = "colour";
	public const string TRANSEFFECT_TYPE_HEIGHT = "height";
	public const string TRANSEFFECT_TYPE_PHASE = "phase";
	public const string TRANSEFFECT_TYPE_AMPLITUDE = "amplitude";
	public const string TRANSEFFECT_TYPE_FREQUENCY = "frequency";
	public const string TRANSEFFECT_TYPE_INIT_ANGLE = "initAngle";
	public const string TRANSEFFECT_TYPE_FIRE_RATE = "fireRate";
	public const string TRANSEFFECT_TYPE_MOVE_SPEED = "moveSpeed";
	public const string TRANSEFFECT_TYPE_BULLET_LIFETIME = "bulletLifetime";
	public const string TRANSEFFECT_TYPE_TRIGGERPROB = "triggerProb";
	public const string TARGETNODE_TYPE_ID = "id";

	// Trigger types: 1 is distance (set by TargetManager), then timing and warning.
	public const int TRIGGER_TYPE_TIMING = 2;
	/// <summary>
	/// With distance at 1, the trigger types run from 1 to 3.
	/// </summary>
	public const int TRIGGER_TYPE_WARNING = 3;

	/// <summary>
	/// These are Unity layer indices, not masks: the visible layer's mask is 1 &lt;&lt; 8 = 256,
	/// the obstacle mask is 1 &lt;&lt; 9 = 512, and both together give 768.
	/// </summary>
	public const int CAMERA_VISIBLE_LAYER = 8;
	public const int LAYER_OBSTACLE = 9;
}
}
