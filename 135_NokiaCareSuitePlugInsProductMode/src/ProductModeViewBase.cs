#region [Using directives]

using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FormHost;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductModePrimitives
{
    /// <summary>
    /// The view of the family product mode plug-ins: it shows the current mode of the selected
    /// product and the modes it can be set to, and changes the mode in the set mode dialog. The
    /// product is queried on the device operation scheduler, never on the UI thread.
    /// </summary>
    public abstract class ProductModeViewBase : UserControl
    {
        private readonly IProductModeState state;
        private readonly IDeviceOperationScheduler deviceOperationScheduler;
        private readonly IFormHost formHost;

        private Label currentModeCaptionLabel;
        private Label currentModeLabel;
        private Label targetModeCaptionLabel;
        private ComboBox targetModeComboBox;
        private Button setModeButton;

        private string currentMode;
        private bool canChangeProductMode;

        protected ProductModeViewBase(IProductModeState state, IDeviceOperationScheduler deviceOperationScheduler, IFormHost formHost)
        {
            if (state == null)
            {
                throw new ArgumentNullException("state");
            }
            if (deviceOperationScheduler == null)
            {
                throw new ArgumentNullException("deviceOperationScheduler");
            }
            if (formHost == null)
            {
                throw new ArgumentNullException("formHost");
            }

            this.state = state;
            this.deviceOperationScheduler = deviceOperationScheduler;
            this.formHost = formHost;

            InitializeComponent();
            this.state.ProductModeStateChanged += HandleProductModeStateChanged;
            this.state.ProductModeChanged += HandleProductModeChanged;
        }

        /// <summary>
        /// Changes the product to the target mode in the set mode dialog and tells how it ended.
        /// </summary>
        /// <param name="state">The state of the product.</param>
        /// <param name="operationScheduler">The scheduler the change runs on.</param>
        /// <param name="targetMode">The mode to change to.</param>
        /// <returns>Product mode change result.</returns>
        public virtual ProductModeChangeResult ShowSetModeDialog(IProductModeState state, IDeviceOperationScheduler operationScheduler, string targetMode)
        {
            if (InvokeRequired)
            {
                return (ProductModeChangeResult)Invoke(new Func<IProductModeState, IDeviceOperationScheduler, string, ProductModeChangeResult>(ShowSetModeDialog), state, operationScheduler, targetMode);
            }

            using (CancellationTokenSource tokenSource = CancellationTokenSource.CreateLinkedTokenSource(operationScheduler.DefaultCancellationToken))
            using (SetModeDialog form = new SetModeDialog(tokenSource, state, operationScheduler, targetMode))
            {
                formHost.ShowDialog(this, form);
                if (form.Result == ProductModeChangeResult.Failed && form.Error != null)
                {
                    formHost.ShowErrorDialog(this, form.Error);
                }
                return form.Result;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshProductMode();
        }

        /// <summary>
        /// Reads the availability, the modes and the current mode of the product on the device
        /// scheduler and shows them.
        /// </summary>
        private void RefreshProductMode()
        {
            Task.Factory.StartNew(
                () =>
                {
                    bool available = state.QueryProductModeAvailable();
                    ReadOnlyCollection<string> modes = available ? state.QueryAvailableProductModes() : null;
                    string mode = available ? state.QueryCurrentMode() : null;
                    bool canChange = available && state.QueryCanChangeProductMode();
                    ShowProductMode(available, modes, mode, canChange);
                },
                deviceOperationScheduler.DefaultCancellationToken,
                TaskCreationOptions.None,
                deviceOperationScheduler.DeviceTaskScheduler)
                .ContinueWith(task => ShowProductMode(false, null, null, false), TaskContinuationOptions.OnlyOnFaulted);
        }

        private void ShowProductMode(bool available, ReadOnlyCollection<string> modes, string mode, bool canChange)
        {
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool, ReadOnlyCollection<string>, string, bool>(ShowProductMode), available, modes, mode, canChange);
                return;
            }

            currentMode = mode;
            canChangeProductMode = canChange;
            currentModeLabel.Text = available ? mode : string.Empty;
            targetModeComboBox.Items.Clear();
            if (modes != null)
            {
                foreach (string availableMode in modes)
                {
                    targetModeComboBox.Items.Add(availableMode);
                }
            }
            targetModeComboBox.SelectedItem = mode;
            targetModeComboBox.Enabled = canChange && targetModeComboBox.Items.Count > 0;
            UpdateSetModeButton();
        }

        private void ShowCurrentMode(string mode)
        {
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(ShowCurrentMode), mode);
                return;
            }

            currentMode = mode;
            currentModeLabel.Text = mode;
            targetModeComboBox.SelectedItem = mode;
            UpdateSetModeButton();
        }

        private void UpdateSetModeButton()
        {
            string targetMode = targetModeComboBox.SelectedItem as string;
            setModeButton.Enabled = canChangeProductMode && targetMode != null && targetMode != currentMode;
        }

        private void HandleProductModeStateChanged(object sender, ProductModeStateEventArgs e)
        {
            RefreshProductMode();
        }

        private void HandleProductModeChanged(object sender, ProductModeEventArgs e)
        {
            ShowCurrentMode(e.ProductMode);
        }

        private void HandleTargetModeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSetModeButton();
        }

        private void HandleSetModeButtonClick(object sender, EventArgs e)
        {
            string targetMode = targetModeComboBox.SelectedItem as string;
            if (targetMode == null)
            {
                return;
            }

            setModeButton.Enabled = false;
            ShowSetModeDialog(state, deviceOperationScheduler, targetMode);
            RefreshProductMode();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                state.ProductModeStateChanged -= HandleProductModeStateChanged;
                state.ProductModeChanged -= HandleProductModeChanged;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.currentModeCaptionLabel = new Label();
            this.currentModeLabel = new Label();
            this.targetModeCaptionLabel = new Label();
            this.targetModeComboBox = new ComboBox();
            this.setModeButton = new Button();
            this.SuspendLayout();
            // 
            // currentModeCaptionLabel
            // 
            this.currentModeCaptionLabel.AutoSize = true;
            this.currentModeCaptionLabel.Location = new Point(3, 3);
            this.currentModeCaptionLabel.Name = "currentModeCaptionLabel";
            this.currentModeCaptionLabel.Text = "Current mode:";
            // 
            // currentModeLabel
            // 
            this.currentModeLabel.AutoEllipsis = true;
            this.currentModeLabel.Location = new Point(85, 3);
            this.currentModeLabel.Name = "currentModeLabel";
            this.currentModeLabel.Size = new Size(112, 15);
            // 
            // targetModeCaptionLabel
            // 
            this.targetModeCaptionLabel.AutoSize = true;
            this.targetModeCaptionLabel.Location = new Point(3, 22);
            this.targetModeCaptionLabel.Name = "targetModeCaptionLabel";
            this.targetModeCaptionLabel.Text = "Change to:";
            // 
            // targetModeComboBox
            // 
            this.targetModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.targetModeComboBox.Enabled = false;
            this.targetModeComboBox.Location = new Point(66, 18);
            this.targetModeComboBox.Name = "targetModeComboBox";
            this.targetModeComboBox.Size = new Size(86, 21);
            this.targetModeComboBox.TabIndex = 0;
            this.targetModeComboBox.SelectedIndexChanged += new EventHandler(this.HandleTargetModeComboBoxSelectedIndexChanged);
            // 
            // setModeButton
            // 
            this.setModeButton.Enabled = false;
            this.setModeButton.Location = new Point(155, 17);
            this.setModeButton.Name = "setModeButton";
            this.setModeButton.Size = new Size(42, 23);
            this.setModeButton.TabIndex = 1;
            this.setModeButton.Text = "Set";
            this.setModeButton.Click += new EventHandler(this.HandleSetModeButtonClick);
            // 
            // ProductModeViewBase
            // 
            this.Controls.Add(this.currentModeCaptionLabel);
            this.Controls.Add(this.currentModeLabel);
            this.Controls.Add(this.targetModeCaptionLabel);
            this.Controls.Add(this.targetModeComboBox);
            this.Controls.Add(this.setModeButton);
            this.Name = "ProductModeViewBase";
            this.Size = new Size(200, 42);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
