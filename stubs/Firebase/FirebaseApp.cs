// Stand-in for Firebase for Unity (Firebase.FirebaseApp): no Firebase here; the dependency check completes at once as available.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available
    }

    public enum LogLevel
    {
        Info
    }

    public sealed class FirebaseApp
    {
        public static LogLevel LogLevel { get; set; }

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}
