using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.FiReIntegration;
using Nokia.CareSuite.MultiSoftwareUpdater;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Papi;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.FiRe;
using Nokia.CareSuite.Preferences;
using Xunit;

namespace MultiSoftwareUpdater.Tests
{
    public class PapiRefurbishTests
    {
        // A Papi phone is refurbished with a local data package, as the program joins the Papi
        // refurbish to its connections: the phone is programmed and the refurbish completes.
        [Fact]
        public void PapiPhoneIsRefurbishedWithTheLocalDataPackage()
        {
            WithPapiPhone((folder, applicationInfo, preferences, multiPapi, connection) =>
            {
                var vpl = Path.Combine(folder, "RM-840_059N0K3_07.71_v1.vpl");
                File.WriteAllText(vpl, "<VariantPackingList><Variant><FileList /></Variant></VariantPackingList>");
                var fireManager = new FiReManager();
                IMultiRefurbish multiRefurbish = new MultiPapiRefurbish(
                    multiPapi,
                    new DownloadManager(fireManager, applicationInfo),
                    preferences,
                    new LocalDataPackageAccess(),
                    new OnlineAccess(new Nokia.CareSuite.PlugIns.FiRe.FiRe(fireManager, new FiReConverter()), new ApplicationNetworkMode()));

                var refurbish = multiRefurbish.GetRefurbish(connection);
                var completed = new ManualResetEventSlim();
                FlashingCompletedEventArgs result = null;
                int progress = -1;
                refurbish.OnProgress += (sender, e) => progress = e.ProgressPercentage;
                refurbish.OnCompleted += (sender, e) => { result = e; completed.Set(); };
                refurbish.Start(new DataPackageDescription(vpl));

                Assert.True(completed.Wait(20000));
                Assert.Null(result.Error);
                Assert.Equal(100, progress);
            });
        }

        // A Papi phone whose software (07.51) is older than a local package (07.71) is read as
        // out of date, and the newer package is offered first, ahead of the one it already has.
        [Fact]
        public void PapiProductInfoOffersTheNewerPackageFirstForAnOutOfDatePhone()
        {
            WithPapiPhone((folder, applicationInfo, preferences, multiPapi, connection) =>
            {
                foreach (var version in new[] { "07.51", "07.71" })
                {
                    File.WriteAllText(
                        Path.Combine(folder, "RM-840_059N0K3_" + version + "_v1.vpl"),
                        "<VariantPackingList><Variant><VariantIdentification><TypeDesignator>RM-840</TypeDesignator>"
                        + "<ProductCode>059N0K3</ProductCode><SoftwareVersion>" + version + "</SoftwareVersion>"
                        + "</VariantIdentification><FileList /></Variant></VariantPackingList>");
                }

                preferences.GetApplicationPreferenceAccessor().WriteMany("DataPackagesSearchPath", new[] { folder });
                var fireManager = new FiReManager();
                IMultiRefurbish multiRefurbish = new MultiPapiRefurbish(
                    multiPapi,
                    new DownloadManager(fireManager, applicationInfo),
                    preferences,
                    new LocalDataPackageAccess(),
                    new OnlineAccess(new Nokia.CareSuite.PlugIns.FiRe.FiRe(fireManager, new FiReConverter()), new ApplicationNetworkMode()));

                var reader = multiRefurbish.GetProductInfoReader(connection);
                var completed = new ManualResetEventSlim();
                ProductInfoReadCompletedEventArgs result = null;
                reader.ProductInfoReadCompleted += (sender, e) => { result = e; completed.Set(); };
                reader.ReadAsync();

                Assert.True(completed.Wait(20000));
                Assert.Null(result.Error);
                Assert.Equal(SoftwareStatus.OutOfDate, result.ProductInfo.Status);
                Assert.Equal(
                    new[] { "07.71", "07.51" },
                    result.ProductInfo.AvailableSoftwareVersions.Select(package => package.SoftwareVersion).ToArray());
            });
        }

        // An online software update of a Papi phone without a local package downloads it; a
        // download that completes at once still ends the update.
        [Fact]
        public void PapiSoftwareUpdateEndsWhenTheDownloadCompletesAtOnce()
        {
            WithPapiPhone((folder, applicationInfo, preferences, multiPapi, connection) =>
            {
                IMultiSoftwareUpdate multiSoftwareUpdate = new MultiPapiSoftwareUpdate(
                    multiPapi, new OnlineStub(), new InstantDownloadManager(), preferences, new LocalDataPackageAccess());

                var update = multiSoftwareUpdate.GetSoftwareUpdate(connection);
                var completed = new ManualResetEventSlim();
                FlashingCompletedEventArgs result = null;
                update.OnCompleted += (sender, e) => { result = e; completed.Set(); };
                update.Start("07.71");

                Assert.True(completed.Wait(20000));
                Assert.IsType<InvalidOperationException>(result.Error);
            });
        }

        // Stands a Papi phone (RM-840, software 07.51) in a fresh folder, builds the program's
        // preferences on that folder and joins the phone through Fuse/NCCD to an initialized
        // MultiPapi; hands the folder, the program's ApplicationInfo, the preferences, the
        // MultiPapi and the phone's connection to the test, then cleans up.
        private static void WithPapiPhone(Action<string, ApplicationInfo, Preferences, MultiPapi, IConnection> test)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var phone = Path.Combine(folder, "phone.txt");
            File.WriteAllLines(phone, new[]
            {
                "device = Papi", "media = USB", "product.series = RM-840", "product.name = Nokia 311",
                "product.code = 0421 0600", "papi.productcode = 059N0K3", "software.version = V 07.51",
                "papi.charger = Charging", "papi.battery.bars = 4", "papi.battery.maxbars = 4",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, phone);
            StandInPhone.Reset();
            try
            {
                // The test host has no entry assembly, so the program's assembly is handed in as it.
                Assembly program = typeof(MultiSoftwareUpdaterMainFormView).Assembly;
                var applicationInfo = ApplicationInfo.FromAssembly(program);
                var preferences = (Preferences)Activator.CreateInstance(
                    typeof(Preferences),
                    BindingFlags.Instance | BindingFlags.NonPublic,
                    null,
                    new[] { program, applicationInfo, Activator.CreateInstance(typeof(Preferences).Assembly.GetType("Nokia.CareSuite.Preferences.FileSystem.FileSystem"), true) },
                    null);
                preferences.DirectoryPath = folder;
                preferences.ReadErrorPolicy = ReadErrorPolicy.ReadDefault;
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
                nccdConnectivity.Initialize();
                var multiPapi = new MultiPapi(new FuseConnectionManager());
                multiPapi.Initialize();

                test(folder, applicationInfo, preferences, multiPapi, nccdConnectivity.GetAllConnections().Single());
                nccdConnectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                Directory.Delete(folder, true);
            }
        }

        // A package file whose check failed is marked as checked once it is downloaded again; the
        // mark holds until the file changes.
        [Fact]
        public void DataPackageCheckerMarksACheckedFileUntilItChanges()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "old");
            try
            {
                var checker = new DataPackageChecker();
                var crc = DataPackageChecker.CalculateCrc32(path).ToString("X8");
                Assert.False(checker.IsFileCrcEqual(path, "00000000"));

                checker.MarkFileAsChecked(path, crc);
                Assert.True(checker.IsFileChecked(path, crc));

                File.WriteAllText(path, "new");
                File.SetLastWriteTimeUtc(path, DateTime.UtcNow.AddMinutes(1));
                Assert.False(checker.IsFileChecked(path, crc));
            }
            finally
            {
                File.Delete(path);
            }
        }

        private sealed class OnlineStub : IOnlineAccess, IApplicationNetworkMode
        {
            public event EventHandler<ApplicationNetworkModeChangedEventArgs> CurrentModeChanged;
            public event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;
            public IApplicationNetworkMode ApplicationNetworkMode { get { return this; } }
            public bool IsOnlineMode { get { return true; } }
            public bool IsNetworkAvailable { get { return true; } }
            public ApplicationNetworkModeInfo GetCurrentMode() { return null; }
            public bool SetOnlineMode(bool isOnlineMode) { return true; }
            public string GetLatestVariantPackageInfo(string productCode) { return null; }
            public System.Collections.Generic.IEnumerable<Nokia.FiRe.Repository.File4> GetLatestVariant(string productCode) { return null; }
        }

        // Reports every download as completed before StartDownload returns.
        private sealed class InstantDownloadManager : IDownloadManager
        {
            public event EventHandler<DownloadTaskChangedEventArgs> DownloadStarted;
            public event EventHandler<TaskFileDownloadEventArgs<Nokia.Enterprise.Repository.FileDownloadStartedEventArgs>> FileDownloadStarted;
            public event EventHandler<DownloadTaskChangedEventArgs> DownloadProgressChanged;
            public event EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted;
            public event EventHandler<TaskFileDownloadEventArgs<Nokia.Enterprise.Repository.FileDownloadCompletedEventArgs>> FileDownloadCompleted;
            public System.Collections.ObjectModel.ReadOnlyCollection<DownloadTask> Tasks { get { return null; } }
            public void CancelDownload(DownloadTask task) { }

            public void StartDownload(DownloadTask task)
            {
                var handler = DownloadCompleted;
                if (handler != null)
                {
                    handler(this, new DownloadTaskChangedEventArgs(task));
                }
            }
        }
    }
}
