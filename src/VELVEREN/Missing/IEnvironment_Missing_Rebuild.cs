/*
 * Supplies MissingFieldSuit entries for environment shaders that need rebuilding.
 */
namespace VELVEREN.Missing
{
    /// <summary>
    /// 环境shader丢失重构
    /// </summary>
    public interface IEnvironment_Missing_Rebuild
    {
        MissingFieldSuit[] getMissing();
    }
}
