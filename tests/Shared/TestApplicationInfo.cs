using System.IO;
using Nokia.CareSuite.Applications;

namespace TestSupport
{
    /// <summary>
    /// The application information of a test run: the test assembly stands in for the program's exe.
    /// Linked into the test projects that need it.
    /// </summary>
    internal sealed class TestApplicationInfo : IApplicationInfo
    {
        public string ApplicationAssemblyFilePath { get { return typeof(TestApplicationInfo).Assembly.Location; } }

        public string ApplicationAssemblyDirectoryPath { get { return Path.GetDirectoryName(this.ApplicationAssemblyFilePath); } }

        public string ApplicationAssemblyFileName { get { return Path.GetFileName(this.ApplicationAssemblyFilePath); } }

        public string ApplicationAssemblyName { get { return typeof(TestApplicationInfo).Assembly.GetName().Name; } }

        public int ApplicationId { get { return 0; } }

        public string ApplicationName { get { return this.ApplicationAssemblyName; } }

        public string ApplicationDisplayName { get { return this.ApplicationAssemblyName.Replace('.', ' '); } }

        public string CompanyName { get { return string.Empty; } }

        public string ApplicationVersion { get { return "1.0"; } }
    }
}
