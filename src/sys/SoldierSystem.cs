namespace sys
{
    // The barracks shown beside the settlement: its coin and its soldiers.
    public static class SoldierSystem
    {
        public static int Coin;
        public static int Soldiers;

        public static void SetCoin(int coin)
        {
            Coin = coin;
        }

        public static void AddSoldier(int num)
        {
            Soldiers += num;
        }
    }
}
