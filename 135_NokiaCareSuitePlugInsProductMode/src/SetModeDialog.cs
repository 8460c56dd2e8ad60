#region [Using directives]

using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.UI.Controls.Dialogs;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductModePrimitives
{
    /// <summary>
    /// Changes the product to the target mode on the device operation scheduler while it shows the
    /// progress texts of the state. Cancel cancels the given token source; the dialog closes when the
    /// change has ended, and Result tells how.
    /// </summary>
    public class SetModeDialog : WorkerDialog, ISetModeDialog
    {
        private readonly CancellationTokenSource tokenSource;
        private readonly IProductModeState state;
        private readonly IDeviceOperationScheduler operationScheduler;
        private readonly string targetMode;

        private Label statusLabel;
        private Button cancelButton;

        public SetModeDialog(CancellationTokenSource tokenSource, IProductModeState state, IDeviceOperationScheduler operationScheduler, string targetMode)
        {
            if (tokenSource == null)
            {
                throw new ArgumentNullException("tokenSource");
            }
            if (state == null)
            {
                throw new ArgumentNullException("state");
            }
            if (operationScheduler == null)
            {
                throw new ArgumentNullException("operationScheduler");
            }

            this.tokenSource = tokenSource;
            this.state = state;
            this.operationScheduler = operationScheduler;
            this.targetMode = targetMode;
            Result = ProductModeChangeResult.Failed;

            InitializeComponent();
            statusLabel.Text = string.Format("Changing product mode to {0}...", targetMode);
        }

        /// <summary>
        /// Gets how the change ended.
        /// </summary>
        public ProductModeChangeResult Result { get; private set; }

        /// <summary>
        /// Gets the error that made the change fail, if any.
        /// </summary>
        public Exception Error { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            state.ModeChangingInfoReceived += HandleModeChangingInfoReceived;
            CancellationToken token = tokenSource.Token;
            // The change runs on the device scheduler, which runs one task at a time; it hides that
            // scheduler from the change, so that the tasks the change waits for (a download) are not
            // queued behind it.
            Task.Factory.StartNew(() => state.SetCurrentMode(targetMode), token, TaskCreationOptions.HideScheduler, operationScheduler.DeviceTaskScheduler)
                .ContinueWith(task => HandleModeChangeCompleted(task, token), TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void HandleModeChangeCompleted(Task task, CancellationToken token)
        {
            state.ModeChangingInfoReceived -= HandleModeChangingInfoReceived;
            if (task.IsFaulted)
            {
                Error = task.Exception.GetBaseException();
                Result = token.IsCancellationRequested ? ProductModeChangeResult.Cancelled : ProductModeChangeResult.Failed;
            }
            else if (task.IsCanceled || token.IsCancellationRequested)
            {
                Result = ProductModeChangeResult.Cancelled;
            }
            else
            {
                Result = ProductModeChangeResult.Succeeded;
            }
            CloseWorkerDialog();
        }

        private void HandleModeChangingInfoReceived(object sender, ChangingModeInfoEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ChangingModeInfoEventArgs>(HandleModeChangingInfoReceived), sender, e);
                return;
            }
            statusLabel.Text = e.StatusInfo;
        }

        private void HandleCancelButtonClick(object sender, EventArgs e)
        {
            cancelButton.Enabled = false;
            tokenSource.Cancel();
        }

        private void InitializeComponent()
        {
            this.statusLabel = new Label();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.AutoEllipsis = true;
            this.statusLabel.Location = new Point(12, 40);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(336, 40);
            this.statusLabel.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(273, 90);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.HandleCancelButtonClick);
            // 
            // SetModeDialog
            // 
            this.ClientSize = new Size(360, 125);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.cancelButton);
            this.Name = "SetModeDialog";
            this.Text = "Product Mode";
            this.ResumeLayout(false);
        }
    }
}
