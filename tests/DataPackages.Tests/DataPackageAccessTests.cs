using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe.FiReIntegration;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageSelection;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.MandatoryFileUpdater;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Xunit;
using DataPackage = Nokia.CareSuite.DataPackages.DataPackage;

namespace DataPackages.Tests
{
    /// <summary>
    /// The data package access and selection as the shell joins them: the local data packages of
    /// the search folder are listed for a product type, and the one of the connected product's
    /// code is selected (the application starts in offline mode).
    /// </summary>
    public sealed class DataPackageAccessTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DataPackageAccessTests_" + Guid.NewGuid().ToString("N"));

        public DataPackageAccessTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void ListsTheLocalDataPackagesAndSelectsTheOneOfTheConnectedProduct()
        {
            this.WriteVpl(@"RM-1001/059Z001", "RM-1001", "059Z001", "10.2.3", "1.0", "Europe");
            this.WriteVpl(@"RM-1001/059Z002", "RM-1001", "059Z002", "10.2.3", "1.0", "Asia");
            this.WriteVpl(@"RM-2000/059Z900", "RM-2000", "059Z900", "1.0.0", "1.0", "Other");
            var preferences = Shared.CreatePreferences(this.folder);
            var fiReManager = new Nokia.CareSuite.FiRe.FiReManager();
            var downloadManager = new DownloadManager(fiReManager, ApplicationInfo.CurrentApplicationInfo);
            var fire = new Nokia.CareSuite.PlugIns.FiRe.FiRe(fiReManager, new FiReConverter());
            var localDataPackageAccess = new LocalDataPackageAccess();
            var applicationNetworkMode = new ApplicationNetworkMode();
            var mandatoryFileUpdater = new MandatoryFileUpdater(fire, downloadManager, preferences);
            var dataPackageAccess = new DataPackageAccess(fire, applicationNetworkMode, preferences, localDataPackageAccess, downloadManager, mandatoryFileUpdater);
            var productInformation = new ProductInformation();
            productInformation.SetFeatureHostModule(new WorkerModule(new Feature(
                "Product Information Reader", "Product Information Reader", null,
                new FeatureImplementation("Product Information Reader", typeof(PhoneInformation), () => new PhoneInformation()), true, false)));
            var selectedConnection = new SelectedConnection();
            var dataPackage = new DataPackage();
            var dataPackageSelection = new DataPackageSelection(new DeviceOperationScheduler(), selectedConnection, productInformation,
                localDataPackageAccess, preferences, dataPackage, applicationNetworkMode, mandatoryFileUpdater, dataPackageAccess, new DataPackagesPolicy());
            var completed = new ManualResetEvent(false);
            DataPackageSelectionCompletedEventArgs selection = null;
            dataPackageSelection.SelectionCompleted += (sender, e) =>
            {
                selection = e;
                completed.Set();
            };

            var packages = dataPackageAccess.GetListOfAllOfflineDataPackagesAsync("RM-1001").Result;
            selectedConnection.Connection = new PhoneConnection();

            Assert.Equal(new[] { "059Z001", "059Z002" }, packages.Select(p => p.ProductCode).OrderBy(c => c));
            Assert.True(completed.WaitOne(30000));
            Assert.Null(selection.Error);
            Assert.Equal(Path.Combine(this.folder, "RM-1001", "059Z002", "059Z002.vpl"), selection.SelectedDataPackage.VplPath);
            Assert.Equal("Asia", dataPackage.CurrentDataPackage.VariantDescription);
        }

        [Fact]
        public void TheOnlineListKeepsOnePackageForEachProductCodeWhateverTheVersionSpelling()
        {
            // The repository's variants go through Distinct with this comparer.
            var variants = new[]
            {
                new DataPackageInfo("RM-1001", "059Z001", "02.01"),
                new DataPackageInfo("RM-1001", "059Z001", "2.01"),
                new DataPackageInfo("RM-1001", "059Z002", "2.01"),
            };

            Assert.Equal(new[] { "059Z001", "059Z002" }, variants.Distinct(new DefaultDataPackageComparer()).Select(p => p.ProductCode));
        }

        [Fact]
        public void TheSoftwareStatusIsNotAvailableOnceThePhoneIsUnplugged()
        {
            var productInformation = new ProductInformation();
            productInformation.SetFeatureHostModule(new WorkerModule(
                new Feature("Product Information Reader", "Product Information Reader", null,
                    new FeatureImplementation("Product Information Reader", typeof(PhoneInformation), () => new PhoneInformation()), true, false),
                new Feature("Software Version Comparer", "Software Version Comparer", null,
                    new FeatureImplementation("Software Version Comparer", typeof(GammaSoftwareVersionComparer), () => new GammaSoftwareVersionComparer()), true, false),
                new Feature("Software Version Normalizer", "Software Version Normalizer", null,
                    new FeatureImplementation("Software Version Normalizer", typeof(GammaSoftwareVersionNormalizer), () => new GammaSoftwareVersionNormalizer()), true, false)));
            var selectedConnection = new SelectedConnection();
            var dataPackage = new DataPackage { CurrentDataPackage = new DataPackageInfo("RM-1001", "059Z002", "10.2.3") };
            var status = new ProductSoftwareStatus(new DeviceOperationScheduler(), dataPackage, productInformation, selectedConnection);
            selectedConnection.Connection = new PhoneConnection();
            Assert.True(SpinWait.SpinUntil(() => status.SoftwareStatus == SoftwareStatus.UpToDate, 10000));

            selectedConnection.Connection = null;

            Assert.Equal(SoftwareStatus.NotAvailable, status.SoftwareStatus);
        }

        private void WriteVpl(string subFolder, string productType, string productCode, string softwareVersion, string variantVersion, string description)
        {
            string directory = Path.Combine(this.folder, subFolder.Replace('/', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(directory);
            File.WriteAllText(Path.Combine(directory, productCode + ".vpl"),
                "<VariantPackingList><Variant><VariantIdentification>" +
                "<TypeDesignator>" + productType + "</TypeDesignator><ProductCode>" + productCode + "</ProductCode>" +
                "<SoftwareVersion>" + softwareVersion + "</SoftwareVersion><VariantVersion>" + variantVersion + "</VariantVersion>" +
                "<VariantDescription>" + description + "</VariantDescription>" +
                "</VariantIdentification><FileList /></Variant></VariantPackingList>");
        }

        /// <summary>The connected phone, as the connectivity reports it.</summary>
        private sealed class PhoneConnection : IConnection
        {
            public string ConnectionId { get { return "USB1"; } }

            public string ConnectionName { get { return "USB phone"; } }

            public string ProductType { get { return "RM-1001"; } }

            public string ProductName { get { return "Phone"; } }

            public bool ProductIdentified { get { return true; } }

            public bool ProductConnected { get { return true; } }
        }

        /// <summary>The product's information reader feature.</summary>
        private sealed class PhoneInformation : IProductInformationReader
        {
            public string GetProductType() { return "RM-1001"; }

            public string GetProductCode() { return "059Z002"; }

            public string GetSoftwareVersion() { return "10.2.3"; }

            public string GetImei() { return "356000000000001"; }
        }

        /// <summary>The product information plug-ins' features of the connected product.</summary>
        private sealed class WorkerModule : IFeatureHostModule
        {
            private readonly Feature[] features;

            public WorkerModule(params Feature[] features)
            {
                this.features = features;
            }

            public event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated { add { } remove { } }

            public event EventHandler<FeatureUpdatedEventArgs> ActiveFeatureUpdated { add { } remove { } }

            public Feature GetFeature(string featureName)
            {
                return this.features.FirstOrDefault(f => f.Name == featureName);
            }

            public ReadOnlyCollection<Feature> GetFeatures()
            {
                return Array.AsReadOnly(this.features);
            }

            public void SetIsActive(string featureName, bool isActive)
            {
            }
        }
    }
}
