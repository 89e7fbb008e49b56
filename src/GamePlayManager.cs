using System.Linq;
using quarolio;

// The battle's settings: for each gun (by weapon id), the bullets it is loaded with.
public class GamePlayManager : Singleton<GamePlayManager>
{
    public class GunSprite
    {
        public int bullet;
    }

    public class GamePlayGlobal
    {
        public GunSprite[] gunSprites;
    }

    public GamePlayGlobal global = new GamePlayGlobal
    {
        gunSprites = Enumerable.Range(0, DBManager.Instance.Tables.Weapon.Max(w => w.id) + 1)
            .Select(id => new GunSprite { bullet = DBManager.Instance.Tables.GetWeaponByid(id)?.clip ?? 0 }).ToArray()
    };
}
