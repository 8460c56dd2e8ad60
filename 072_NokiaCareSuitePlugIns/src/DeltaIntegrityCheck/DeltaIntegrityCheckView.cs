/*
 * A plug-in view that passes host activation and Start clicks to a presenter and shows the
 * integrity-check result. The constructor builds the model from the injected services plus its own
 * system context and components factory, then gives the model and this view to the presenter.
 * Result methods can be called from any thread. They move onto the UI thread before touching
 * controls. ShowStatus sets the icon and text and shows the result group, and HideResult hides it.
 */
using System;
using System.Windows.Forms;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.EventArgs;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.Properties;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    /// <summary>
    /// Main View for Delta OS Integrity Check plug-in.
    /// </summary>
    [PlugIn]
    [Feature("OS Integrity Check",
        typeof(Resources),
        "Feature_DisplayName",
        "Feature_Icon")]
    [FeatureImplementation("Delta")]
    public partial class DeltaIntegrityCheckView : PlugInArea, IDeltaIntegrityCheckView, IActivatable
    {
        private readonly IDataPackage dataPackage;
        private readonly DeltaIntegrityCheckPresenter presenter;
        private readonly ISystemContext systemContext;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly IDeltaIsi delta;
        private readonly IDeltaFlash deltaFlash;
        private readonly IDeltaComponentsFactory deltaComponentsFactory;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IFiReReporting fiReReporting;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IFormHost formHost;

        /// <summary>
        /// Constructor.
        /// </summary>
        [CLSCompliant(false)]
        public DeltaIntegrityCheckView(IDeltaIsi delta, IDeltaFlash deltaFlash, IDataPackage dataPackage, IDataPackageDownload dataPackageDownload, IActionReporting actionReportSender, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, IFiReReporting fiReReporting, IFormHost formHost)
        {
            // This must run first, because it creates the controls that later calls to this view
            // touch and wires the Start click.
            InitializeComponent();
            PlugInName = Resources.Feature_DisplayName;
            this.delta = delta;
            this.deltaFlash = deltaFlash;
            this.dataPackage = dataPackage;
            this.dataPackageDownload = dataPackageDownload;
            // These two objects are built here rather than injected, and the same instances go to
            // the model below.
            systemContext = new SystemContext();
            deltaComponentsFactory = new DeltaComponentsFactory();

            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.formHost = formHost;

            var model = new DeltaIntegrityCheckModel(delta, dataPackage, actionReportSender, softwareUpdatePolicy, deltaComponentsFactory, systemContext);

            // The view keeps no reference to the model, so all model interaction goes through the
            // presenter.
            presenter = new DeltaIntegrityCheckPresenter(this, model);
        }

        void IDeltaIntegrityCheckView.SetCurrentSoftwareVersionLabel(string currentSoftwareVersion)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(((IDeltaIntegrityCheckView)this).SetCurrentSoftwareVersionLabel), new[] { currentSoftwareVersion });
            }
        }

        void IDeltaIntegrityCheckView.SetNewSoftwareVersionLabel(string newSoftwareVersion)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(((IDeltaIntegrityCheckView)this).SetNewSoftwareVersionLabel), new[] { newSoftwareVersion });
            }
        }

        void IDeltaIntegrityCheckView.SetStartButtonState(bool startProcessAvailable)
        {
            // Off the UI thread, Invoke runs this same method on the UI thread and blocks until it
            // finishes. The return keeps the button from being set from the calling thread.
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IDeltaIntegrityCheckView)this).SetStartButtonState), new object[] { startProcessAvailable });

                return;
            }

            startButton.Enabled = startProcessAvailable;
        }

        public void ShowProcessResultCanceled(string processCanceledMessage)
        {
            // ShowStatus(null) sets the alert icon and the generic failed text, and the next call
            // replaces that text with the caller's message, so the two calls must stay in this
            // order.
            this.InvokeIfNeeded(() => ShowStatus(null));
            this.InvokeIfNeeded(() => labelResult.Text = processCanceledMessage);
        }

        public void ShowProcessResultCompleted(bool? status)
        {
            // Null and false both show the failed text and differ only in icon.
            this.InvokeIfNeeded(() => ShowStatus(status));
        }

        public void ShowProcessResultFailed(string processFailedMessage, Exception exception)
        {
            // As with cancel, the caller's message overwrites the generic failed text.
            this.InvokeIfNeeded(() => ShowStatus(null));
            this.InvokeIfNeeded(() => labelResult.Text = processFailedMessage);
        }

        public void HideResult()
        {
            this.InvokeIfNeeded(() => pluginProperties.Visible = false);
        }

        void IActivatable.Activate()
        {
            // The re-invoked call passes this check, so the presenter is reached once, on the UI
            // thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Activate));

                return;
            }

            presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Deactivate));

                return;
            }

            presenter.Deactivate();
        }

        /// <summary>
        /// This is wired to the Start button's Click event in InitializeComponent, and every click
        /// is passed on unchecked.
        /// </summary>
        private void HandleRefurbishButtonClick(object sender, System.EventArgs e)
        {
            presenter.HandleStartProcessButtonClick();
        }
        /// <summary>
        /// It is only called inside InvokeIfNeeded, so it runs on the UI thread. For example,
        /// status false is not null and does not equal true, so it falls to the last branch.
        /// </summary>
        private void ShowStatus(bool? status)
        {
            const bool success = true;

            if (status == null)
            {
                pictureBox1.Image = Resources.alert;
                labelResult.Text = Resources.ProcessFailedMessage;
            }
            else if (status == success)
            {
                pictureBox1.Image = Resources.success_32;
                labelResult.Text = Resources.ProcessPassMessage;
            }
            else
            {
                pictureBox1.Image = Resources.failed_32;
                labelResult.Text = Resources.ProcessFailedMessage;
            }
            // Every branch ends here, so any result, including a failure, shows the result group
            // again after HideResult.
            pluginProperties.Visible = true;
        }
    }
}
