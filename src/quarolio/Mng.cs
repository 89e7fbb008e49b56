/*
 * Holds one shared challenge config through the static field i. Its levelType starts at 0.
 */
namespace quarolio
{
    // The running challenge's settings.
    public class Mng
    {
        public class ChallengeCfg
        {
            public int levelType;
        }

        public static readonly Mng i = new Mng();

        public ChallengeCfg challengeCfg = new ChallengeCfg();
    }
}
