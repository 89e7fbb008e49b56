/*
 * A component that holds target renderers, a serialized list of renderers to flash, and fields for
 * a flash animation: loop counts, timers, a cooldown flag, a play direction and intensity values.
 * Its shadow, specular and alpha methods take feature, environment and material arguments, and the
 * shadow overloads also take ground heights.
 */
using System.Collections.Generic;
using UnityEngine;

public class TargetRendererGather : MonoBehaviour
{
	/// <summary>
	/// Shader names for the three planar shadow variants.
	/// </summary>
	private const string NO_SHADOW = "Unlit/NoShadowPlanar";

	private const string HARD_SHADOW = "Unlit/HardShadowPlanar";

	private const string SOFT_SHADOW = "Unlit/SoftShadowPlanar";

	public Renderer[] Renderers;

	public bool enable_gross;

	[HideInInspector]
	public TargetObject targetObj;

	[SerializeField]
	private List<Renderer> flashRenders;

	private int loopCount;

	private int loopIndex;

	private float flashTimer;

	private float curFlashTime;

	private float coolTime;

	private float curCoolTime;

	private bool isCooling;

	private bool positivePlay;

	private List<float> intensityValues;

	/// <summary>
	/// Public, so other scripts can read or set it, yet hidden in the Inspector.
	/// </summary>
	[HideInInspector]
	public bool playFlashAni;

	public void ApplyShadow(Shadow_Feature shadow_type, IBaseField field_env, float ground_height)
	{
	}

	public void ApplyShadow(Shadow_Feature shadow_type, IBaseField field_env, float ground_height, float customGroundHeight)
	{
	}

	private void Awake()
	{
	}

	private void Update()
	{
	}

	private void DoFlashAnimation()
	{
	}

	public void DoYoYoFlash(int loopCount)
	{
	}

	public void DoAlphaChange(Material mat, float value)
	{
	}

	public void ApplySpecular(Material_Feature material_type, IBaseField field_env)
	{
	}
}
