// Stand-in for the Boo runtime's Boo.Lang.List<T> (shipped with old Unity): a plain List<T>.
namespace Boo.Lang
{
    public class List<T> : System.Collections.Generic.List<T>
    {
    }
}
