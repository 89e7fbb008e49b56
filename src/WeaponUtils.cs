using Live2D.Cubism.Rendering;
using quarolio;
using UnityEngine;

// The weapon models that panels show: the weapon's prefab, drawn as a Cubism model.
public static class WeaponUtils
{
	// A model of the weapon, named by its id. The battle's extras (shadow, effects, idle
	// animation, collider) are not drawn here, so their flags change nothing.
	public static GameObject CreateBattleWeapon(int weaponId, bool withShadow, bool withEffect, bool playIdle, bool withCollider)
	{
		WeaponDefine weapon = DBManager.Instance.Tables.GetWeaponByid(weaponId);
		GameObject model = Object.Instantiate(Resources.Load<GameObject>("Prefabs/" + weapon.srcName));
		model.name = weaponId.ToString();
		model.AddComponent<CubismRenderer>();
		model.AddComponent<CubismRenderController>();
		return model;
	}
}
