/*
 * Keeps objects under names so they can be freed one by one or all together.
 */
namespace VELVEREN.Loader
{
    /// <summary>
    /// 缓存结构体
    /// </summary>
    public interface IResCache<T> where T : UnityEngine.Object
    {
        void AddCache(T t, string name);
        void FreeCache(string name);
        void FreeAll();
    }
}
