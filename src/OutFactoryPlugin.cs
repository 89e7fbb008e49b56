/*
 * Gives this map its own sun angles and shadow colour, plus a public Daylight flag.
 */
using UnityEngine;
public class OutFactoryPlugin : BaseField
{
	public bool Daylight;

	protected override Vector3 Default_Main_Light
	{
		get
		{
			return new Vector3(51, 4, 66.05f);
		}
	}

	protected override Color Default_Shadow_Color
	{
		get
		{
			return new Color(0.0941f, 0.2078f, 0.2863f, 0.0549f);
		}
	}
}
