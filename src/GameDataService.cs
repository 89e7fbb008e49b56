using System.Linq;
using quarolio;
using quarolio.data;

// The running game's data: the current player's data and the skills (weapons) the player owns.
public class GameDataService : Singleton<GameDataService>
{
    public PlayerDefineData CurrentPlayerData = new PlayerDefineData();

    // The weapon of this id when the player owns it, else null.
    public WeaponDefine GetSkillData(int weaponId)
    {
        return DBManager.Instance.Tables.Weapon.FirstOrDefault(w => w.id == weaponId && WeaponManager.IsOwned(w));
    }
}

public class PlayerDefineData
{
    // The player the map's ad bet plays for: its seed (level * 10 + bag level) and its state.
    public class SingleAdPlayer
    {
        public int seed;
        public int state;

        public SingleAdPlayer(int seed, int state)
        {
            this.seed = seed;
            this.state = state;
        }
    }

    public SinglePlayerData SinglePlayerData = new SinglePlayerData();
}

// The single-player game's data: the challenge flags, the box made for the stage, the price of the box prop.
public class SinglePlayerData
{
    public class SkillInfo
    {
        public bool _4ChallengeDataDestroy;
    }

    public class PlayerBook
    {
        public int StageLevel
        {
            get { return LevelHelper.getBaseLevel(); }
        }
    }

    public SkillInfo skillInfo = new SkillInfo();
    public PlayerBook SinglePlayerBook = new PlayerBook();
    public PlayerDefineData.SingleAdPlayer SinglePlayer4Ads;
    private int boxLevel;
    private int boxStage;

    // A stage without its own chapter is the default challenge.
    public bool IsDefaultChallenge(int chapter)
    {
        return chapter <= 0;
    }

    // The deaths a challenge allows.
    public int GetSinglePlayerDeaths()
    {
        return BattleConstFacade.getInt(BattleConstFacade.key_challenge_death);
    }

    // The price of the box prop: its currency and amount.
    public PayParam GetProp1()
    {
        return new PayParam { type = (Global.CurrencyType)BattleConstFacade.getInt(BattleConstFacade.key_prop1_type), AMOUNT = BattleConstFacade.getInt(BattleConstFacade.key_prop1_price) };
    }

    public void CreateBox(int level, int stage)
    {
        boxLevel = level;
        boxStage = stage;
    }

    // Opens the box made last: its coins (the stage's coin reward times the box level) go to the purse.
    public BoxGainResponse OpenBox()
    {
        BoxGainResponse gain = new BoxGainResponse { coins = WeaponManager.Instance.GetStageLevelCoinRewards(boxStage) * boxLevel };
        DataMgr.Purse.AddCoin(gain.coins);
        return gain;
    }
}

public class BoxGainResponse
{
    public int coins;
}

public static class DataMgr
{
    public static readonly Purse Purse = new Purse();
}

// The player's money (PlayerInfo's coins, dollars and diamonds), saved on each change.
public class Purse
{
    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    public void AddCoin(int coins)
    {
        Player.Coins += coins;
        DataManager.Manager<PlayerManager>().Save();
    }

    // Pays the amount in the currency; false, paying nothing, when the player has less. A rewarded-ad pass is free.
    public bool Pay(Global.CurrencyType type, int amount)
    {
        PlayerInfo player = Player;
        int has = type == Global.CurrencyType.Coin ? player.Coins : type == Global.CurrencyType.Dollar ? player.Dollars : type == Global.CurrencyType.Diamond ? player.Diamonds : amount;
        if (has < amount)
        {
            return false;
        }
        if (type == Global.CurrencyType.Coin)
        {
            player.Coins -= amount;
        }
        else if (type == Global.CurrencyType.Dollar)
        {
            player.Dollars -= amount;
        }
        else if (type == Global.CurrencyType.Diamond)
        {
            player.Diamonds -= amount;
        }
        DataManager.Manager<PlayerManager>().Save();
        return true;
    }
}
