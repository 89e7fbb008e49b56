// The managers the boot made, reached the same way as Facade's.
public static class FacadeInit
{
    public static T Instance<T>() where T : class
    {
        return Facade.Instance<T>();
    }
}
