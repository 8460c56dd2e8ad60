using System;
using System.IO;
using System.Linq;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.Integration.Enterprise;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRecovery.RecoveryDialog;
using Nokia.CareSuite.PlugIns.PapiRefurbish;
using Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.SoftwareResetDialog;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using TestSupport;
using Xunit;

namespace PapiPlugIns.Tests
{
    /// <summary>
    /// The software jobs of the Papi phones (USB recovery, refurbish, software reset) on a simulated
    /// RM-920, with local data packages of two variants: EURO 06.10 and APAC 06.20 with two ROFS images.
    /// </summary>
    public sealed class PapiSoftwareJobsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly IPreferences preferences;
        private readonly DataPackageDownload download;

        public PapiSoftwareJobsTests()
        {
            Directory.CreateDirectory(folder);
            var preferencesPath = Path.Combine(folder, "preferences.xml");
            File.WriteAllText(preferencesPath, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='PapiPlugIns.Tests'></Preferences>");
            preferences = new ApplicationPreferencesInFile(new Preferences(ApplicationInfo.FromAssembly(typeof(PapiSoftwareJobsTests).Assembly)), preferencesPath);
            var accessor = preferences.GetApplicationPreferenceAccessor();
            accessor.Write("IsFlashDirectoryReadFromRegistry", false);
            accessor.Write("UserFlashDirectory", folder);
            accessor.Write("EnableRefurbishLog", false);
            download = new DataPackageDownload(new DownloadManager(new FiReManager(), ApplicationInfo.FromAssembly(typeof(PapiSoftwareJobsTests).Assembly)), preferences, null);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void RecoveryProgramsADeadPhoneWithTheChosenPackageAndBringsItBack()
        {
            var phone = Path.Combine(folder, "phone.txt");
            File.WriteAllLines(phone, new[]
            {
                "device = Papi", "media = USB", "presence = PcomClosed", "product.series = RM-920", "product.name = Papi RM-920",
                "product.code = 0421 0600", "papi.productcode = 059J0T1", "software.version = V 05.10",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, phone);
            StandInPhone.Reset();
            try
            {
                // As the shell's RunInternal joins the Papi adaptation; the dead phone is not ready.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
                nccdConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var papiConnection = new PapiConnection(selectedConnection);
                papiConnection.Initialize();
                var papi = new Papi(papiConnection, new DataPackage());
                papi.Initialize(Path.GetTempPath());
                Assert.Empty(nccdConnectivity.GetAllConnections());

                var model = new RecoveryDialogModel(Package("059J0T2"), papi.GetProduct(), null, download, preferences);
                Exception error = new TimeoutException();
                using (var completed = new ManualResetEvent(false))
                {
                    model.RecoveryCompleted += (sender, e) => { error = e.Error; completed.Set(); };
                    model.Start();
                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(30)));
                }

                Assert.Null(error);
                Assert.True(PapiPhoneSession.Until(() => nccdConnectivity.GetAllConnections().Any()));
                selectedConnection.Connection = nccdConnectivity.GetAllConnections().Single();
                Assert.True(PapiPhoneSession.Until(() => papi.IsReady));
                Assert.Equal("V 06.20", papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation.SwVersion);

                selectedConnection.Connection = null;
                papi.Dispose();
                papiConnection.Dispose();
                nccdConnectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
            }
        }

        [Fact]
        public void RefurbishProgramsThePhoneWithTheNewerPackage()
        {
            using (var session = RM920("papi.productcode = 059J0T1", "software.version = V 05.10"))
            {
                var model = new PapiRefurbishModel(session.Papi, session.DataPackage, null, Policy(session.Papi));
                model.Activate();
                session.DataPackage.CurrentDataPackage = Package("059J0T1");
                Assert.Equal("05.10", model.CurrentSoftwareVersion);
                Assert.Equal("06.10", model.NewSoftwareVersion);
                Assert.True(model.RefurbishAvailable);

                var dialogModel = new RefurbishDialogModel(session.DataPackage.CurrentDataPackage, session.Papi.GetProduct(), Reporting(), download, new RefurbishLoggerWrapper(), preferences);
                Exception error = new TimeoutException();
                using (var completed = new ManualResetEvent(false))
                {
                    dialogModel.DownloadDataPackageCompleted += (sender, e) => dialogModel.RefurbishAsync();
                    dialogModel.RefurbishCompleted += (sender, e) => { error = e.Error; completed.Set(); };
                    model.SuppressEvents();
                    dialogModel.DownloadDataPackageAsync();
                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(30)));
                    model.RestoreEvents();
                }

                Assert.Null(error);
                Assert.Equal("V 06.10", session.Papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation.SwVersion);
                model.Deactivate();
            }
        }

        [Fact]
        public void APackageWithOlderSoftwareThanThePhonesCannotBeStarted()
        {
            using (var session = RM920("papi.productcode = 059J0T2", "software.version = V 06.20"))
            {
                var model = new PapiRefurbishModel(session.Papi, session.DataPackage, null, Policy(session.Papi));
                model.Activate();
                session.DataPackage.CurrentDataPackage = Package("059J0T1");
                Assert.Equal("06.20", model.CurrentSoftwareVersion);
                Assert.False(model.RefurbishAvailable);
                model.Deactivate();
            }
        }

        [Fact]
        public void SoftwareResetProgramsThePhoneWhoseLanguagePacksMatchThePackages()
        {
            using (var session = RM920("papi.productcode = 059J0T2", "software.version = V 05.20", "papi.rofs.count = 2", "papi.rofs.1 = 05.20.1", "papi.rofs.2 = LP-APAC 3"))
            {
                var model = new PapiSoftwareResetModel(session.Papi, session.DataPackage, null, Policy(session.Papi));
                model.Activate();
                session.DataPackage.CurrentDataPackage = Package("059J0T2");
                Assert.True(model.SoftwareResetAvailable);

                var dialogModel = new SoftwareResetDialogModel(session.DataPackage.CurrentDataPackage, session.Papi.GetProduct(), Reporting(), download);
                Exception error = new TimeoutException();
                using (var completed = new ManualResetEvent(false))
                {
                    dialogModel.DownloadDataPackageCompleted += (sender, e) => dialogModel.SoftwareResetAsync();
                    dialogModel.SoftwareResetCompleted += (sender, e) => { error = e.Error; completed.Set(); };
                    model.SuppressEvents();
                    dialogModel.DownloadDataPackageAsync();
                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(30)));
                    model.RestoreEvents();
                }

                Assert.Null(error);
                Assert.Equal("V 06.20", session.Papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation.SwVersion);
                model.Deactivate();
            }
        }

        [Theory]
        [InlineData("LP-EURO 1", "059J0T2", false)] // another language pack on the phone than in the package
        [InlineData("LP-APAC 3", "059J0T1", true)]  // a package without ROFS images resets any phone
        public void SoftwareResetNeedsTheLanguagePacksOfThePackage(string phoneLanguagePack, string productCode, bool available)
        {
            using (var session = RM920("software.version = V 05.10", "papi.rofs.count = 2", "papi.rofs.1 = 05.20.1", "papi.rofs.2 = " + phoneLanguagePack))
            {
                var model = new PapiSoftwareResetModel(session.Papi, session.DataPackage, null, Policy(session.Papi));
                model.Activate();
                session.DataPackage.CurrentDataPackage = Package(productCode);
                Assert.Equal(available, model.SoftwareResetAvailable);
                model.Deactivate();
            }
        }

        private static PapiPhoneSession RM920(params string[] phoneLines)
        {
            return new PapiPhoneSession(new[] { "product.series = RM-920", "product.name = Papi RM-920", "papi.productstate = Normal" }.Concat(phoneLines).ToArray());
        }

        // The external software update policy, over the Papi software version comparer and normalizer.
        private static SoftwareUpdatePolicy Policy(IPapi papi)
        {
            return new SoftwareUpdatePolicy(new PapiProductInformation(papi));
        }

        private static FiReReporting Reporting()
        {
            return new FiReReporting(new FiReManager(), new EnterpriseConverter(ApplicationInfo.FromAssembly(typeof(PapiSoftwareJobsTests).Assembly)));
        }

        // The local data package of the variant: EURO 06.10 (059J0T1) or APAC 06.20 with two ROFS images (059J0T2).
        private DataPackageInfo Package(string productCode)
        {
            var apac = productCode == "059J0T2";
            var version = apac ? "06.20" : "06.10";
            var vplPath = Path.Combine(folder, productCode + "_" + version + ".vpl");
            File.WriteAllText(vplPath, "<VariantPackingList><Variant><VariantIdentification><TypeDesignator>RM-920</TypeDesignator>"
                + "<ProductCode>" + productCode + "</ProductCode><SoftwareVersion>" + version + "</SoftwareVersion></VariantIdentification>"
                + (apac ? "<MultiRofs><Rofs Number='1' Version='05.20.1' /><Rofs Number='2' Version='LP-APAC 3' /></MultiRofs>" : string.Empty)
                + "<FileList /></Variant></VariantPackingList>");
            return new DataPackageInfo("RM-920", productCode, version, "1", "Papi RM-920", vplPath, DataPackageOnlineAvailability.Available);
        }

        private sealed class PapiProductInformation : IProductInformation
        {
            private readonly IPapi papi;

            public PapiProductInformation(IPapi papi)
            {
                this.papi = papi;
            }

            public IProductInformationReader GetReader() { return null; }

            public ISoftwareVersionComparer GetSoftwareComparer() { return new PapiSoftwareVersionComparer(papi); }

            public ISoftwareVersionNormalizer GetSoftwareNormalizer() { return new PapiSoftwareVersionNormalizer(papi); }
        }
    }
}
