using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PelravikRecovery;
using Nokia.CareSuite.PlugIns.PelravikRecovery.RecoveryDialog;
using Nokia.CareSuite.PlugIns.PelravikRefurbish;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using TestSupport;
using Xunit;

namespace PelravikAdaptation.Tests
{
    public class PelravikRecoveryRefurbishTests
    {
        private const string NewSoftware = "3051.50000.1500.0001";

        [Fact]
        public void RefurbishFlashesThePackagesSoftwareInTheFlashAppAndRestartsThePhone()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var view = RunRefurbish(selectedConnection, connection, DialogResult.OK, true);

                Assert.Null(view.RefurbishError);
                Assert.False(view.Canceled);
                Assert.Equal("RM-914_" + NewSoftware + ".ffu", StandInPhone.Get("pelravik.flashed"));
                Assert.Equal(NewSoftware, StandInPhone.Get("software.version"));
                Assert.Equal("0421 0661", StandInPhone.Get("product.code"));
            }, "pelravik.battery = 80");
        }

        [Fact]
        public void RefurbishOfAPhoneWithALowBatteryAsksToChargeItAndStopsWhenTheUserAborts()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var view = RunRefurbish(selectedConnection, connection, DialogResult.Abort, true);

                Assert.True(view.Canceled);
                Assert.Contains(view.Questions, question => question.StartsWith("Battery level too low", StringComparison.Ordinal));
                Assert.Null(StandInPhone.Get("pelravik.flashed"));
            }, "pelravik.battery = 20");
        }

        [Fact]
        public void RefurbishThatTheUserStopsAtTheMemoryCardQuestionEndsCanceled()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var view = RunRefurbish(selectedConnection, connection, DialogResult.Cancel, true);
                Thread.Sleep(1000);

                Assert.Contains(view.Questions, question => question.StartsWith("A memory card is inserted", StringComparison.Ordinal));
                Assert.True(view.Canceled);
                Assert.IsType<WarningException>(view.RefurbishError);
                Assert.Null(StandInPhone.Get("pelravik.flashed"));
            }, "pelravik.battery = 80", "pelravik.sdcard = 8");
        }

        [Fact]
        public void RefurbishRefusesASoftwareFileThatDoesNotMatchItsChecksumBeforeTheModeChange()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var view = RunRefurbish(selectedConnection, connection, DialogResult.OK, false);

                Assert.Contains("corrupted", view.RefurbishError.Message);
                Assert.Equal("0421 0661", StandInPhone.Get("product.code"));
                Assert.Null(StandInPhone.Get("pelravik.flashed"));
            }, "pelravik.battery = 80");
        }

        [Fact]
        public void RefurbishIsOfferedOnlyForADataPackageWithNewerSoftwareThanThePhones()
        {
            PelravikTests.WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var dataPackage = new DataPackage();
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, dataPackage);
                ncsd.Initialize();
                selectedConnection.Connection = connection;
                var model = new PelravikRefurbishModel(ncsd, dataPackage, null, new SoftwareUpdatePolicy(new PelravikProductInformation()), new Nokia.CareSuite.PlugIns.PelravikRefurbish.PelravikComponentsFactory());
                bool available = false;
                model.RefurbishAvailableChanged += (sender, e) => available = e.RefurbishAvailable;
                model.Activate();

                dataPackage.CurrentDataPackage = new DataPackageInfo("RM-914", "059R1Q3", NewSoftware, "1", "Lumia 520", "/tmp/rm914.vpl", DataPackageOnlineAvailability.NotAvailable);
                Assert.True(available);
                dataPackage.CurrentDataPackage = new DataPackageInfo("RM-914", "059R1Q3", "3051.30000.1300.0001", "1", "Lumia 520", "/tmp/rm914.vpl", DataPackageOnlineAvailability.NotAvailable);
                Assert.False(available);

                model.Deactivate();
                selectedConnection.Connection = null;
            });
        }

        [Fact]
        public void RecoveryOfAPhoneInUefiModeFlashesThePackageAndRestartsThePhone()
        {
            PelravikTests.WithPhone("0421 066E", "USB1", (selectedConnection, connection) =>
            {
                var view = RunRecovery("059R1Q3", DialogResult.OK);

                Assert.Null(view.RecoveryError);
                Assert.Equal("RM-914_" + NewSoftware + ".ffu", StandInPhone.Get("pelravik.flashed"));
                Assert.Equal("0421 0661", StandInPhone.Get("product.code"));
            });
        }

        [Fact]
        public void RecoveryWithThePackageOfAnotherProductCodeAsksTheUserAndStopsWhenCanceled()
        {
            PelravikTests.WithPhone("0421 066E", "USB1", (selectedConnection, connection) =>
            {
                var view = RunRecovery("059R1Q9", DialogResult.Cancel);

                Assert.IsType<WarningException>(view.RecoveryError);
                Assert.Contains(view.Questions, question => question.Contains("product code"));
                Assert.Null(StandInPhone.Get("pelravik.flashed"));
            });
        }

        [Fact]
        public void RecoveryThatTheUserCancelsCompletesOnceWithTheAbort()
        {
            PelravikTests.WithPhone("0421 066E", "USB1", (selectedConnection, connection) =>
            {
                WithPackage("059R1Q9", true, (info, download, preferences) =>
                {
                    var completions = new List<Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs.RecoveryCompletedEventArgs>();
                    var model = new RecoveryDialogModel(info, null, download, preferences, null);
                    model.RecoveryCompleted += (sender, e) => { lock (completions) completions.Add(e); };
                    var view = new RecoveryView(DialogResult.Cancel);
                    new RecoveryDialogPresenter(view, model).HandleRecoveryDialogViewLoad();
                    Assert.True(view.Closed.WaitOne(TimeSpan.FromSeconds(90)));
                    Thread.Sleep(1000);

                    lock (completions)
                    {
                        Assert.IsType<WarningException>(Assert.Single(completions).Error);
                    }

                    return view;
                });
            });
        }

        /// <summary>
        /// Runs the refurbish dialog's presenter and model, as the dialog view joins them, on the
        /// Pelravik adaptations of the phone, with a data package whose checksum matches its
        /// software file or not; the user gives the same answer to every question.
        /// </summary>
        private static RefurbishView RunRefurbish(SelectedConnection selectedConnection, IConnection connection, DialogResult answer, bool matchingChecksum)
        {
            return WithPackage("059R1Q3", matchingChecksum, (info, download, preferences) =>
            {
                var dataPackage = new DataPackage();
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, dataPackage);
                ncsd.Initialize();
                var uefiConnection = new PelravikUefiConnection(selectedConnection);
                uefiConnection.Initialize();
                var uefi = new PelravikUefi(uefiConnection, dataPackage);
                uefi.Initialize();
                selectedConnection.Connection = connection;
                dataPackage.CurrentDataPackage = info;

                var view = new RefurbishView(answer);
                var model = new RefurbishDialogModel(ncsd, uefi, info, download, new Nokia.CareSuite.PlugIns.PelravikRefurbish.PelravikComponentsFactory(), new Nokia.CareSuite.PlugIns.PelravikRefurbish.SystemContext(), null, preferences, new Reports(), null);
                var presenter = new RefurbishDialogPresenter(view, model);
                presenter.OnRefurbishDialogLoad();
                Assert.True(view.Closed.WaitOne(TimeSpan.FromSeconds(60)));
                selectedConnection.Connection = null;
                return view;
            });
        }

        /// <summary>
        /// Runs the recovery dialog's presenter and model, as the dialog view joins them, for a phone
        /// without a selected connection, with a data package of the given product code.
        /// </summary>
        private static RecoveryView RunRecovery(string productCode, DialogResult answer)
        {
            return WithPackage(productCode, true, (info, download, preferences) =>
            {
                var view = new RecoveryView(answer);
                var presenter = new RecoveryDialogPresenter(view, new RecoveryDialogModel(info, null, download, preferences, null));
                presenter.HandleRecoveryDialogViewLoad();
                Assert.True(view.Closed.WaitOne(TimeSpan.FromSeconds(90)));
                return view;
            });
        }

        private static T WithPackage<T>(string productCode, bool matchingChecksum, Func<DataPackageInfo, IDataPackageDownload, IPreferences, T> test)
        {
            string folder = Path.Combine(Path.GetTempPath(), "pelravik-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string software = Path.Combine(folder, "RM-914_" + NewSoftware + ".ffu");
                File.WriteAllBytes(software, new byte[200000]);
                string crc = matchingChecksum ? DataPackageChecker.CalculateCrc32(software).ToString("X8") : "12345678";
                string vpl = Path.Combine(folder, productCode + ".vpl");
                File.WriteAllText(vpl, "<VariantPackingList><Variant><VariantIdentification><SoftwareVersion>" + NewSoftware +
                    "</SoftwareVersion></VariantIdentification><FileList><File><Name>" + Path.GetFileName(software) +
                    "</Name><FileSubType>WindowsPhone</FileSubType><Crc>" + crc + "</Crc></File></FileList></Variant></VariantPackingList>");
                string preferencesPath = Path.Combine(folder, "preferences.xml");
                File.WriteAllText(preferencesPath, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='PelravikAdaptation.Tests'></Preferences>");
                var applicationInfo = ApplicationInfo.FromAssembly(typeof(PelravikRecoveryRefurbishTests).Assembly);
                var preferences = new ApplicationPreferencesInFile(new Preferences(applicationInfo), preferencesPath);
                preferences.GetApplicationPreferenceAccessor().Write("EnableRefurbishLog", false);
                var download = new DataPackageDownload(new DownloadManager(new FiReManager(), applicationInfo), preferences, null);
                var info = new DataPackageInfo("RM-914", productCode, NewSoftware, "1", "Lumia 520", vpl, DataPackageOnlineAvailability.NotAvailable);
                return test(info, download, preferences);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private sealed class RefurbishView : IRefurbishDialogView
        {
            private readonly DialogResult answer;

            public RefurbishView(DialogResult answer)
            {
                this.answer = answer;
            }

            public ManualResetEvent Closed { get; } = new ManualResetEvent(false);

            public List<string> Questions { get; } = new List<string>();

            public Exception RefurbishError { get; set; }

            public bool Canceled { get; set; }

            public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
            {
                this.Questions.Add(message);
                return this.answer;
            }

            public void SetProgress(int progressPercentage, string message)
            {
            }

            public void Close()
            {
                this.Closed.Set();
            }

            public void SetCancelButtonEnabled(bool enabled)
            {
            }
        }

        private sealed class RecoveryView : IRecoveryDialogView
        {
            private readonly DialogResult answer;

            public RecoveryView(DialogResult answer)
            {
                this.answer = answer;
            }

            public ManualResetEvent Closed { get; } = new ManualResetEvent(false);

            public List<string> Questions { get; } = new List<string>();

            public Exception RecoveryError { get; set; }

            public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
            {
                this.Questions.Add(message);
                return this.answer;
            }

            public DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons)
            {
                return this.ShowUserInteractionDialog(message, title, buttons);
            }

            public void ShowPiaReadingProductCodeSucceded(string message, Image icon, bool recovery)
            {
            }

            public void SetProgress(int progressPercentage, string message, ProgressType progressType)
            {
            }

            public void CloseUserInteractionDialog()
            {
                this.Closed.Set();
            }

            public void SetCancelButtonEnabled(bool enabled)
            {
            }
        }

        private sealed class Reports : IFiReReporting
        {
            public Task SendAsync(FiReReport report)
            {
                return Task.FromResult(0);
            }
        }

        private sealed class PelravikProductInformation : IProductInformation
        {
            public IProductInformationReader GetReader() { return null; }
            public ISoftwareVersionComparer GetSoftwareComparer() { return new PelravikSoftwareVersionComparer(); }
            public ISoftwareVersionNormalizer GetSoftwareNormalizer() { return new PelravikSoftwareVersionNormalizer(); }
        }
    }
}
