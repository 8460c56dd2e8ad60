using System;
using System.IO;
using System.Reflection;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Preferences;

namespace ApplicationLauncher.Tests
{
    /// <summary>
    /// The launcher's preferences, as its Main creates them, kept in a folder of the test's own.
    /// The test host has no entry assembly, so the test assembly is handed in as the program's.
    /// </summary>
    internal sealed class LauncherPreferences : IDisposable
    {
        public LauncherPreferences()
        {
            IApplicationInfo application = ApplicationInfo.FromAssembly(Assembly.GetExecutingAssembly());
            this.Directory = Path.Combine(Path.GetTempPath(), "LauncherPreferences_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(this.Directory);
            File.WriteAllText(
                Path.Combine(this.Directory, application.ApplicationName + ".xml"),
                "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='" + application.ApplicationName + "'>" +
                "<Preference Name='ProxyType'>None</Preference><Preference Name='ProxyAddress'></Preference>" +
                "<Preference Name='ProxyPort'>80</Preference><Preference Name='ProxyUserName'></Preference>" +
                "<Preference Name='ProxyPassword'></Preference></Preferences>");

            Type fileSystemType = typeof(Preferences).Assembly.GetType("Nokia.CareSuite.Preferences.FileSystem.FileSystem");
            this.Preferences = (Preferences)Activator.CreateInstance(
                typeof(Preferences),
                BindingFlags.Instance | BindingFlags.NonPublic,
                null,
                new[] { Assembly.GetExecutingAssembly(), application, Activator.CreateInstance(fileSystemType, true) },
                null);
            this.Preferences.ReadErrorPolicy = ReadErrorPolicy.ReadDefault;
            this.Preferences.WriteErrorPolicy = WriteErrorPolicy.CreateNewFile;
            this.Preferences.DirectoryPath = this.Directory;
            this.Application = application;
        }

        public Preferences Preferences { get; private set; }

        public IApplicationInfo Application { get; private set; }

        public string Directory { get; private set; }

        public void Dispose()
        {
            System.IO.Directory.Delete(this.Directory, true);
        }
    }
}
