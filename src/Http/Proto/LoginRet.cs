using System.Collections.Generic;

namespace Http.Proto
{
    // A currency the player holds (Name: a Global.CurrencyType).
    public class HardCurrency
    {
        public int Name;
        public long Amount;
    }

    // A weapon kit the player carries: its weapon id, bullets and full load.
    public class ItemRet
    {
        public int Id;
        public int Amount;
        public int MaxAmount;
    }

    // The player's state at login: the currencies held.
    public class LoginRet
    {
        public List<HardCurrency> HardCurrency = new List<HardCurrency>();
    }
}
