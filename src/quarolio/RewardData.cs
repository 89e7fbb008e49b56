namespace quarolio
{
    // One reward: which reward it is, its value, and how many of it (a draw pool's weight).
    public class RewardData
    {
        public int reward_id;

        public int reward_value;

        public int amount;
    }
}
