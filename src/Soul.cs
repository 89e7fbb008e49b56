// The game's random source.
public class Soul : Singleton<Soul>
{
    public System.Random Rnd = new System.Random();
}
