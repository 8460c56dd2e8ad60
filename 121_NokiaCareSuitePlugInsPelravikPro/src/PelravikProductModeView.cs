/*
 * Hosts the product mode view. The constructor builds one mode state object, passes it to the base
 * view and keeps it in a static field. Each mode change runs in a modal dialog on the UI thread.
 * That dialog is handed a fresh cancellation source whose token is also placed on the state, so a
 * cancel through that source reaches the state's token. The dialog's result is returned to the
 * caller.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.Downloads;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FiRe;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.PelravikProductMode.Properties;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PelravikProductMode
{
    using System.Threading;

    /// <summary>
    /// This is the view class used for handling the mode changing, user interaction and such.
    /// </summary>
    [PlugIn]
    [Nokia.CareSuite.PlugIns.Feature("Product Mode", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    public class PelravikProductModeView : ProductModeViewBase
    {
        /// <summary>
        /// Static, so it is shared by every instance; each constructor replaces it, and the
        /// constructor body copies it into this instance's own state field.
        /// </summary>
        private static WpBlueProductModeState wp8State;
        private readonly WpBlueProductModeState productModeState;
        private readonly IFormHost formHost;
        
        /// <summary>
        /// Replaced before every dialog, so the state always holds the current source's token.
        /// </summary>
        private CancellationTokenSource tokenSource;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The assignment inside the base call hands the same state object to both the base view
        /// and the static field before the body runs.
        /// </summary>
        [CLSCompliant(false)]
        public PelravikProductModeView(IPelravikNcsd pelravikNcsd, IPelravikLabel pelravikLabel, IPelravikUefi pelravikUefi, IChiTest chiTest, IDeviceOperationScheduler deviceOperationScheduler, IFormHost formHost, IFiRe fire, IPreferences preferences, IApplicationNetworkMode applicationNetworkMode, IDownloadManager downloadManager, [Implementation("AdditionalFileFactory")] IFileDownloadTaskFactory fileDownloadTaskFactory)
            : base(wp8State = new WpBlueProductModeState(pelravikNcsd, pelravikLabel, pelravikUefi, chiTest, fire, preferences, applicationNetworkMode, formHost, downloadManager, fileDownloadTaskFactory), deviceOperationScheduler, formHost)
        {
            this.productModeState = wp8State;
            this.formHost = formHost;
            this.InitializeComponent();
            // Gives the state a live token before any dialog is shown.
            this.ResetCancellationToken();
        }

        /// <summary>
        /// Shows the set mode dialog.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="operationScheduler">The operation scheduler.</param>
        /// <param name="targetMode">The target mode.</param>
        /// <returns>Product mode change result.</returns>
        public override ProductModeChangeResult ShowSetModeDialog(IProductModeState state, IDeviceOperationScheduler operationScheduler, string targetMode)
        {
            // Called from a worker thread, the call is marshalled to the UI thread, and the caller
            // blocks until the dialog closes and its result comes back.
            if (this.InvokeRequired)
            {
                return (ProductModeChangeResult)this.Invoke(new Func<IProductModeState, IDeviceOperationScheduler, string, ProductModeChangeResult>(this.ShowSetModeDialog), state, operationScheduler, targetMode);
            }

            // A fresh source means a cancel from an earlier dialog does not cancel this one at
            // once.
            this.ResetCancellationToken();

            using (SetModeDialog form = new SetModeDialog(this.tokenSource, state, operationScheduler, targetMode))
            {
                // Lets the state reach the open dialog while the change runs.
                this.productModeState.SetModeDialog = form;
                // Modal, so this returns only after the dialog closes.
                this.formHost.ShowDialog(this, form);

                // Read before the using block disposes the form.
                return form.Result;
            }
        }

        /// <summary>
        /// Resets the cancellation token.
        /// </summary>
        private void ResetCancellationToken()
        {
            this.tokenSource = new CancellationTokenSource();
            this.productModeState.CancellationToken = this.tokenSource.Token; 
        }

        /// <summary>
        /// Clean the resources.
        /// </summary>
        /// <param name="disposing">If true, the resources are cleaned.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
