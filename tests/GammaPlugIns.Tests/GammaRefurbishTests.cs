using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.GammaRefurbish;
using Nokia.CareSuite.PlugIns.GammaRefurbish.RefurbishDialog;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;
using Resources = Nokia.CareSuite.PlugIns.GammaRefurbish.Properties.Resources;

namespace GammaPlugIns.Tests
{
    public class GammaRefurbishTests
    {
        private static readonly string[] Phone =
        {
            "gamma.productcode = 059W2Z6", "gamma.hwid = 1001", "gamma.imei = 356789012345678", "gamma.serialnumber = 0123ABCD",
            "software.version = V 1.1.1.1\\n14-02-14\\nRM-987",
        };

        [Fact]
        public void RefurbishIsOfferedForANewerPackageAndFlashesItAfterTheHardwareCheck()
        {
            using (var phone = new ConnectedGammaPhone(Phone))
            using (var package = new GammaPackage("RM-987", "059W2Z6", "1.2.0.0", "1001"))
            {
                var dataPackage = new DataPackage();
                var model = new GammaRefurbishModel(phone.GammaIsi, dataPackage, new ActionReporting(), Policy(), new GammaComponentsFactory(), new SystemContext());
                model.Activate();
                dataPackage.CurrentDataPackage = package.Info;
                Assert.True(model.RefurbishAvailable);

                var view = Refurbish(phone, package, DialogResult.OK);

                Assert.Null(view.RefurbishError);
                Assert.False(view.Canceled);
                Assert.Contains("Completed.", view.Progress);
                Assert.Equal("Normal", GammaPhone.Mode);
                Assert.Equal(46, view.FiReReports[0].Uri);
                Assert.Equal("356789012345678", view.FiReReports[0].Imei);
                Assert.Equal("1.1.1.1", view.FiReReports[0].OldFirmwareVersion);
                model.Deactivate();
            }
        }

        [Fact]
        public void APackageForOtherHardwareIsRefusedWhileThePhoneIsStillInNormalMode()
        {
            using (var phone = new ConnectedGammaPhone(Phone))
            using (var package = new GammaPackage("RM-987", "059W2Z6", "1.2.0.0", "2002"))
            {
                var view = Refurbish(phone, package, DialogResult.OK);

                Assert.Contains("'1001'", view.RefurbishError.Message);
                Assert.Equal("Normal", GammaPhone.Mode);
                Assert.Equal(126, view.FiReReports[0].Uri);
            }
        }

        [Fact]
        public void WithoutAHardwareListAPackageOfAnotherProductCodeIsFlashedOnlyIfTheUserConfirms()
        {
            using (var phone = new ConnectedGammaPhone(Phone))
            using (var package = new GammaPackage("RM-987", "059W2Z7", "1.2.0.0"))
            {
                var view = Refurbish(phone, package, DialogResult.Cancel);

                Assert.Equal(new[] { Resources.UnableToCheckHwIdMessage }, view.Questions);
                Assert.IsType<OperationCanceledException>(view.RefurbishError);
                Assert.Equal("Normal", GammaPhone.Mode);
            }
        }

        [Fact]
        public void RefurbishIsNotOfferedForAPackageWithOlderSoftwareThanThePhones()
        {
            using (var phone = new ConnectedGammaPhone(Phone))
            {
                var dataPackage = new DataPackage();
                var model = new GammaRefurbishModel(phone.GammaIsi, dataPackage, new ActionReporting(), Policy(), new GammaComponentsFactory(), new SystemContext());
                model.Activate();
                dataPackage.CurrentDataPackage = new DataPackageInfo("RM-987", "059W2Z6", "1.0.9.9", "1", "Nokia X", "/tmp/rm987.vpl", DataPackageOnlineAvailability.Available);

                Assert.Equal("1.1.1.1", model.CurrentSoftwareVersion);
                Assert.False(model.RefurbishAvailable);
                model.Deactivate();
            }
        }

        /// <summary>
        /// The external software update policy over the Gamma software version comparer and
        /// normalizer, as the shell's product information hands them on.
        /// </summary>
        private static SoftwareUpdatePolicy Policy()
        {
            return new SoftwareUpdatePolicy(new GammaProductInformation());
        }

        /// <summary>
        /// Runs the refurbish dialog's presenter and model (checking hardware IDs) with the package
        /// over the phone and the fastboot stand-in, answering every question with
        /// <paramref name="answer"/>, until the dialog closes and the refurbish is reported.
        /// </summary>
        private static DialogView Refurbish(ConnectedGammaPhone phone, GammaPackage package, DialogResult answer)
        {
            var view = new DialogView(answer);
            var download = new DataPackageDownload(new DownloadManager(new FiReManager(), ApplicationInfo.FromAssembly(typeof(GammaRefurbishTests).Assembly)), package.Preferences, null);
            var model = new RefurbishDialogModel(phone.GammaIsi, package.Info, download, new GammaComponentsFactory(), new SystemContext(),
                new RefurbishLoggerWrapper(), package.Preferences, view.FiReReports, Policy(), new GammaFlashingPolicy(true, false));
            var presenter = new RefurbishDialogPresenter(view, model);
            presenter.OnRefurbishDialogLoad();
            Assert.True(view.Closed.WaitOne(TimeSpan.FromSeconds(90)));
            // The report of a refurbish that ran follows the closing of the dialog.
            Assert.True(view.Canceled || SpinWait.SpinUntil(() => view.FiReReports.Count == 1, 5000));
            return view;
        }

        private sealed class GammaProductInformation : IProductInformation
        {
            public IProductInformationReader GetReader() { return null; }

            public ISoftwareVersionComparer GetSoftwareComparer() { return new GammaSoftwareVersionComparer(); }

            public ISoftwareVersionNormalizer GetSoftwareNormalizer() { return new GammaSoftwareVersionNormalizer(); }
        }

        /// <summary>The refurbish dialog as the user sees it: it keeps what it shows and answers every question alike.</summary>
        private sealed class DialogView : IRefurbishDialogView
        {
            private readonly DialogResult answer;

            public DialogView(DialogResult answer)
            {
                this.answer = answer;
                this.Closed = new ManualResetEvent(false);
                this.Progress = new List<string>();
                this.Questions = new List<string>();
                this.FiReReports = new FiReReports();
            }

            public Exception RefurbishError { get; set; }

            public bool Canceled { get; set; }

            public ManualResetEvent Closed { get; private set; }

            public List<string> Progress { get; private set; }

            public List<string> Questions { get; private set; }

            public FiReReports FiReReports { get; private set; }

            public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
            {
                this.Questions.Add(message);
                return this.answer;
            }

            public void SetProgress(int progressPercentage, string message)
            {
                this.Progress.Add(message);
            }

            public void Close()
            {
                this.Closed.Set();
            }

            public void SetCancelButtonEnabled(bool enabled)
            {
            }
        }
    }
}
