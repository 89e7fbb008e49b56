using System.Diagnostics;

namespace VELVEREN.Util
{
    // Editor helper: restores a folder from the project's git checkout.
    public static class ShellHelper
    {
        public static void CheckOut(string path)
        {
            ProcessStartInfo info = new ProcessStartInfo("git", "checkout -- \"" + path + "\"");
            info.UseShellExecute = false;
            using (Process git = Process.Start(info))
            {
                git.WaitForExit();
            }
        }
    }
}
