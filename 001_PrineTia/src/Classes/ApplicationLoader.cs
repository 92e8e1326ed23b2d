using System.Diagnostics;

namespace PrineTia.Classes
{
    public static class ApplicationLoader
    {
        /// <summary>
        /// Starts appPath with the argument line cmdLine, with no window and no shell, and returns
        /// the started process.
        /// </summary>
        public static Process CreateProcessAsUser(string appPath, string cmdLine)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(appPath, cmdLine);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            return Process.Start(startInfo);
        }
    }
}
