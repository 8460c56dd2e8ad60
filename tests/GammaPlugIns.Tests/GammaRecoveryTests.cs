using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.FiReIntegration;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.GammaRecovery;
using Nokia.CareSuite.PlugIns.GammaRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.GammaRecovery.RecoveryDialog;
using Nokia.CareSuite.PlugIns.MandatoryFileUpdater;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Xunit;
using Resources = Nokia.CareSuite.PlugIns.GammaRecovery.Properties.Resources;

namespace GammaPlugIns.Tests
{
    public class GammaRecoveryTests
    {
        [Fact]
        public void RecoveryListsTheLocalPackagesOfTheSelectedTypeAndFlashesTheChosenOneToThePhoneInFlashMode()
        {
            using (new GammaPhoneInFlashMode())
            using (var package = new GammaPackage("RM-987", "059W2Z6", "1.1.1.1"))
            using (var form = new Form { Width = 640, Height = 480 })
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                var actions = new List<ActionReport>();
                var reporting = new ActionReporting();
                reporting.ReportSent += (sender, e) => actions.Add(e.Report);
                var fiReReports = new FiReReports();
                var view = CreateView(package, reporting, fiReReports);
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                Find<Button>(view, "Update list").PerformClick();
                var list = view.Controls.Cast<Control>().SelectMany(Descendants).OfType<ListBox>().Single();
                WaitUntil(() => list.Items.Count == 1);
                list.SelectedIndex = 0;
                Find<Button>(view, "Start").PerformClick();
                WaitUntil(() => fiReReports.Count == 1);

                Assert.Equal(46, fiReReports[0].Uri);
                Assert.Equal("1.1.1.1", fiReReports[0].NewFirmwareVersion);
                Assert.Equal(ActionStatus.Succeeded, actions.Single().Status);
                Assert.Equal("Normal", GammaPhone.Mode);
                ((IActivatable)view).Deactivate();
            }
        }

        [Fact]
        public void APhoneLeftInNormalModeIsAskedForAgainAndTheRecoveryEndsWhenTheUserGivesUp()
        {
            using (new GammaPhoneInFlashMode("gamma.productmode = Normal"))
            using (var package = new GammaPackage("RM-987", "059W2Z6", "1.1.1.1"))
            {
                var requests = new List<RecoveryActionRequest>();
                var error = Recover(package, new GammaFlashingPolicy(false, false), e =>
                {
                    requests.Add(e.ActionRequest);
                    e.ContinueAction = false;
                });

                Assert.Equal("Recovery aborted.", error.Message);
                Assert.Equal(RecoveryActionRequest.ReconnectTheDevice, Assert.Single(requests));
            }
        }

        [Fact]
        public void TheHardwareIdsOfThePackageAreShownAndARefusalStopsBeforeThePhoneIsFlashed()
        {
            using (new GammaPhoneInFlashMode())
            using (var package = new GammaPackage("RM-987", "059W2Z6", "1.1.1.1", "1001", "1002"))
            {
                string shown = null;
                var error = Recover(package, new GammaFlashingPolicy(true, false), e =>
                {
                    shown = e.ActionText;
                    e.ContinueAction = false;
                });

                Assert.Contains("Incorrect variant package", error.Message);
                Assert.Contains("1001 1002", shown);
                Assert.Equal("Fastboot", GammaPhone.Mode);
            }
        }

        [Fact]
        public void ARecoveryWhosePackageFailsToDownloadEndsWithTheDownloadsError()
        {
            using (new GammaPhoneInFlashMode())
            using (var package = new GammaPackage("RM-987", "059W2Z6", "1.1.1.1"))
            {
                // A package of the repository (no local path) that no local package stands for; offline.
                var info = new DataPackageInfo("RM-987", "059W2Z7", "1.1.1.1", "1", "Nokia X", string.Empty, DataPackageOnlineAvailability.Available);
                var download = CreateDownload(package);
                Exception downloadError = null;
                download.DownloadVariantPackageCompleted += (sender, e) => downloadError = e.Error;
                var error = Recover(package, info, download, new GammaFlashingPolicy(false, false), null);

                Assert.NotNull(downloadError);
                Assert.Same(downloadError, error);
                Assert.Equal("Fastboot", GammaPhone.Mode);
            }
        }

        [Fact]
        public void ACancelClickWhileTheRecoveryReportsCompletionDoesNotHangTheDialog()
        {
            var view = new MarshallingView();
            var model = new CompletingModel();
            var presenter = new RecoveryDialogPresenter(view, model);

            // The recovery thread reports completion; the view marshals the cancel button's update
            // to the UI thread, which at that moment handles a click on Cancel first.
            var recovery = Task.Run(() => model.Complete());
            Assert.True(view.UpdateRequested.Wait(TimeSpan.FromSeconds(10)));
            var uiThread = Task.Run(() =>
            {
                presenter.HandleCancelButtonClick();
                view.RunPendingUpdate();
            });

            Assert.True(Task.WaitAll(new[] { recovery, uiThread }, TimeSpan.FromSeconds(10)), "The dialog hangs.");
            Assert.False(view.CancelEnabled);
        }

        /// <summary>
        /// Runs the recovery dialog's model with the package over the fastboot stand-in, answering
        /// its questions with <paramref name="answer"/>; returns the completion's error.
        /// </summary>
        private static Exception Recover(GammaPackage package, GammaFlashingPolicy policy, Action<UserActionRequestEventArgs> answer)
        {
            return Recover(package, package.Info, CreateDownload(package), policy, answer);
        }

        /// <summary>
        /// Runs the recovery dialog's model for <paramref name="info"/> with the given download and
        /// the package's preferences, answering its questions with <paramref name="answer"/> (none
        /// are answered when it is null); returns the completion's error.
        /// </summary>
        private static Exception Recover(GammaPackage package, DataPackageInfo info, DataPackageDownload download, GammaFlashingPolicy policy, Action<UserActionRequestEventArgs> answer)
        {
            var model = new RecoveryDialogModel(info, download, package.Preferences, policy);
            var completed = new TaskCompletionSource<Exception>();
            if (answer != null)
            {
                model.UserActionRequested += (sender, e) => answer(e);
            }

            model.RecoveryCompleted += (sender, e) => completed.TrySetResult(e.Error);
            model.Start();
            Assert.True(completed.Task.Wait(TimeSpan.FromSeconds(60)));
            return completed.Task.Result;
        }

        private static DataPackageDownload CreateDownload(GammaPackage package)
        {
            return new DataPackageDownload(new DownloadManager(new FiReManager(), ApplicationInfo.FromAssembly(typeof(GammaRecoveryTests).Assembly)), package.Preferences, null);
        }

        /// <summary>
        /// The plain recovery view over the services that the shell gives it, offline, with the
        /// package's folder as the local data packages and a product type selected by the user.
        /// </summary>
        private static GammaPlainRecoveryView CreateView(GammaPackage package, IActionReporting reporting, IFiReReporting fiReReporting)
        {
            var fiReManager = new FiReManager();
            var downloadManager = new DownloadManager(fiReManager, ApplicationInfo.FromAssembly(typeof(GammaRecoveryTests).Assembly));
            var fire = new Nokia.CareSuite.PlugIns.FiRe.FiRe(fiReManager, new FiReConverter());
            var networkMode = new ApplicationNetworkMode();
            var access = new DataPackageAccess(fire, networkMode, package.Preferences, new LocalDataPackageAccess(), downloadManager, new MandatoryFileUpdater(fire, downloadManager, package.Preferences));
            return new GammaPlainRecoveryView(new SelectedConnection(), reporting, new OpenedProduct("RM-987"), package.Preferences, networkMode,
                CreateDownload(package), fiReReporting, new DataPackagesPolicy(), access, new FormHost()) { Dock = DockStyle.Fill };
        }

        private static T Find<T>(Control view, string text) where T : Control
        {
            return view.Controls.Cast<Control>().SelectMany(Descendants).OfType<T>().Single(c => c.Text == text);
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));
        }

        private static void WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "Timed out.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A dialog view whose cancel button update waits, like a blocking Invoke, until the UI
        /// thread runs it.
        /// </summary>
        private sealed class MarshallingView : IRecoveryDialogView
        {
            private readonly ManualResetEventSlim updated = new ManualResetEventSlim();

            public ManualResetEventSlim UpdateRequested { get; } = new ManualResetEventSlim();

            public bool CancelEnabled { get; private set; } = true;

            public Exception RecoveryError { get; set; }

            public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
            {
                return DialogResult.Cancel;
            }

            public DialogResult ShowUserInteractionDialog(string message, System.Drawing.Image image, string title, MessageBoxButtons buttons)
            {
                return DialogResult.Cancel;
            }

            public void SetProgress(int progressPercentage, string message, ProgressType progressType)
            {
            }

            public void CloseUserInteractionDialog()
            {
            }

            public void SetCancelButtonEnabled(bool enabled)
            {
                this.CancelEnabled = enabled;
                this.UpdateRequested.Set();
                this.updated.Wait();
            }

            public void RunPendingUpdate()
            {
                this.updated.Set();
            }
        }

        /// <summary>A recovery that reports its completion when told.</summary>
        private sealed class CompletingModel : IRecoveryDialogModel
        {
            public event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;

            public event EventHandler<UserActionRequestEventArgs> UserActionRequested
            {
                add { }
                remove { }
            }

            public event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted
            {
                add { }
                remove { }
            }

            public void Start()
            {
            }

            public void CancelRecovery(bool continueDownload)
            {
            }

            public void Complete()
            {
                this.ProgressChanged(this, new RecoveryProgressChangedEventArgs(100, "Done", ProgressType.Completed));
            }
        }

        /// <summary>The product type that the user opened in the product selection.</summary>
        private sealed class OpenedProduct : ISelectedProduct
        {
            private readonly string productType;

            public OpenedProduct(string productType)
            {
                this.productType = productType;
            }

            public event EventHandler<SelectedProductEventArgs> ProductTypeChanged
            {
                add { }
                remove { }
            }

            public string ProductType { get { return this.productType; } }

            public string ProductName { get { return "Nokia X"; } }

            public bool IsProductTypeForced { get { return true; } }
        }
    }

    /// <summary>The reports sent to the firmware repository, kept.</summary>
    internal sealed class FiReReports : List<FiReReport>, IFiReReporting
    {
        public Task SendAsync(FiReReport report)
        {
            lock (this)
            {
                this.Add(report);
            }

            return Task.Factory.StartNew(() => { });
        }
    }
}
