/*
 * Launches Explorer on a path, quoted so spaces keep it one argument.
 */
namespace Nokia.CareSuite.PlugIns.Downloads {
    using System.Diagnostics;

    internal sealed class SystemHelper : ISystemHelper {
        public void OpenWindowsExplorer(string path) {
            Process.Start("explorer.exe", "\"" + path + "\"");
        }
    }
}
