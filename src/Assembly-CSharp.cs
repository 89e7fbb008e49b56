/*
 * Declares shared shapes for the game: interfaces for loading equipment, reacting to a shot on
 * camera and vibrating; enums for banner placement, Arabic letter forms, load methods and lottery
 * result, status and draw type; and plain field holders for text sets, events, a Java call and
 * material or atlas settings. No member here has a body, so all behaviour lives in the types that
 * implement the interfaces or read the fields. The lottery enums give some members a second name
 * with the same integer as an earlier one, so a switch that uses both names as case labels does
 * not compile. Each FieldOffset attribute records the byte offset of its field inside the object.
 */
using Il2CppDummyDll;
using System;
using System.Collections.Generic;
using UnityEngine;

[Token(Token = "0x20001B5")]
public interface IEquipPath
{
	/// <summary>
	/// Returns a path string for the given asset name; the rule that maps a name to a path is
	/// decided wholly by the implementing type.
	/// </summary>
	[Token(Token = "0x6000E68")]
	string assetPath(string asset_name);
}

[Token(Token = "0x20001B3")]
public interface IEquipPrefabLoader
{
	[Token(Token = "0x6000E5F")]
	void init(string asset_name, DetectHardware hardwareConfig, EquipType equip);

	/// <summary>
	/// Because of params, callers may pass several paths, one array or nothing; passing nothing
	/// gives an empty array, not null.
	/// </summary>
	[Token(Token = "0x6000E60")]
	void skip(params string[] skin_path);

	/// <summary>
	/// The loaded object comes back through OnLoaded rather than a return value, so code right
	/// after the call cannot assume it exists yet.
	/// </summary>
	[Token(Token = "0x6000E61")]
	void LoadAsync(Transform root, Action<UnityEngine.Object> OnLoaded);
}

[Token(Token = "0x200012D")]
public interface IGameCamera
{
	[Token(Token = "0x60009F2")]
	void OnCollision(TargetObject target, ArrowObject arrow, ShootData data, TargetManager targetMgr);

	/// <summary>
	/// OnMiss takes no arguments, so an implementation can use only its own state for a miss,
	/// unlike OnCollision, which is handed the target, arrow, shot data and manager.
	/// </summary>
	[Token(Token = "0x60009F3")]
	void OnMiss();
}

[Token(Token = "0x20001D9")]
public interface IVibrator
{
	[Token(Token = "0x6000F88")]
	void OnVibrate(long msTime);
}

[Token(Token = "0x200002F")]
public enum IronSourceBannerPosition
{
	/// <summary>
	/// TOP starts at 1 and BOTTOM follows as 2, so the default value 0 matches neither member.
	/// </summary>
	[Token(Token = "0x4000176")]
	TOP = 1,
	[Token(Token = "0x4000177")]
	BOTTOM
}

[Token(Token = "0x2000135")]
internal enum IsolatedArabicLetters
{
	/// <summary>
	/// Each value is a code point in a Unicode Arabic Presentation Forms block, so casting a member
	/// to char gives that character. The list is not in numeric order: AlefMad is 65153, just above
	/// Hamza at 65152.
	/// </summary>
	[Token(Token = "0x4000AA9")]
	Hamza = 65152,
	[Token(Token = "0x4000AAA")]
	Alef = 65165,
	[Token(Token = "0x4000AAB")]
	AlefHamza = 65155,
	[Token(Token = "0x4000AAC")]
	WawHamza = 65157,
	[Token(Token = "0x4000AAD")]
	AlefMaksoor = 65159,
	[Token(Token = "0x4000AAE")]
	AlefMaksora = 64508,
	[Token(Token = "0x4000AAF")]
	HamzaNabera = 65161,
	[Token(Token = "0x4000AB0")]
	Ba = 65167,
	[Token(Token = "0x4000AB1")]
	Ta = 65173,
	[Token(Token = "0x4000AB2")]
	Tha2 = 65177,
	[Token(Token = "0x4000AB3")]
	Jeem = 65181,
	[Token(Token = "0x4000AB4")]
	H7aa = 65185,
	[Token(Token = "0x4000AB5")]
	Khaa2 = 65189,
	[Token(Token = "0x4000AB6")]
	Dal = 65193,
	[Token(Token = "0x4000AB7")]
	Thal = 65195,
	[Token(Token = "0x4000AB8")]
	Ra2 = 65197,
	[Token(Token = "0x4000AB9")]
	Zeen = 65199,
	[Token(Token = "0x4000ABA")]
	Seen = 65201,
	[Token(Token = "0x4000ABB")]
	Sheen = 65205,
	[Token(Token = "0x4000ABC")]
	S9a = 65209,
	[Token(Token = "0x4000ABD")]
	Dha = 65213,
	[Token(Token = "0x4000ABE")]
	T6a = 65217,
	[Token(Token = "0x4000ABF")]
	T6ha = 65221,
	[Token(Token = "0x4000AC0")]
	Ain = 65225,
	[Token(Token = "0x4000AC1")]
	Gain = 65229,
	[Token(Token = "0x4000AC2")]
	Fa = 65233,
	[Token(Token = "0x4000AC3")]
	Gaf = 65237,
	[Token(Token = "0x4000AC4")]
	Kaf = 65241,
	[Token(Token = "0x4000AC5")]
	Lam = 65245,
	[Token(Token = "0x4000AC6")]
	Meem = 65249,
	[Token(Token = "0x4000AC7")]
	Noon = 65253,
	[Token(Token = "0x4000AC8")]
	Ha = 65257,
	[Token(Token = "0x4000AC9")]
	Waw = 65261,
	[Token(Token = "0x4000ACA")]
	Ya = 65265,
	[Token(Token = "0x4000ACB")]
	AlefMad = 65153,
	[Token(Token = "0x4000ACC")]
	TaMarboota = 65171,
	[Token(Token = "0x4000ACD")]
	PersianPe = 64342,
	[Token(Token = "0x4000ACE")]
	PersianChe = 64378,
	[Token(Token = "0x4000ACF")]
	PersianZe = 64394,
	[Token(Token = "0x4000AD0")]
	PersianGaf = 64402,
	[Token(Token = "0x4000AD1")]
	PersianGaf2 = 64398
}

[Token(Token = "0x2000227")]
public enum JavaClassName
{
	/// <summary>
	/// Members number 0, 1, 2 in order, so inserting one shifts every later value wherever the
	/// integer is stored or sent.
	/// </summary>
	[Token(Token = "0x4001460")]
	RedRecordLevelInfo,
	[Token(Token = "0x4001461")]
	GetUUID,
	[Token(Token = "0x4001462")]
	JavaSafeQuit
}

[Token(Token = "0x2000228")]
public class JavaDataBase
{
	[Token(Token = "0x4001463")]
	[FieldOffset(Offset = "0x10")]
	public string className;
}

[Token(Token = "0x2000221")]
public class LTEvent
{
	/// <summary>
	/// data is typed object, so a value type stored there is boxed and must be unboxed to its exact
	/// type when read.
	/// </summary>
	[Token(Token = "0x4001400")]
	[FieldOffset(Offset = "0x10")]
	public int id;

	[Token(Token = "0x4001401")]
	[FieldOffset(Offset = "0x18")]
	public object data;
}

[Token(Token = "0x20000B5")]
public class LanguageInfo
{
	[Token(Token = "0x40005B5")]
	[FieldOffset(Offset = "0x10")]
	public string inviteLanguage;

	[Token(Token = "0x40005B6")]
	[FieldOffset(Offset = "0x18")]
	public string toEvaluate;

	[Token(Token = "0x40005B7")]
	[FieldOffset(Offset = "0x20")]
	public string laterHints;

	[Token(Token = "0x40005B8")]
	[FieldOffset(Offset = "0x28")]
	public string giveHints;
}

[Token(Token = "0x20000B6")]
public class LanguageInfoNewVersion
{
	[Token(Token = "0x40005B9")]
	[FieldOffset(Offset = "0x10")]
	public string inviteLanguage;

	[Token(Token = "0x40005BA")]
	[FieldOffset(Offset = "0x18")]
	public string toEvaluate;

	[Token(Token = "0x40005BB")]
	[FieldOffset(Offset = "0x20")]
	public string laterHints;

	[Token(Token = "0x40005BC")]
	[FieldOffset(Offset = "0x28")]
	public string giveHints;

	[Token(Token = "0x40005BD")]
	[FieldOffset(Offset = "0x30")]
	public string rateOnStore;

	[Token(Token = "0x40005BE")]
	[FieldOffset(Offset = "0x38")]
	public string goStore;

	[Token(Token = "0x40005BF")]
	[FieldOffset(Offset = "0x40")]
	public string acknowledgments;

	[Token(Token = "0x40005C0")]
	[FieldOffset(Offset = "0x48")]
	public string congratulation;

	[Token(Token = "0x40005C1")]
	[FieldOffset(Offset = "0x50")]
	public string equip;

	[Token(Token = "0x40005C2")]
	[FieldOffset(Offset = "0x58")]
	public string watchingVideo;

	[Token(Token = "0x40005C3")]
	[FieldOffset(Offset = "0x60")]
	public string adsPreparing;

	[Token(Token = "0x40005C4")]
	[FieldOffset(Offset = "0x68")]
	public string watchVideoGetAdvancedWeapons;

	[Token(Token = "0x40005C5")]
	[FieldOffset(Offset = "0x70")]
	public string watchingVideoRewards;

	// The language this text set is in (EN_CurrIndex, CN_CurrIndex), and its labels of the weapon
	// properties as pictures.
	public const int EN_CurrIndex = 0;

	public const int CN_CurrIndex = 1;

	/// <summary>
	/// With no initializer this starts at 0, the same value as EN_CurrIndex.
	/// </summary>
	public int languageIndex;

	public Sprite ChangeBullet_CN;

	public Sprite BulletSpeed_CN;

	public Sprite SightDistance_CN;

	public Sprite ChamberCapacity_CN;

	public Sprite AttackRange_CN;
}

[Token(Token = "0x2000123")]
public enum LoadMethod
{
	/// <summary>
	/// Prefab is 0, so a field of this type that is never set reads as Prefab.
	/// </summary>
	[Token(Token = "0x4000A10")]
	Prefab,
	[Token(Token = "0x4000A11")]
	PlaceHolder,
	[Token(Token = "0x4000A12")]
	AssetBundle
}

[Token(Token = "0x2000095")]
public enum LotteryResults
{
	[Token(Token = "0x400047A")]
	RewardNone,
	[Token(Token = "0x400047B")]
	RewardWeapon,
	[Token(Token = "0x400047C")]
	RewardBuff,
	// The slot machine's stage draws: None is no reward, Change12 to Change14 a changed reward.
	None = RewardNone,
	/// <summary>
	/// Counting continues after RewardBuff: Change12 is 3, Change13 is 4 and Change14 is 5, while
	/// None is another name for 0.
	/// </summary>
	Change12,
	Change13,
	Change14
}

[Token(Token = "0x20000E1")]
public enum LotteryStatus
{
	[Token(Token = "0x400084B")]
	None,
	[Token(Token = "0x400084C")]
	Accelerate,
	[Token(Token = "0x400084D")]
	UniformSpeed,
	[Token(Token = "0x400084E")]
	SlowDown,
	/// <summary>
	/// FindTarget, 4, is the only member with no LTY_ alias; the aliases cover 0 to 3 one for one,
	/// so LTY_CHECK and SlowDown are both 3.
	/// </summary>
	[Token(Token = "0x400084F")]
	FindTarget,
	// The slot machine's names: over (idle), begin (accelerating), turn, check (slowing to a stop).
	LTY_OVER = None,
	LTY_BEGIN = Accelerate,
	LTY_TURN = UniformSpeed,
	LTY_CHECK = SlowDown
}

[Token(Token = "0x20000E2")]
public enum LotteryType
{
	[Token(Token = "0x4000851")]
	None,
	[Token(Token = "0x4000852")]
	Key,
	[Token(Token = "0x4000853")]
	Ad,
	[Token(Token = "0x4000854")]
	Over,
	// The draw button's states: a plain draw (the default), a draw again through an ad, and the
	// ad draws of the two Chinese platforms.
	LTY_DRAW = None,
	LTY_DRAW_AGAIN = Ad,
	/// <summary>
	/// Over + 1 makes LTY_DRAW_QQ 4 and LTY_DRAW_WX 5, clear of the earlier members, while
	/// LTY_DRAW_AGAIN shares 2 with Ad and Key, 1, has no LTY_ name.
	/// </summary>
	LTY_DRAW_QQ = Over + 1,
	LTY_DRAW_WX
}

[Token(Token = "0x2000282")]
public class MB3_BoneWeightCopier : MonoBehaviour
{
	[Token(Token = "0x400167C")]
	[FieldOffset(Offset = "0x18")]
	public GameObject inputGameObject;

	[Token(Token = "0x400167D")]
	[FieldOffset(Offset = "0x20")]
	public GameObject outputPrefab;

	/// <summary>
	/// radius is a 4-byte float at 0x28, yet seamMesh sits at 0x30, because the reference after it
	/// is kept on an 8-byte boundary.
	/// </summary>
	[Token(Token = "0x400167E")]
	[FieldOffset(Offset = "0x28")]
	public float radius;

	[Token(Token = "0x400167F")]
	[FieldOffset(Offset = "0x30")]
	public SkinnedMeshRenderer seamMesh;

	[Token(Token = "0x4001680")]
	[FieldOffset(Offset = "0x38")]
	public string outputFolder;
}

[Token(Token = "0x200027B")]
[Serializable]
public class MB_AtlasesAndRects
{
	[Token(Token = "0x4001663")]
	[FieldOffset(Offset = "0x10")]
	public Texture2D[] atlases;

	/// <summary>
	/// Unity does not save mat2rect_map with the object, so after loading it holds only what code
	/// assigns at run time, while atlases and texPropertyNames are saved.
	/// </summary>
	[NonSerialized]
	[Token(Token = "0x4001664")]
	[FieldOffset(Offset = "0x18")]
	public List<MB_MaterialAndUVRect> mat2rect_map;

	[Token(Token = "0x4001665")]
	[FieldOffset(Offset = "0x20")]
	public string[] texPropertyNames;
}

[Token(Token = "0x200027C")]
[Serializable]
public class MB_MultiMaterial
{
	[Token(Token = "0x4001666")]
	[FieldOffset(Offset = "0x10")]
	public Material combinedMaterial;

	[Token(Token = "0x4001667")]
	[FieldOffset(Offset = "0x18")]
	public bool considerMeshUVs;

	[Token(Token = "0x4001668")]
	[FieldOffset(Offset = "0x20")]
	public List<Material> sourceMaterials;
}
