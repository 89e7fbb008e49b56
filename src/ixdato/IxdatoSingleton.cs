namespace ixdato
{
    // The one shared instance of a plain manager class, made on first use (the global Singleton under this namespace's name).
    public class IxdatoSingleton<T> : Singleton<T> where T : class, new()
    {
    }
}
