namespace VELVEREN.Data
{
    // A data proxy that DataCore makes at start and hands the local IO manager.
    public interface IModelNetwork
    {
        void Initialize(LocalIOManager ioMgr);
    }
}
