using System;
using System.IO;
using System.Reflection;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Preferences;

namespace ShellPlugIns.Tests
{
    /// <summary>
    /// The shell's preferences, as ProductSupportToolForStore creates them, kept in a folder of the test's own.
    /// </summary>
    internal sealed class ShellPreferences : IDisposable
    {
        public ShellPreferences(string defaults)
        {
            this.Application = ApplicationInfo.FromAssembly(Assembly.GetExecutingAssembly());
            this.Directory = Path.Combine(Path.GetTempPath(), "ShellPlugIns_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(this.Directory);
            File.WriteAllText(
                Path.Combine(this.Directory, this.Application.ApplicationName + ".xml"),
                "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='" + this.Application.ApplicationName + "'>" + defaults + "</Preferences>");
        }

        public IApplicationInfo Application { get; private set; }

        public string Directory { get; private set; }

        /// <summary>
        /// Creates a new instance reading the same store, as a new start of the program does. The
        /// test host has no entry assembly, so the test assembly is handed in as the program's.
        /// </summary>
        public Preferences Open()
        {
            Type fileSystemType = typeof(Preferences).Assembly.GetType("Nokia.CareSuite.Preferences.FileSystem.FileSystem");
            var preferences = (Preferences)Activator.CreateInstance(
                typeof(Preferences),
                BindingFlags.Instance | BindingFlags.NonPublic,
                null,
                new[] { Assembly.GetExecutingAssembly(), this.Application, Activator.CreateInstance(fileSystemType, true) },
                null);
            preferences.DirectoryPath = this.Directory;
            return preferences;
        }

        public void Dispose()
        {
            System.IO.Directory.Delete(this.Directory, true);
        }
    }
}
