using VELVEREN.Sound;
using System;
using UnityEngine;

namespace VELVEREN.Data
{
	// Token: 0x020004C6 RID: 1222
	public static class CommonDefines
	{
		// Token: 0x06002A02 RID: 10754 RVA: 0x000C0F98 File Offset: 0x000BF198
		public static bool IsEmptyString(string data)
		{
			// Null, empty, whitespace-only and the literal "None" all count as empty, and the
			// "None" match is case-sensitive.
			return string.IsNullOrEmpty(data) || string.IsNullOrWhiteSpace(data) || data.Equals("None");
		}

		// Token: 0x06002A03 RID: 10755 RVA: 0x000C0FDC File Offset: 0x000BF1DC
		public static EnvMaterials getMaterial(string mTag)
		{
			// The first enum value in declaration order whose tag list holds mTag wins, so a tag
			// listed under two materials resolves to the earlier one.
			foreach (object obj in Enum.GetValues(typeof(EnvMaterials)))
			{
				EnvMaterials envMaterials = (EnvMaterials)obj;
				string[] strArray = MaterialTags.getMaterialTag(envMaterials);
				foreach (string b in strArray)
				{
					// Exact, case-sensitive match. A null mTag throws here once any tag is
					// compared.
					if (mTag.Equals(b))
					{
						return envMaterials;
					}
				}
			}
			// Unknown tags fall back to None rather than failing.
			return EnvMaterials.None;
		}

		// Token: 0x06002A04 RID: 10756 RVA: 0x000C109C File Offset: 0x000BF29C
		public static HitObjectType getHitType(string mLayer)
		{
            // Same lookup as getMaterial but over layer names: the first HitObjectType in
            // declaration order wins, and None is returned when nothing matches.
            foreach (object obj in Enum.GetValues(typeof(HitObjectType)))
			{
				HitObjectType hitObjectType = (HitObjectType)obj;
				string[] strArray = HitObjectLog.getHitLayer(hitObjectType);
				foreach (string b in strArray)
				{
					if (mLayer.Equals(b))
					{
						return hitObjectType;
					}
				}
			}
			return HitObjectType.None;
		}

		// Token: 0x0400251E RID: 9502
		public static SoundEnum[] SOUND_SCORE_SE = new SoundEnum[]
		{
			SoundEnum.SE_SKY_01_0_SCORE,
			SoundEnum.SE_SKY_01_0_SCORE_02,
			SoundEnum.SE_SKY_01_0_SCORE_03,
			SoundEnum.SE_SKY_01_0_SCORE_04,
			SoundEnum.SE_SKY_01_0_SCORE_05,
			SoundEnum.SE_SKY_01_0_SCORE_06,
			SoundEnum.SE_SKY_01_0_SCORE_07,
			SoundEnum.SE_SKY_01_0_SCORE_08,
			SoundEnum.SE_SKY_01_0_SCORE_09,
			SoundEnum.SE_SKY_01_0_SCORE_10,
			SoundEnum.SE_SKY_01_0_SCORE_11
		};

		// Token: 0x0400251F RID: 9503
		public static SoundEnum[] SOUND_POINTSCORE_SE_CN = new SoundEnum[]
		{
			SoundEnum.SE_SKY_01_01_SCORE_CH_10,
			SoundEnum.SE_SKY_01_02_SCORE_CH_11,
			SoundEnum.SE_SKY_01_03_SCORE_CH_12,
			SoundEnum.SE_SKY_01_04_SCORE_CH_13,
			SoundEnum.SE_SKY_01_05_SCORE_CH_14,
			SoundEnum.SE_SKY_01_06_SCORE_CH_15,
			SoundEnum.SE_SKY_01_07_SCORE_CH_16,
			SoundEnum.SE_SKY_01_08_SCORE_CH_17,
			SoundEnum.SE_SKY_01_09_SCORE_CH_18,
			SoundEnum.SE_SKY_01_12_SCORE_CH_19,
			SoundEnum.SE_SKY_01_20_SCORE_CH_20,
			SoundEnum.SE_SKY_01_27_SCORE_CH_21,
			SoundEnum.SE_SKY_01_28_SCORE_CH_22,
			SoundEnum.SE_SKY_01_29_SCORE_CH_23,
			SoundEnum.SE_SKY_01_30_SCORE_CH_24
		};

		// Token: 0x04002520 RID: 9504
		public static SoundEnum[] SOUND_POINTSCORE_SE = new SoundEnum[]
		{
			SoundEnum.SE_SKY_01_01_SCORE_10,
			SoundEnum.SE_SKY_01_02_SCORE_11,
			SoundEnum.SE_SKY_01_03_SCORE_12,
			SoundEnum.SE_SKY_01_04_SCORE_13,
			SoundEnum.SE_SKY_01_05_SCORE_14,
			SoundEnum.SE_SKY_01_06_SCORE_15,
			SoundEnum.SE_SKY_01_07_SCORE_16,
			SoundEnum.SE_SKY_01_08_SCORE_17,
			SoundEnum.SE_SKY_01_09_SCORE_18,
			SoundEnum.SE_SKY_01_12_SCORE_19,
			SoundEnum.SE_SKY_01_20_SCORE_20,
			SoundEnum.SE_SKY_01_27_SCORE_21,
			SoundEnum.SE_SKY_01_28_SCORE_22,
			SoundEnum.SE_SKY_01_29_SCORE_23,
			SoundEnum.SE_SKY_01_30_SCORE_24
		};
	}
}
