/*
 * A data record of gameplay tuning values: crosshair position, rotation and scale lists, camera
 * and human free ranges, eye camera settings, shooting timings, and shotgun and gun sensitivities.
 */
using System.Collections.Generic;
using UnityEngine;

namespace quarolio
{
	public class GameConfigDefine
	{
		public int id;

		public List<float> CrosshairPosition;

		public List<float> CrosshairRotation;

		public List<float> CrosshairScale;

		public List<float> CameraHorizontalFreeRange;

		public List<float> CameraVerticalFreeRange;

		public List<float> HumanHorizontalFreeArea;

		public List<float> HumanVerticalFreeArea;

		public float EyeCamReadyFOV;

		public float EyeCamReadyPosZ;

		public List<float> HumanRotRatio;

		public float BulletFlyRatio;

		public float ShootingPreparationSpeed;

		public float ShootingFocusDelay;

		public float ShootingFocusDuration;

		/// <summary>
		/// Besides id, this is the only integer here; every other value is a float or a float list.
		/// </summary>
		public int ShotgunShrapnels;

		public float ShotgunRange;

		public float ShotgunSensitivity;

		public float CsGunSensitivity;
	}
}
