/*
 * Hosts the Refurbish plug-in screen and links its injected device, data-package, reporting and
 * dialog services to a model and presenter built in the constructor. The presenter receives this
 * view and drives it through the ISirrahRefurbishView methods, which fill the two version labels,
 * enable the start button, show or hide the error note and open result dialogs. Every interface
 * method first checks InvokeRequired and re-enters itself on the UI thread, so callers on any
 * thread end up touching the controls only from the UI thread. The start button click and the
 * IActivatable calls go straight to the presenter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.Refurbish;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.PlugIns.SirrahRefurbish.Properties;
using Nokia.CareSuite.PlugIns.FormHost;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    using Nokia.RD.PlugIn.Attributes;

    [FeatureAttribute("Refurbish", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [PlugInAttribute]
    public sealed partial class SirrahRefurbishView : PlugInArea, ISirrahRefurbishView, IActivatable
    {
        /// <summary>
        /// Most of these services are kept only so ShowRefurbishDialog can pass them to each new
        /// dialog it builds.
        /// </summary>
        private readonly IDataPackage dataPackage;
        private readonly SirrahRefurbishPresenter presenter;
        private readonly ISystemContext systemContext;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly ISirrahAt sirrahAt;
        private readonly ISirrahIsi sirrahIsi;
        private readonly ISirrahComponentsFactory sirrahComponentsFactory;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IFiReReporting fiReReporting;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IFormHost formHost;

        [CLSCompliant(false)]
        public SirrahRefurbishView(
            ISirrahAt sirrahAt,
            ISirrahIsi sirrahIsi,
            IDataPackage dataPackage,
            IDataPackageDownload dataPackageDownload,
            IActionReporting actionReportSender,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences,
            IFiReReporting fiReReporting,
            IFormHost formHost)
        {
            // The designer controls must exist before the presenter is created below, since the
            // presenter is handed this view.
            InitializeComponent();
            PlugInName = Resources.Feature_DisplayName;
            this.sirrahAt = sirrahAt;
            this.sirrahIsi = sirrahIsi;
            this.dataPackage = dataPackage;
            this.dataPackageDownload = dataPackageDownload;
            // Unlike the other services, these two are created here rather than injected, and the
            // same instances are shared by the model and by every refurbish dialog.
            systemContext = new SystemContext();
            sirrahComponentsFactory = new SirrahComponentsFactory();
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.formHost = formHost;

            // Built last, after every field is assigned, so the model and presenter never see an
            // unset dependency.
            ISirrahRefurbishModel model = new SirrahRefurbishModel(sirrahAt, sirrahIsi, dataPackage, actionReportSender, softwareUpdatePolicy, sirrahComponentsFactory, systemContext);
            presenter = new SirrahRefurbishPresenter(this, model);
        }

        void ISirrahRefurbishView.SetCurrentSoftwareVersionLabel(string currentSoftwareVersion)
        {
            // Invoke blocks until the same method has run on the UI thread; the return then stops
            // the caller's thread from going on to set the control itself.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(((ISirrahRefurbishView)this).SetCurrentSoftwareVersionLabel), new object[] { currentSoftwareVersion });
                return;
            }

            currentSoftwareVesionValue.Text = currentSoftwareVersion;
        }

        void ISirrahRefurbishView.SetNewSoftwareVersionLabel(string newSoftwareVersion)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(((ISirrahRefurbishView)this).SetNewSoftwareVersionLabel), new object[] { newSoftwareVersion });
                return;
            }

            newSoftwareVersionValue.Text = newSoftwareVersion;
        }

        void ISirrahRefurbishView.SetStartButtonState(bool refurbishAvailable)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((ISirrahRefurbishView)this).SetStartButtonState), new object[] { refurbishAvailable });
                return;
            }

            startButton.Enabled = refurbishAvailable;
        }

        void ISirrahRefurbishView.ShowAvailabilityErrorMessage(string errorMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(((ISirrahRefurbishView)this).ShowAvailabilityErrorMessage), new object[] { errorMessage });
                return;
            }

            // A null or empty message hides the whole error overview. Otherwise the message is
            // prefixed, so "Restricted software downgrade." is shown as "NOTE: Restricted software
            // downgrade.".
            if (string.IsNullOrEmpty(errorMessage))
            {
                plugInErrorOverview.Visible = false;
            }
            else
            {
                plugInErrorOverview.NoteText = "NOTE: " + errorMessage;
                plugInErrorOverview.Visible = true;
            }
        }

        void ISirrahRefurbishView.ShowSoftwareUpdateSucceeded(string message, bool success)
        {
            if (InvokeRequired)
            {
                // A closure is used here because the method takes two arguments; it captures
                // message and success for the UI thread call.
                Invoke(new MethodInvoker(() => ((ISirrahRefurbishView)this).ShowSoftwareUpdateSucceeded(message, success)));
                return;
            }

            // The success flag picks only the icon: Information when true, Error when false, with
            // the same title in both cases.
            formHost.ShowMessageDialog(
                this,
                Resources.Feature_DisplayName,
                message,
                success ? DialogImage.Information : DialogImage.Error);
        }

        void ISirrahRefurbishView.ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((ISirrahRefurbishView)this).ShowSoftwareUpdateFailed(message, exception)));
                return;
            }

            // The exception goes to the host's error dialog together with the message.
            formHost.ShowErrorDialog(this, Resources.Feature_DisplayName, message, exception);
        }

        void ISirrahRefurbishView.ShowRefurbishDialog()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((ISirrahRefurbishView)this).ShowRefurbishDialog));
                return;
            }

            // A new dialog is built on each call from the data package's current value, and the
            // using block disposes it once its results have been read.
            using (RefurbishDialogView refurbishDialog = new RefurbishDialogView(sirrahAt, sirrahIsi, dataPackage.CurrentDataPackage, dataPackageDownload, sirrahComponentsFactory, systemContext, refurbishLoggerWrapper, preferences, fiReReporting, softwareUpdatePolicy, formHost))
            {
                formHost.ShowDialog(refurbishDialog);
                // ShowDialog returns only after the dialog closes, so RefurbishError and Canceled
                // hold the final outcome and are read before disposal.
                presenter.HandleRefurbishCompleted(refurbishDialog.RefurbishError, refurbishDialog.Canceled);
            }
        }

        void IActivatable.Activate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Activate));
                return;
            }

            // Activation only forwards to the presenter, on the UI thread.
            presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
                return;
            }

            // Deactivation forwards to the presenter in the same way as activation.
            presenter.Deactivate();
        }

        private void HandleRefurbishButtonClick(object sender, System.EventArgs e)
        {
            // This handler is attached in the designer. The button starts disabled and can only be
            // clicked after SetStartButtonState(true) has been called.
            presenter.HandleRefurbishButtonClick();
        }
    }
}
