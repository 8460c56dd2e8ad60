using System;
using System.IO;
using System.Linq;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Preferences;
using TestSupport;

namespace GammaPlugIns.Tests
{
    /// <summary>
    /// A local Gamma variant package in a folder of its own, as the data package download lays
    /// them out (&lt;folder&gt;/&lt;type&gt;/&lt;code&gt;/&lt;code&gt;.vpl): two files that
    /// CareFlash flashes and, where hardware IDs are given, a restriction list; with the
    /// application preferences that point the data packages and logs at the folder.
    /// </summary>
    internal sealed class GammaPackage : IDisposable
    {
        public GammaPackage(string productType, string productCode, string softwareVersion, params string[] allowedHwids)
        {
            this.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string variant = Path.Combine(this.Folder, productType, productCode);
            Directory.CreateDirectory(variant);
            File.WriteAllText(Path.Combine(variant, "boot.img"), "boot image");
            File.WriteAllText(Path.Combine(variant, "variant.img"), "variant image");
            Func<string, string> crc = name => DataPackageChecker.CalculateCrc32(Path.Combine(variant, name)).ToString("X8");
            string restriction = string.Empty;
            if (allowedHwids.Length > 0)
            {
                File.WriteAllText(Path.Combine(variant, "restriction.xml"), "<RestrictionList><AllowedHwIds>" + string.Concat(allowedHwids.Select(id => "<Hwid>" + id + "</Hwid>")) + "</AllowedHwIds></RestrictionList>");
                restriction = "<File><Name>restriction.xml</Name><FileSubType>RestrictionList</FileSubType></File>";
            }

            this.VplPath = Path.Combine(variant, productCode + ".vpl");
            File.WriteAllText(this.VplPath, "<VariantPackingList><Variant><VariantIdentification>"
                + "<TypeDesignator>" + productType + "</TypeDesignator><ProductCode>" + productCode + "</ProductCode>"
                + "<SoftwareVersion>" + softwareVersion + "</SoftwareVersion><VariantVersion>1</VariantVersion><VariantDescription>Nokia X</VariantDescription>"
                + "</VariantIdentification><FileList>"
                + "<File><Name>variant.img</Name><FileSubType>8X25Variant</FileSubType><Crc>" + crc("variant.img") + "</Crc><UseCases><UseCase>CareFlash</UseCase></UseCases></File>"
                + "<File><Name>boot.img</Name><FileSubType>8X25Boot</FileSubType><Crc>" + crc("boot.img") + "</Crc><UseCases><UseCase>CareFlash</UseCase></UseCases></File>"
                + restriction + "</FileList></Variant></VariantPackingList>");
            this.Info = new DataPackageInfo(productType, productCode, softwareVersion, "1", "Nokia X", this.VplPath, DataPackageOnlineAvailability.Available);

            string preferencesPath = Path.Combine(this.Folder, "preferences.xml");
            File.WriteAllText(preferencesPath, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='GammaPlugIns.Tests'></Preferences>");
            this.Preferences = new ApplicationPreferencesInFile(new Preferences(ApplicationInfo.FromAssembly(typeof(GammaPackage).Assembly)), preferencesPath);
            var accessor = this.Preferences.GetApplicationPreferenceAccessor();
            accessor.Write("EnableRefurbishLog", false);
            accessor.Write("DiagnosticLogPath", this.Folder);
            accessor.Write("DataPackagesDownloadPath", this.Folder);
            accessor.WriteMany("DataPackagesSearchPath", new[] { this.Folder });
        }

        public string Folder { get; private set; }

        public string VplPath { get; private set; }

        public DataPackageInfo Info { get; private set; }

        public IPreferences Preferences { get; private set; }

        public void Dispose()
        {
            Directory.Delete(this.Folder, true);
        }
    }
}
