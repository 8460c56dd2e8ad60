using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
using Xunit;

namespace Core.Tests
{
    public class ApplicationConfigurationTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CoreConfiguration_" + Guid.NewGuid().ToString("N"));

        public ApplicationConfigurationTests()
        {
            Directory.CreateDirectory(Path.Combine(this.folder, "Products"));
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void ReadsPackagesByNameAndByDescription()
        {
            this.WritePackage("product_support.dpl", "CareProductSupportConfiguration", "Application", "support.xml", "CareProductSupportConfiguration", "<ProductSupport/>");
            this.WritePackage(@"Products/rm914.dpl", "CareFeatureSupportConfiguration", "RM-914", "features.xml", "CareFeatureSupportConfiguration", "<Features/>");
            var configuration = new ApplicationConfiguration(new FolderApplicationInfo(this.folder));

            Package package = configuration.GetPackage("product_support.dpl");
            PackageFile file = package.Content.Files.Single(p => p.FileType == "CareProductSupportConfiguration");
            using (var reader = new StreamReader(file.GetStream()))
            {
                Assert.Equal("<ProductSupport/>", reader.ReadToEnd());
            }

            Package product = configuration.GetPackage(p => p.Content.Description.PackageType == "CareFeatureSupportConfiguration" && p.Content.Description.Identifier == "RM-914");
            Assert.Equal("features.xml", Path.GetFileName(product.Content.Files.Single().Path));
            Assert.Null(configuration.GetPackage("missing.dpl"));
        }

        [Fact]
        public void RefusesPackageWhoseFileDoesNotMatchItsDigest()
        {
            this.WritePackage("product_support.dpl", "CareProductSupportConfiguration", "Application", "support.xml", "CareProductSupportConfiguration", "<ProductSupport/>");
            File.WriteAllText(Path.Combine(this.folder, "support.xml"), "<Changed/>");
            var configuration = new ApplicationConfiguration(new FolderApplicationInfo(this.folder));

            var exception = Assert.Throws<ApplicationConfigurationException>(() => configuration.GetPackage("product_support.dpl"));
            Assert.Equal(ApplicationConfigurationExceptionReason.DigestVerificationFailed, exception.Reason);
        }

        private void WritePackage(string packagePath, string packageType, string identifier, string fileName, string fileType, string fileContent)
        {
            string directory = Path.GetDirectoryName(Path.Combine(this.folder, packagePath));
            File.WriteAllText(Path.Combine(directory, fileName), fileContent);
            string content =
                "<Content><PackageDescription><PackageType>" + packageType + "</PackageType><Identifier>" + identifier + "</Identifier></PackageDescription>" +
                "<Files><File Name=\"" + fileName + "\"><Digest method=\"SHA256\">" + Sha256(fileContent) + "</Digest>" +
                "<Extensions><FileType>" + fileType + "</FileType></Extensions></File></Files></Content>";
            File.WriteAllText(
                Path.Combine(this.folder, packagePath),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Package>\r\n  " + content + "\r\n  <Digest method=\"SHA256\">" + Sha256(content) + "</Digest>\r\n</Package>");
        }

        private static string Sha256(string text)
        {
            using (var sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }

        private sealed class FolderApplicationInfo : IApplicationInfo
        {
            private readonly string folder;

            public FolderApplicationInfo(string folder)
            {
                this.folder = folder;
            }

            public string ApplicationAssemblyFilePath { get { return Path.Combine(this.folder, "App.exe"); } }
            public string ApplicationAssemblyDirectoryPath { get { return this.folder; } }
            public string ApplicationAssemblyFileName { get { return "App.exe"; } }
            public string ApplicationAssemblyName { get { return "App"; } }
            public int ApplicationId { get { return 0; } }
            public string ApplicationName { get { return "App"; } }
            public string ApplicationDisplayName { get { return "App"; } }
            public string CompanyName { get { return string.Empty; } }
            public string ApplicationVersion { get { return "1.0"; } }
        }
    }
}
