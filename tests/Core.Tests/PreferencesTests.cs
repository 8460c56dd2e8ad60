using System;
using System.IO;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Preferences;
using Xunit;

namespace Core.Tests
{
    [DefaultPreferences("Core.Tests.TestPreferences", "DefaultPreferences")]
    public class PreferencesTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CorePreferences_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(this.folder))
            {
                Directory.Delete(this.folder, true);
            }
        }

        [Fact]
        public void ReadsDefaultsUntilWrittenThenKeepsWrittenValueInFile()
        {
            var preferences = new Preferences(ApplicationInfo.FromAssembly(typeof(PreferencesTests).Assembly)) { DirectoryPath = this.folder };
            string changed = null;
            preferences.PreferenceChanged += (s, e) => changed = e.PreferencesName;

            IPreferencesAccessor accessor = preferences.GetPreferenceAccessor(typeof(PreferencesTests));
            Assert.Equal(3, accessor.Read<int>("RetryCount"));
            Assert.Equal("CSV", accessor.Read<string>("RefurbishLogFormat"));

            accessor.Write("RetryCount", 5);

            Assert.Equal("RetryCount", changed);
            IPreferencesAccessor reopened = preferences.GetPreferenceAccessor(typeof(PreferencesTests));
            Assert.Equal(5, reopened.Read<int>("RetryCount"));
            Assert.Equal(3, reopened.ReadDefault<int>("RetryCount"));
            Assert.True(File.Exists(Path.Combine(this.folder, typeof(PreferencesTests).FullName + ".xml")));
        }
    }
}
