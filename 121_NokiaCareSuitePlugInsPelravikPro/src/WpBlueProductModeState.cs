/*
 * Reports and switches the operating mode of a connected device using four adapters: NCSD, label,
 * UEFI and Chi test. Their IsReady flags decide which mode is current and which switch path runs.
 * From the NCSD side a request can go to test or power-off, and from the test side to normal or
 * power-off. Each switch opens a fresh handle on an adapter connection and sends a start flag with
 * a hard-burst reset. It then polls an adapter once per second until the expected ready state
 * appears, or a countdown throws ModeChangeException. Going from normal to test may first find,
 * download and checksum a test-mode data package and flash its image through the UEFI flash app.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Downloads;
using Nokia.CareSuite.FiRe.Downloads;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.FiRe;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.PelravikProductMode.Properties;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Fuse;
using Nokia.FiRe.Download;
using Nokia.FiRe.Repository;
using Nokia.Pelravik;
using Nokia.Pelravik.Ncsd;
using Nokia.Pelravik.Uefi.FlashApp;
using Nokia.Packages.TestModePackage;
using Nokia.Packages.VariantPackage.DataPackage20;
using Nokia.WindowsPhone8.Definitions.OperatingMode;
using Nokia.WindowsPhone8.Definitions.Uefi;
using Label = Nokia.Pelravik.Label.Label;
using IPelravikNcsd = Nokia.CareSuite.ProductAdaptation.IPelravikNcsd;
using PelravikNcsd = Nokia.Pelravik.Ncsd.PelravikNcsd;

namespace Nokia.CareSuite.PlugIns.PelravikProductMode
{
    public class WpBlueProductModeState : ProductModeStateBase
    {
        /// <summary>
        /// Only these three modes can be requested; QueryCurrentMode can also report Uefi and
        /// Undefined, which SetCurrentMode rejects. AsReadOnly wraps this same static list rather
        /// than copying it.
        /// </summary>
        private static readonly List<string> AvailableModes = new List<string>
            {
                Resources.OperatingMode_Normal,
                Resources.OperatingMode_Test,
                Resources.OperatingMode_PowerOff
            };

        private readonly IFiRe fire;
        private readonly IPreferences preferences;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IFormHost formHost;
        private readonly IDownloadManager downloadManager;
        private readonly IFileDownloadTaskFactory downloadTaskFactory;

        /// <summary>
        /// The four adapters below are each subscribed to HandleAdaptationStateChanged in the
        /// constructor, so their IsReady flags drive both mode reporting and the readiness
        /// notification.
        /// </summary>
        private readonly IPelravikNcsd pelravikNcsd;
        private readonly IPelravikLabel pelravikLabel;
        private readonly IPelravikUefi pelravikUefi;
        private readonly IChiTest chiTest;
        /// <summary>
        /// Every wait and poll in the switch methods goes through this context's Sleep rather than
        /// Thread.Sleep directly.
        /// </summary>
        private readonly ISystemContext systemContext;

        /// <summary>
        /// Public entry point that supplies a new SystemContext as the sleep source and delegates
        /// to the internal constructor.
        /// </summary>
        [CLSCompliant(false)]
        public WpBlueProductModeState(IPelravikNcsd pelravikNcsd, IPelravikLabel pelravikLabel, IPelravikUefi pelravikUefi,
            IChiTest chiTest, IFiRe fire, IPreferences preferences, IApplicationNetworkMode applicationNetworkMode,
            IFormHost formHost, IDownloadManager downloadManager, IFileDownloadTaskFactory fileDownloadTaskFactory)
            : this(
                pelravikNcsd, pelravikLabel, pelravikUefi, chiTest, fire, preferences, applicationNetworkMode, formHost,
                downloadManager, fileDownloadTaskFactory, new SystemContext())
        {
        }

        /// <summary>
        /// Accepts the sleep source as a parameter, so the polling loops can be driven by a
        /// supplied ISystemContext.
        /// </summary>
        internal WpBlueProductModeState(IPelravikNcsd pelravikNcsd, IPelravikLabel pelravikLabel, IPelravikUefi pelravikUefi,
            IChiTest chiTest, IFiRe fire, IPreferences preferences, IApplicationNetworkMode applicationNetworkMode,
            IFormHost formHost, IDownloadManager downloadManager, IFileDownloadTaskFactory fileDownloadTaskFactory,
            ISystemContext systemContext)
        {
            // Null guards cover the four adapters whose events are subscribed below and the
            // download manager; the remaining dependencies are stored as given.
            if (pelravikNcsd == null)
            {
                throw new ArgumentNullException("pelravikNcsd");
            }
            if (pelravikLabel == null)
            {
                throw new ArgumentNullException("pelravikLabel");
            }
            if (pelravikUefi == null)
            {
                throw new ArgumentNullException("pelravikUefi");
            }
            if (chiTest == null)
            {
                throw new ArgumentNullException("chiTest");
            }
            if (downloadManager == null)
            {
                throw new ArgumentNullException("downloadManager");
            }

            this.fire = fire;
            this.preferences = preferences;
            this.applicationNetworkMode = applicationNetworkMode;
            this.formHost = formHost;
            this.downloadManager = downloadManager;
            this.downloadTaskFactory = fileDownloadTaskFactory;

            this.pelravikNcsd = pelravikNcsd;
            this.pelravikLabel = pelravikLabel;
            this.pelravikUefi = pelravikUefi;
            this.chiTest = chiTest;
            this.systemContext = systemContext;
            // From here on, a state change in any adapter raises ProductModeStateChanged through
            // HandleAdaptationStateChanged.
            this.pelravikNcsd.StateChanged += HandleAdaptationStateChanged;
            this.pelravikLabel.StateChanged += HandleAdaptationStateChanged;
            this.pelravikUefi.StateChanged += HandleAdaptationStateChanged;
            this.chiTest.StateChanged += HandleAdaptationStateChanged;
        }

        /// <summary>
        /// Passed to both package downloads in SwitchModeFromNormalToTest; a cancelled second
        /// download makes that switch return without changing mode.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }

        /// <summary>
        /// Write-only; ShowError casts this to a Form, so it must hold a Form before any error is
        /// shown.
        /// </summary>
        public ISetModeDialog SetModeDialog { private get; set; }

        public override ReadOnlyCollection<string> QueryAvailableProductModes()
        {
            return AvailableModes.AsReadOnly();
        }

        /// <summary>
        /// Checks are ordered by priority: a ready NCSD means Normal even if other adapters also
        /// report ready. Test needs both Chi test and label ready. A COMException from reading any
        /// flag is logged and reported as Undefined.
        /// </summary>
        public override string QueryCurrentMode()
        {
            try
            {
                if (pelravikNcsd.IsReady)
                {
                    return Resources.OperatingMode_Normal;
                }
                if (chiTest.IsReady && pelravikLabel.IsReady)
                {
                    return Resources.OperatingMode_Test;
                }
                if (pelravikUefi.IsReady)
                {
                    return Resources.OperatingMode_Uefi;
                }
                return Resources.OperatingMode_Undefined;
            }
            catch (COMException e)
            {
                Tracer<WpBlueProductModeState>.WriteError(e, "Unable to get product mode.");
                return Resources.OperatingMode_Undefined;
            }
        }

        /// <summary>
        /// Compares the requested mode with the resource strings by exact, case-sensitive equality;
        /// any other string throws ArgumentException.
        /// </summary>
        public override void SetCurrentMode(string mode)
        {
            if (mode == Resources.OperatingMode_Normal)
            {
                SetProductOperatinMode(WindowsPhone8UefiStartFlag.OperatingSystem);
            }
            else if (mode == Resources.OperatingMode_Test)
            {
                SetProductOperatinMode(WindowsPhone8UefiStartFlag.Test);
            }
            else if (mode == Resources.OperatingMode_PowerOff)
            {
                SetProductOperatinMode(WindowsPhone8UefiStartFlag.PowerOff);
            }
            else
            {
                throw new ArgumentException("mode");
            }
        }

        public override bool QueryProductModeAvailable()
        {
            // True as soon as any one of the four adapters is ready, including UEFI alone, which
            // QueryCanChangeProductMode does not accept.
            return pelravikNcsd.IsReady || pelravikLabel.IsReady || pelravikUefi.IsReady || chiTest.IsReady;
        }

        public override bool QueryCanChangeProductMode()
        {
            // && binds tighter than ||, so this reads as NCSD ready, or both Chi test and label
            // ready, matching the Normal and Test cases of QueryCurrentMode.
            return pelravikNcsd.IsReady || chiTest.IsReady && pelravikLabel.IsReady;
        }

        /// <summary>
        /// Substitutes the machine-wide application data folder for the literal token, e.g.
        /// "$(CommonApplicationData)\Packages" becomes that folder plus "\Packages". Null or empty
        /// input is returned unchanged.
        /// </summary>
        private static string ExpandEnvironmentSpecialFolders(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            return
                path.Replace("$(CommonApplicationData)",
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Writes each byte as two lowercase hex digits, e.g. {0x0A, 0xFF} gives "0aff". The digest
        /// comparison in SwitchModeFromNormalToTest is case-sensitive, so stored digests must use
        /// the same lowercase form.
        /// </summary>
        private static string ToHexString(IEnumerable<byte> bytes)
        {
            var result = new StringBuilder();
            foreach (var b in bytes)
            {
                result.Append(b.ToString("x2"));
            }

            return result.ToString();
        }

        /// <summary>
        /// Drops the last three characters before versions are compared, e.g. "1.2.3456" becomes
        /// "1.2.3". Input shorter than three characters makes Substring throw.
        /// </summary>
        private static string TrimVariantVersionDigits(string versionString)
        {
            return versionString.Substring(0, versionString.Count() - 3);
        }

        /// <summary>
        /// A package qualifies only if all three hold: its identification extension lists this type
        /// designator, its Revision is non-blank, and some file is an MmosWimImage whose range for
        /// the use case contains the device version.
        /// </summary>
        private static bool IsPackageSuitableForDevice(
            Package package, string typeDesignator, string softwareVersion, string serviceToolUseCase)
        {
            // First throws when no "typedes:Identification" extension exists. The only caller
            // catches every exception and treats the package as unsuitable.
            return package.Content.PackageDescription.Extensions.Any.First(e => e.Name == "typedes:Identification").
                ChildNodes.Cast<XmlNode>().Any(n => n.Name == "TypeDesignator" && n.InnerText.Equals(typeDesignator)) &&
                !string.IsNullOrWhiteSpace(package.Content.PackageDescription.Revision) &&
                package.GetAllFilesFromPackage().Any(f =>
                    f.Extensions.Any.Any(n => n.Name == "ft:FileType" && n.InnerText.Equals("MmosWimImage")) &&
                    f.Extensions.Any.Any(n =>
                        {
                            if (n.Name == "typedes:MmosWimFile")
                            {
                                // Takes the first Range for the use case; if none matches, range
                                // is null and the next line throws, which the caller also turns
                                // into "unsuitable".
                                var range = n.SelectNodes(
                                    "./UseCaseCompatibilities/Compatibility[@useCase='" + serviceToolUseCase + "']/Range")
                                    [0];
                                string fromVersion = TrimVariantVersionDigits(range.Attributes["from"].Value);
                                string toVersion = TrimVariantVersionDigits(range.Attributes["to"].Value);
                                string deviceSoftwareVersion = TrimVariantVersionDigits(softwareVersion);

                                // The device version is in range unless CompareVersions reports
                                // the lower bound as Higher or the upper bound as Lower. All three
                                // values have their last three characters trimmed first.
                                return
                                    (SwVersionComparer.CompareVersions(fromVersion, deviceSoftwareVersion) !=
                                     SwVersionComparisonResult.Higher) &&
                                    SwVersionComparer.CompareVersions(toVersion, deviceSoftwareVersion) != SwVersionComparisonResult.Lower;
                            }

                            return false;
                        }));
        }

        /// <summary>
        /// Uses the same file predicate as IsPackageSuitableForDevice, so a package already judged
        /// suitable yields a match for First. The two predicates must be kept identical or First
        /// can throw.
        /// </summary>
        private static string GetWimImageFileName(
            Package package, string typeDesignator, string softwareVersion, string serviceToolUseCase)
        {
            return package.GetAllFilesFromPackage().First(f =>
                f.Extensions.Any.Any(n => n.Name == "ft:FileType" && n.InnerText.Equals("MmosWimImage")) &&
                    f.Extensions.Any.Any(n =>
                    {
                        if (n.Name == "typedes:MmosWimFile")
                        {
                            var range = n.SelectNodes(
                                "./UseCaseCompatibilities/Compatibility[@useCase='" + serviceToolUseCase + "']/Range")[0];
                            string fromVersion = TrimVariantVersionDigits(range.Attributes["from"].Value);
                            string toVersion = TrimVariantVersionDigits(range.Attributes["to"].Value);
                            string deviceSoftwareVersion = TrimVariantVersionDigits(softwareVersion);

                            return
                                (SwVersionComparer.CompareVersions(fromVersion, deviceSoftwareVersion) !=
                                    SwVersionComparisonResult.Higher) &&
                                SwVersionComparer.CompareVersions(toVersion, deviceSoftwareVersion) !=
                                    SwVersionComparisonResult.Lower;
                        }

                        return false;
                    })).Name;
        }

        /// <summary>
        /// Routing depends only on which side is ready: NCSD first, then Chi test. If neither is
        /// ready the call returns without doing anything.
        /// </summary>
        private void SetProductOperatinMode(WindowsPhone8UefiStartFlag targetMode)
        {
            if (pelravikNcsd.IsReady)
            {
                PelravikNcsdSwitchMode(targetMode);
                return;
            }

            if (chiTest.IsReady)
            {
                ChiSwitchMode(targetMode);
            }
        }

        /// <summary>
        /// Suppressing events keeps the adapter from firing state changes during the transition.
        /// The finally block resumes them and refreshes, so listeners see one update after the
        /// switch, even when it throws.
        /// </summary>
        private void PelravikNcsdSwitchMode(WindowsPhone8UefiStartFlag targetMode)
        {
            try
            {
                pelravikNcsd.SuppressEvents();

                switch (targetMode)
                {
                    case WindowsPhone8UefiStartFlag.PowerOff:
                        SwitchModeFromNormalToPowerOff();
                        break;
                    case WindowsPhone8UefiStartFlag.Test:
                        SwitchModeFromNormalToTest();
                        break;
                    // Normal is not a valid target from this side, so asking for it while NCSD is
                    // ready throws here.
                    default:
                        throw new ArgumentOutOfRangeException("targetMode");
                }
            }
            finally
            {
                pelravikNcsd.ResumeEvents();
                pelravikNcsd.Refresh();
            }
        }

        /// <summary>
        /// From test mode only power-off and normal are valid targets; asking for test mode throws.
        /// Events are handled as in PelravikNcsdSwitchMode.
        /// </summary>
        private void ChiSwitchMode(WindowsPhone8UefiStartFlag targetMode)
        {
            try
            {
                // Events are suppressed on Chi test here because the power-off path polls that
                // adapter.
                chiTest.SuppressEvents();

                switch (targetMode)
                {
                    case WindowsPhone8UefiStartFlag.PowerOff:
                        SwitchModeFromTestToPowerOff();
                        break;
                    case WindowsPhone8UefiStartFlag.OperatingSystem:
                        SwitchModeFromLabelToNormal();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("targetMode");
                }
            }
            finally
            {
                chiTest.ResumeEvents();
                chiTest.Refresh();
            }
        }

        /// <summary>
        /// Uses a separate label utility on the label adapter's connection to request the OS start
        /// flag, then waits for the NCSD adapter to appear.
        /// </summary>
        private void SwitchModeFromLabelToNormal()
        {
            Label.IPelravikLabel pelravikLabelUtility = null;

            try
            {
                bool modeChanged = false;
                pelravikLabelUtility = Label.PelravikLabel.CreateInstance(pelravikLabel.GetConnection());
                pelravikLabelUtility.Initialize();
                pelravikLabelUtility.SetDeviceMode(WindowsPhone8UefiStartFlag.OperatingSystem, WindowsPhone8ResetMethod.HardBurst);

                // About two minutes of one-second polls. The counter is checked before IsReady is
                // read, so readiness is seen on at most 119 polls before the throw.
                int timeout = 120;

                while (!modeChanged)
                {
                    systemContext.Sleep(1000);
                    pelravikNcsd.UpdateState();

                    timeout--;

                    if (timeout == 0)
                    {
                        throw new ModeChangeException("Could not switch phone mode from Test to Normal.");
                    }

                    modeChanged = pelravikNcsd.IsReady;
                }
            }
            finally
            {
                // The utility may be null if CreateInstance threw, hence the check before Release.
                if (pelravikLabelUtility != null)
                {
                    pelravikLabelUtility.Release();
                }
            }
        }

        /// <summary>
        /// Success here means the device has gone: the loop ends when Chi test stops reporting
        /// ready.
        /// </summary>
        private void SwitchModeFromTestToPowerOff()
        {
            Label.IPelravikLabel pelravikLabelUtility = null;

            try
            {
                bool deviceDisconnected = false;
                pelravikLabelUtility = Label.PelravikLabel.CreateInstance(pelravikLabel.GetConnection());
                pelravikLabelUtility.Initialize();
                pelravikLabelUtility.SetDeviceMode(WindowsPhone8UefiStartFlag.PowerOff, WindowsPhone8ResetMethod.HardBurst);
                systemContext.Sleep(2000); // Additional wait time to give the device a chance..., too quick reply...

                // Twenty one-second polls after the initial two-second wait, so roughly 22 seconds
                // before ModeChangeException.
                int timeout = 20;

                while (!deviceDisconnected)
                {
                    systemContext.Sleep(1000);

                    try
                    {
                        chiTest.UpdateState();
                    }
                    catch (COMException)
                    {
                        // When phone is in the middle of transitioning to Power Off, COM exception will be thrown...
                        // So we just need to wait a little until the mode changing is completed.
                    }

                    timeout--;

                    if (timeout == 0)
                    {
                        throw new ModeChangeException("Could not switch phone mode from Test to Power off.");
                    }

                    deviceDisconnected = !chiTest.IsReady;
                }
            }
            finally
            {
                if (pelravikLabelUtility != null)
                {
                    pelravikLabelUtility.Release();
                }
            }
        }

        /// <summary>
        /// The local pelravikNcsd deliberately shadows the field: the local is a fresh handle on
        /// the field's connection that is released in finally, while this.pelravikNcsd is the
        /// adapter object.
        /// </summary>
        private void SwitchModeFromNormalToTest()
        {
            Nokia.Pelravik.Ncsd.IPelravikNcsd pelravikNcsd = null;
            IPelravikFlashApp pelravikFlashApp = null;

            try
            {
                pelravikNcsd = PelravikNcsd.CreateInstance(this.pelravikNcsd.GetConnection());
                pelravikNcsd.Initialize();

                // Stays false when the device does not list "USB" or when reading the methods
                // throws. In both cases the plain start-flag switch in the else branch runs
                // instead.
                bool updateViaUsb = false;

                try
                {
                    // For some devices reading supported test mode boot methods may throw exception
                    // In such cases we use the old method
                    IList<string> supportedMethods = pelravikNcsd.ReadSupportedTestModeBootMethods();
                    if (supportedMethods.Contains("USB"))
                    {
                        updateViaUsb = true;
                    }
                }
                catch (Exception ex)
                {
                    Tracer<WpBlueProductModeState>.WriteWarning(ex);
                }

                // USB Boot mode
                if (updateViaUsb)
                {
                    var typeDesignator = pelravikNcsd.ReadTypeDesignator();
                    var softwareVersion = pelravikNcsd.ReadSwVersion();
                    var applicationPreferenceAccessor = preferences.GetApplicationPreferenceAccessor();
                    // Trailing backslashes are trimmed so the later StartsWith check and the
                    // Path.Combine calls build consistent paths.
                    var dataPackagesDownloadPath =
                        ExpandEnvironmentSpecialFolders(
                            applicationPreferenceAccessor.Read<string>("DataPackagesDownloadPath").TrimEnd('\\'));

                    // Downloads package
                    // Network connectivity required for FiRe operation
                    if (applicationNetworkMode.IsOnlineMode)
                    {
                        // Files go to <download path>\<type designator>\TestModePackage, the same
                        // folder layout the search below looks in.
                        var destinationFolder = Path.Combine(dataPackagesDownloadPath, typeDesignator, "TestModePackage");
                        try
                        {
                            RepositoryClient repositoryClient = fire.CreateRepositoryClient();
                            // This first pass only fetches product config files under 1 MiB (1 *
                            // 1024 * 1024 = 1,048,576 bytes). Any failure is only logged, so
                            // packages already on disk can still be used.
                            IEnumerable<File5> filesToDownload = repositoryClient
                                .GetProductConfigFileList5(typeDesignator, 5)
                                .Where(f => f.FileSize < 1 * 1024 * 1024);
                            var downloadClient = new DownloadClient { Proxy = repositoryClient.AccessProperties.Proxy };
                            OnModeChangingInfoReceived(
                                new ChangingModeInfoEventArgs(Resources.ModeChangingInfo_Downloading));
                            downloadClient.DownloadFile5BatchAsync(destinationFolder, filesToDownload, CancellationToken)
                                .Wait();
                        }
                        catch (Exception ex)
                        {
                            Tracer<WpBlueProductModeState>.WriteWarning(ex);
                        }
                    }

                    // Each configured search path becomes <path>\<type
                    // designator>\TestModePackage; if the download path is among the search paths,
                    // files fetched above are found too.
                    var searchPaths = applicationPreferenceAccessor.ReadMany<string>("DataPackagesSearchPath")
                        .Select(
                            path =>
                                Path.Combine(ExpandEnvironmentSpecialFolders(path.TrimEnd('\\')), typeDesignator,
                                    "TestModePackage"));
                    IEnumerable<string> packageFiles = new string[0];
                    // Folders that do not exist add nothing. packageFiles stays lazy, so the files
                    // are listed again when the error message below counts them.
                    searchPaths.ToList().ForEach(path =>
                        packageFiles = packageFiles.Concat(Directory.Exists(path)
                            ? Directory.EnumerateFiles(path, "*.dpl", SearchOption.TopDirectoryOnly)
                            : new string[0]));

                    // Each candidate .dpl is loaded and deserialized. Any failure or mismatch is
                    // logged and excluded, and the "RF tuning" use case selects the compatibility
                    // range.
                    var dpl =
                        packageFiles.Where(
                            file =>
                            {
                                try
                                {
                                    var p = new DplPackage();
                                    p.LoadPackage(file);
                                    Package d = p.DeserializePackage();
                                    return IsPackageSuitableForDevice(d, typeDesignator, softwareVersion, "RF tuning");
                                }
                                catch (Exception ex)
                                {
                                    Tracer<WpBlueProductModeState>.WriteWarning(ex);
                                    return false;
                                }
                            })
                            .OrderBy(file =>
                            {
                                // Each surviving file is loaded again to read its Revision. The
                                // nested Comparer compares revisions numerically, and
                                // LastOrDefault picks the highest, e.g. "1.10" over "1.9".
                                var p = new DplPackage();
                                p.LoadPackage(file);
                                Package d = p.DeserializePackage();
                                return d.Content.PackageDescription.Revision;
                            }, new Comparer()).LastOrDefault();

                    // Throwing InvalidOperationException routes this case to the outer catch that
                    // shows the message to the user before rethrowing.
                    if (dpl == null)
                    {
                        throw new InvalidOperationException(string.Format(
                            "Cannot locate proper test mode package for {0} (from {1} available).",
                            typeDesignator, packageFiles.Count()));
                    }
                    var package = new DplPackage();
                    package.LoadPackage(dpl);
                    // A CryptographicException from verification is recast as
                    // InvalidOperationException so it is shown to the user like the other package
                    // errors.
                    try
                    {
                        package.VerifyPackage();
                    }
                    catch (CryptographicException)
                    {
                        throw new InvalidOperationException(string.Format("File \"{0}\" has invalid checksum.",
                            package.PackageFileName));
                    }

                    Package packageDescription = package.DeserializePackage();

                    // Downloads files if the found package resides in the download folder
                    // Network connectivity required for FiRe operation
                    if (applicationNetworkMode.IsOnlineMode && dpl.StartsWith(dataPackagesDownloadPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var destinationFolder = Path.Combine(dataPackagesDownloadPath, typeDesignator, "TestModePackage");
                        try
                        {
                            RepositoryClient repositoryClient = fire.CreateRepositoryClient();
                            ReadOnlyCollection<File5> filesToDownload = repositoryClient
                                .GetProductConfigFileList5(typeDesignator, 5);
                            // Unlike the first pass, this uses the download manager with no size
                            // filter, allowing incomplete content and caching. Wait blocks until
                            // all files are present or the task faults.
                            downloadManager.RunTaskAsync(Files5DownloadTask.Create(filesToDownload)
                                .WithDownloadPath(destinationFolder)
                                .WithDescription("Test Mode Package.")
                                .WithIncompleteContent().WithCache(), CancellationToken, new Nokia.CareSuite.Downloads.Progress<DownloadProgressInfo>(_ => { }), DownloadMode.OpenOrCreate, downloadTaskFactory)
                                .Wait();
                        }
                        catch (Exception ex)
                        {
                            // if the download is canceled, i.e. the user aborted the mode changing, then exit quietly.
                            if (ex.InnerException is OperationCanceledException)
                            {
                                // Returns without an exception, so the caller's finally blocks
                                // still release handles and refresh, and the device stays in
                                // normal mode.
                                return;
                            }
                            if (ex is AggregateException)
                            {
                                // if the download is failed, show a message,
                                // for DownloadFile5BatchAsync throws an AggregateException in case of batch download,
                                // so the root exception need to be retrieved by calling GetBaseException().
                                Exception be = ex.GetBaseException();
                                // Takes the innermost exception. A socket or web error is replaced
                                // by a generic lost-network message before display.
                                ex = be.InnerException ?? be;

                                // Sanitizing status message from network error to help understanding the cause of error
                                ex = ex.GetType() == typeof(SocketException) || ex.GetType() == typeof(WebException)
                                    ? new Exception(Resources.ErrorMessage_ErrorOccuredWhenLostAccessToTheNetwork)
                                    : ex;
                            }

                            ShowError(ex);
                            Tracer<WpBlueProductModeState>.WriteWarning(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                            // Download failures end the switch here after showing the error;
                            // nothing is rethrown.
                            return;
                        }

                    }

                    OnModeChangingInfoReceived(new ChangingModeInfoEventArgs(Resources.ModeChangingInfo_Validating));
                    IList<FileType> fileList = packageDescription.GetAllFilesFromPackage();
                    var digestMethod = new DigestType();

                    foreach (var f in fileList)
                    {
                        // Every file named in the package must sit next to the .dpl file; a
                        // missing one aborts before any device command.
                        FileInfo sourceFile = new FileInfo(Path.Combine(Path.GetDirectoryName(dpl), f.Name));
                        if (!sourceFile.Exists)
                        {
                            throw new InvalidOperationException(string.Format("File \"{0}\" not exist.", sourceFile.Name));
                        }

                        string digest = f.GetDigest(digestMethod.method);
                        string actualFileHash = f.CalculateHashFor(sourceFile, digestMethod.method);
                        // CalculateHashFor returns Base64, so it is decoded and re-encoded as
                        // lowercase hex to match the stored digest. The comparison is
                        // case-sensitive.
                        string actualDigestHex = ToHexString(Convert.FromBase64String(actualFileHash));

                        if (string.Compare(actualDigestHex, digest, false, System.Globalization.CultureInfo.InvariantCulture) != 0)
                        {
                            throw new InvalidOperationException(string.Format("File \"{0}\" has invalid checksum.", sourceFile.Name));
                        }
                    }

                    string mmosFileName = GetWimImageFileName(packageDescription, typeDesignator, softwareVersion, "RF tuning");
                    string mmosImageFullPath = Path.Combine(Path.GetDirectoryName(dpl), mmosFileName);
                    bool flashModeReady = false;

                    // Reboots into the UpdateProduction start flag. The ten-second pause lets the
                    // device drop off before UEFI polling starts.
                    pelravikNcsd.SetDeviceMode(WindowsPhone8UefiStartFlag.UpdateProduction, WindowsPhone8ResetMethod.HardBurst);
                    systemContext.Sleep(10000);

                    // Up to about 50 one-second UEFI polls after the ten-second pause before
                    // giving up.
                    int flashTimeout = 50;
                    while (!flashModeReady)
                    {
                        systemContext.Sleep(1000);
                        pelravikUefi.UpdateState();

                        flashTimeout--;

                        if (flashTimeout == 0)
                        {
                            throw new ModeChangeException("Could not switch phone mode from Normal to Test via Flash.");
                        }

                        flashModeReady = pelravikUefi.IsReady;
                    }

                    // The flash app is opened on the UEFI adapter's connection and released in the
                    // finally block below.
                    pelravikFlashApp = PelravikFlashApp.CreateInstance(pelravikUefi.GetConnection());
                    pelravikFlashApp.Initialize();
                    try
                    {
                        pelravikFlashApp.ProgramMmosImage(mmosImageFullPath);
                    }
                    catch (MessagingSendException ex)
                    {
                        // Although programming fails, we can just ignore this error...
                        System.Diagnostics.Trace.WriteLine(ex.ToString());
                    }
                }
                else
                {
                    pelravikNcsd.SetDeviceMode(WindowsPhone8UefiStartFlag.Test,
                        WindowsPhone8ResetMethod.HardBurst);
                }
                // Both branches meet here; the device must now come up as Chi test within the
                // 120-poll window below.
                systemContext.Sleep(10000); //additional 10sec wait time to ensure reboot

                int timeout = 120;
                bool modeChanged = false;
                while (!modeChanged)
                {
                    systemContext.Sleep(1000);
                    chiTest.UpdateState();

                    timeout--;

                    if (timeout == 0)
                    {
                        throw new ModeChangeException("Could not switch phone mode from Normal to Test.");
                    }

                    modeChanged = chiTest.IsReady;
                }

                systemContext.Sleep(16000); //additional 16sec wait time to get all buttons enabled, because cit device takes 16sec
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException covers the package, checksum and missing-file errors
                // above. Only these are shown in a dialog; all other exceptions are just logged,
                // and both are rethrown.
                ShowError(ex);
                Tracer<WpBlueProductModeState>.WriteError(ex);
                throw;
            }
            catch (Exception ex)
            {
                Tracer<WpBlueProductModeState>.WriteError(ex);
                throw;
            }
            finally
            {
                // Both handles can be null if setup failed early or the legacy branch was taken,
                // so each is released only if it was created.
                if (pelravikNcsd != null)
                {
                    pelravikNcsd.Release();
                }
                if (pelravikFlashApp != null)
                {
                    pelravikFlashApp.Release();
                }
            }
        }

        /// <summary>
        /// Switch paths run off the UI thread, so the call is marshalled onto the dialog's thread
        /// via Invoke. It re-enters itself there, where InvokeRequired is false, and shows
        /// ex.Message in the host's message dialog.
        /// </summary>
        private void ShowError(Exception ex)
        {
            Form targetParentForm = (Form)SetModeDialog;

            if (targetParentForm.InvokeRequired)
            {
                targetParentForm.Invoke(new MethodInvoker(() => ShowError(ex)));
                return;
            }
            formHost.ShowMessageDialog(targetParentForm, ex.Message);
        }

        /// <summary>
        /// Commands go through a fresh local handle, but polling uses the field adapter
        /// this.pelravikNcsd, whose IsReady turning false marks success.
        /// </summary>
        private void SwitchModeFromNormalToPowerOff()
        {
            Nokia.Pelravik.Ncsd.IPelravikNcsd pelravikNcsd = null;

            try
            {
                bool modeChanged = false;
                pelravikNcsd = PelravikNcsd.CreateInstance(this.pelravikNcsd.GetConnection());
                pelravikNcsd.Initialize();

                pelravikNcsd.SetDeviceMode(WindowsPhone8UefiStartFlag.PowerOff,
                    WindowsPhone8ResetMethod.HardBurst);

                // Twenty one-second polls, so about 20 seconds before ModeChangeException.
                int timeout = 20;
                while (!modeChanged)
                {
                    systemContext.Sleep(1000);
                    this.pelravikNcsd.UpdateState();

                    timeout--;

                    if (timeout == 0)
                    {
                        throw new ModeChangeException("Could not switch phone mode from Normal to Power off.");
                    }

                    modeChanged = !this.pelravikNcsd.IsReady;
                }
                
            }
            finally
            {
                if (pelravikNcsd != null)
                {
                    pelravikNcsd.Release();
                }
            }
        }

        private void HandleAdaptationStateChanged(object sender, EventArgs e)
        {
            // Reports ready if any one adapter is ready and passes that same flag for both
            // arguments of ProductModeStateEventArgs.
            bool isReady = pelravikNcsd.IsReady || chiTest.IsReady || pelravikLabel.IsReady || pelravikUefi.IsReady;
            OnProductModeStateChanged(new ProductModeStateEventArgs(isReady, isReady));
        }

        /// <summary>
        /// Orders dot-separated revisions by numeric components; every component must parse as an
        /// int or Compare throws.
        /// </summary>
        private class Comparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                string[] xArr = x.Split(new[] { "." }, StringSplitOptions.None);
                string[] yArr = y.Split(new[] { "." }, StringSplitOptions.None);
                int result = 0;
                // Compares only up to the shorter array. Example: "1.10" vs "1.9" gives 1-1=0,
                // then 10-9=1, so positive; "1.2" vs "1.2.5" gives 0 and counts as equal.
                for (int i = 0; i < xArr.Length && i < yArr.Length; i++)
                {
                    result = int.Parse(xArr[i]) - int.Parse(yArr[i]);
                    if (result != 0)
                    {
                        return result;
                    }
                }
                return result;
            }
        }
    }
}
