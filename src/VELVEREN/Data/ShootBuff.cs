namespace VELVEREN.Data
{
	// The buffs a round was shot with: coinBonus is the extra share of coins (0.5 pays 1.5 times).
	public struct ShootBuff
	{
		public float coinBonus;

		public float GetFactorCoin()
		{
			return 1f + coinBonus;
		}
	}
}
