// Tracks whether the field's resources have finished loading.
public class ResourcesManager
{
    public static readonly ResourcesManager Instance = new ResourcesManager();

    public bool LoadStatus;
}
