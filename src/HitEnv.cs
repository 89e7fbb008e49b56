// A hit-effect file and the material it stands for.
public class HitEnv
{
    public string Key;
    public EnvMaterials Value;

    public HitEnv(string key, EnvMaterials value)
    {
        Key = key;
        Value = value;
    }
}
