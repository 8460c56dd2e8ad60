using System;
using System.IO;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Preferences;
using TestSupport;

namespace DeltaPlugIns.Tests
{
    /// <summary>
    /// A local Delta variant package in a folder of its own, as the data package download lays
    /// them out (&lt;folder&gt;/&lt;type&gt;/&lt;code&gt;/&lt;code&gt;.vpl): the programmer, the
    /// partition layout and one image, which CareFlash flashes over emergency download; with the
    /// application preferences that point the data packages and logs at the folder.
    /// </summary>
    internal sealed class DeltaPackage : IDisposable
    {
        public DeltaPackage(string productType, string productCode, string softwareVersion)
        {
            this.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string variant = Path.Combine(this.Folder, productType, productCode);
            Directory.CreateDirectory(variant);
            File.WriteAllBytes(Path.Combine(variant, "prog_emmc_firehose.mbn"), new byte[16]);
            File.WriteAllBytes(Path.Combine(variant, "boot.img"), new byte[1000]);
            File.WriteAllText(Path.Combine(variant, "rawprogram0.xml"), "<data><program label=\"boot\" filename=\"boot.img\"/></data>");
            Func<string, string, string> file = (name, subType) => "<File><Name>" + name + "</Name><FileSubType>" + subType + "</FileSubType><Crc>"
                + DataPackageChecker.CalculateCrc32(Path.Combine(variant, name)).ToString("X8") + "</Crc><UseCases><UseCase>CareFlash</UseCase></UseCases></File>";
            string vplPath = Path.Combine(variant, productCode + ".vpl");
            File.WriteAllText(vplPath, "<VariantPackingList><Variant><VariantIdentification>"
                + "<TypeDesignator>" + productType + "</TypeDesignator><ProductCode>" + productCode + "</ProductCode>"
                + "<SoftwareVersion>" + softwareVersion + "</SoftwareVersion><VariantVersion>1</VariantVersion><VariantDescription>Nokia X</VariantDescription>"
                + "</VariantIdentification><FileList>" + file("prog_emmc_firehose.mbn", "Firehose") + file("rawprogram0.xml", "RawProgram") + file("boot.img", "Program")
                + "</FileList></Variant></VariantPackingList>");
            this.Info = new DataPackageInfo(productType, productCode, softwareVersion, "1", "Nokia X", vplPath, DataPackageOnlineAvailability.Available);

            string preferencesPath = Path.Combine(this.Folder, "preferences.xml");
            File.WriteAllText(preferencesPath, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='DeltaPlugIns.Tests'></Preferences>");
            this.Preferences = new ApplicationPreferencesInFile(new Preferences(ApplicationInfo.FromAssembly(typeof(DeltaPackage).Assembly)), preferencesPath);
            var accessor = this.Preferences.GetApplicationPreferenceAccessor();
            accessor.Write("EnableRefurbishLog", false);
            accessor.Write("DiagnosticLogPath", this.Folder);
            accessor.Write("DataPackagesDownloadPath", this.Folder);
            accessor.WriteMany("DataPackagesSearchPath", new[] { this.Folder });
        }

        public string Folder { get; private set; }

        public DataPackageInfo Info { get; private set; }

        public IPreferences Preferences { get; private set; }

        public void Dispose()
        {
            Directory.Delete(this.Folder, true);
        }
    }
}
