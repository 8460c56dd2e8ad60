/*
 * A Windows Forms plug-in area for running an operating system integrity test. It builds a model
 * from the injected services and hands that model and itself to a presenter. Button clicks and
 * activation calls go to the presenter. The presenter calls back through the view interface to
 * enable the start button and to fill in the result panel. Every entry point that may run off the
 * UI thread moves its control updates onto the UI thread first.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.ComponentsFactory;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.Drawing;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.Properties;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.Gamma.Common;
using Nokia.Gamma.Flash.Events;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.DataPackages;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    [PlugIn]
    [Feature("OS Integrity Check", typeof (Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("Gamma")]
    public partial class GammaIntegrityCheckView : PlugInArea, IGammaIntegrityCheckView, IActivatable
    {
        /// <summary>
        /// Height in pixels given to the details section while it is collapsed. SetSectionHeight
        /// uses it in place of the full table height.
        /// </summary>
        const int CollapsedSectionHeight = 23;

        /// <summary>
        /// Number of expand events minus collapse events raised by the details section. For
        /// example, expand, collapse, expand leaves it at 1.
        /// </summary>
        int expandedSectionsCount;

        readonly IDataPackage dataPackage;
        readonly IDataPackageDownload dataPackageDownload;
        readonly IFiReReporting fiReReporting;
        readonly IGammaComponentsFactory gammaComponentsFactory;
        readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        readonly IGammaIsi gamma;
        readonly IPreferences preferences;
        readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        readonly IFormHost formHost;
        readonly GammaIntegrityCheckPresenter presenter;
        readonly ISystemContext systemContext;

        #region Constructors
        [CLSCompliant(false)]
        public GammaIntegrityCheckView(IGammaIsi gamma, IDataPackage dataPackage,
            IDataPackageDownload dataPackageDownload, IActionReporting actionReportSender,
            ISoftwareUpdatePolicy softwareUpdatePolicy, 
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences, IFiReReporting fiReReporting,
            IFormHost formHost)
        {
            // Runs first so that the designer controls exist before the presenter is given this
            // view.
            this.InitializeComponent();

            PlugInName = GammaIntegrityCheck.Properties.Resources.Feature_DisplayName;
            this.gamma = gamma;
            this.dataPackage = dataPackage;
            this.dataPackageDownload = dataPackageDownload;
            this.systemContext = new SystemContext();
            gammaComponentsFactory = new GammaComponentsFactory();
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.formHost = formHost;
            // The model gets the device, data and policy services. The presenter then joins it to
            // this view. Clicks flow from view to presenter to model, and results come back
            // through the IGammaIntegrityCheckView methods.
            var model = new GammaIntegrityCheckModel(gamma, dataPackage, actionReportSender, softwareUpdatePolicy, gammaComponentsFactory, systemContext);
            this.presenter = new GammaIntegrityCheckPresenter(this, model);
        }
        #endregion

        #region User notification related methods
        void IGammaIntegrityCheckView.SetStartButtonState(bool startProcessAvailable)
        {
            // Off the UI thread, the method calls itself again through a synchronous Invoke and
            // returns, so the button is only changed on its owning thread.
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IGammaIntegrityCheckView)this).SetStartButtonState),new object[] { startProcessAvailable});
                return;
            }
            startButton.Enabled = startProcessAvailable;
        }

        /// <summary>
        /// Null details hide the details section. ShowStatus(null) then sets the alert icon and the
        /// generic failed text. The label is overwritten last, so the caller's message is what
        /// stays visible.
        /// </summary>
        public void ShowProcessResultCanceled(string processCanceledMessage)
        {
            this.InvokeIfNeeded(delegate { ShowProcessResultDetails(null); });
            this.InvokeIfNeeded(delegate { ShowStatus(null); });
            this.InvokeIfNeeded(delegate { labelResult.Text = processCanceledMessage; });
        }

        /// <summary>
        /// true shows the success icon and pass text, false the failed icon, and null the alert
        /// icon. Each case makes the result panel visible.
        /// </summary>
        public void ShowProcessResultCompleted(bool? status)
        {
            this.InvokeIfNeeded(delegate { ShowStatus(status); });
        }

        /// <summary>
        /// Same three steps in the same order as the cancel case, so the given failure message ends
        /// up on the label.
        /// </summary>
        public void ShowProcessResultFailed(string processFailedMessage, Exception exception)
        {
            this.InvokeIfNeeded(delegate { ShowProcessResultDetails(null); });
            this.InvokeIfNeeded(delegate { ShowStatus(null); });
            this.InvokeIfNeeded(delegate { labelResult.Text = processFailedMessage; });
        }

        public void HideResult()
        {
            this.InvokeIfNeeded(delegate { pluginProperties.Visible = false; });
        }

        public void ShowProcessResultDetails(string summary)
        {
            // A null or empty summary hides the section, but the text box still receives the
            // value.
            this.InvokeIfNeeded(delegate { detailResultSection.Visible = !string.IsNullOrEmpty(summary); });
            this.InvokeIfNeeded(delegate { richTextBox1.Text = summary; });
        }
        #endregion        
           
        void IActivatable.Activate()
        {
            // Same marshalling pattern as SetStartButtonState, so presenter.Activate runs on the
            // UI thread.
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
        /// Wired to the start button's Click event in the designer. What the click starts is
        /// decided by the presenter.
        /// </summary>
        void HandleRefurbishButtonClick(object sender, System.EventArgs e)
        {
            presenter.HandleStartProcessButtonClick();
        }

        void ShowStatus(bool? status)
        {
            switch (status)
            {
                case true:
                    pictureBox1.Image = Resources.success_32;
                    labelResult.Text = Resources.ProcessPassMessage;
                    break;
                case false:
                    pictureBox1.Image = Resources.failed_32;
                    labelResult.Text = Resources.ProcessFailedMessage;
                    break;
                default:
                    pictureBox1.Image = Resources.alert;
                    labelResult.Text = Resources.ProcessFailedMessage;
                    break;
            }

            // Runs for every outcome and undoes any earlier HideResult.
            pluginProperties.Visible = true;     
        }

        void HandleSectionExpandedChanged(object sender, Nokia.CareSuite.UI.Controls.Buttons.ExpandedChangedEventArgs e)
        {
            if (e.IsExpanded)
            {
                expandedSectionsCount++;
            }
            else
            {
                expandedSectionsCount--;
            }
            // Resizes after every expand or collapse, so the section height follows its new state.
            SetSectionHeight(this.detailResultSection);
        }

        void SetSectionHeight(Section section)
        {
            if (section.IsExpanded)
            {
                // An expanded section takes the whole height of the outer table so that the
                // details text box has room. A collapsed one drops back to 23 pixels.
                section.Height = tableLayoutPanel1.Height;
            }
            else
            {
                section.Height = GammaIntegrityCheckView.CollapsedSectionHeight;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes the designer's component container, if one exists, before the base
                // class cleans up.
                components.Dispose();
            }
            base.Dispose(disposing);
        } 
    }
}
