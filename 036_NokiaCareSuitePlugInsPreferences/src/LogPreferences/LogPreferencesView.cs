/*
 * Provides a log-settings page that MEF exports as a preferences editor item. The host composes it
 * with the application preferences and a name, and the constructor gives a presenter a model built
 * on the preference accessor, together with this view. Events from the checkboxes, the format
 * combo box, the browse button and the folder link go unchanged to the presenter, which calls back
 * into the view's setters and getters. Those members marshal onto the UI thread through Invoke, so
 * the presenter may call them from any thread. The host calls Initialize before the page is used,
 * and SavePreferences hands every current control value to the presenter in one call.
 */
namespace Nokia.CareSuite.PlugIns.PreferencesEditor.LogPreferences
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.UI.Controls;

    /// <summary>
    /// Log Preferences View
    /// </summary>
    [Export(typeof(IPreferencesEditorItem))]
    public sealed class LogPreferencesView : UserControl, IPreferencesEditorItem
    {
        /// <summary>
        /// The preferences presenter
        /// </summary>
        private readonly LogPreferencesPresenter presenter;

        /// <summary>
        /// The preferences name
        /// </summary>
        private readonly string preferencesName;

        /// <summary>
        /// The mouse cursor before entering the linklabel
        /// </summary>
        private Cursor previous;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogPreferencesView" /> class.
        /// </summary>
        /// <param name="preferences"> The preferences. </param>
        /// <param name="name"> The preferences name. </param>
        [ImportingConstructor]
        public LogPreferencesView(IPreferences preferences, [Import("Nokia.CareSuite.PlugIns.PreferencesEditor.LogPreferences.LogPreferencesView.Name")] string name)
        {
            this.InitializeComponent();
            // All three checkboxes share the same adapter instance rather than each getting its
            // own.
            this.enableDiagnosticCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            this.enableRefurbishLogCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            this.enableRepairDataCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            this.preferencesName = name;
            // The presenter is built last, after the controls exist, because it holds this view
            // and drives its controls through the members below.
            this.presenter = new LogPreferencesPresenter(new LogPreferencesModel(preferences.GetApplicationPreferenceAccessor()), this);
        }

        /// <summary>
        /// Event raised when the preferences are modified
        /// </summary>
        public event EventHandler<EventArgs> PreferencesChanged;

        /// <summary>
        /// Gets the name of the item
        /// </summary>
        public string ItemName
        {
            get
            {
                return this.preferencesName;
            }
        }

        /// <summary>
        /// Gets or sets the refurbish log location.
        /// </summary>
        internal string AttRefurbishLogLocation
        {
            get
            {
                if (this.InvokeRequired)
                {
                    // When called off the UI thread, the getter re-enters itself through Invoke;
                    // on the UI thread InvokeRequired is false, so the nested call reads the text
                    // directly and the recursion stops after one level.
                    return (string)this.Invoke(new Func<string>(() => this.AttRefurbishLogLocation));
                }

                // The text box is read-only in the designer, so the user can change this value
                // only through the browse button, which the presenter turns into a call to the
                // setter.
                return this.txtAttRefurbishLogLocation.Text;
            }

            set
            {
                // The setter always goes through Invoke, even on the UI thread, where the delegate
                // simply runs at once; like every Invoke here, it needs the control's handle to
                // exist.
                this.Invoke((MethodInvoker)delegate
                {
                    this.txtAttRefurbishLogLocation.Text = value;
                });
            }
        }

        /// <summary>
        /// Gets the selected refurbish log format.
        /// </summary>
        internal string SelectedRefurbishLogFormat
        {
            get
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => this.SelectedRefurbishLogFormat));
                }

                // The items come from a string array, so the cast holds; it yields null when
                // nothing is selected.
                return (string)this.refurbishLogFormatComboBox.SelectedItem;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether att log location controls is enabled or not
        /// </summary>
        internal bool AttLogLocationEnabled
        {
            get
            {
                if (this.InvokeRequired)
                {
                    return (bool)this.Invoke(new Func<bool>(() => this.AttLogLocationEnabled));
                }

                // Reports enabled if either the text box or the button is enabled; since the
                // setter changes all four controls together, both normally agree.
                return this.txtAttRefurbishLogLocation.Enabled || this.btnBrowseAttRefurbishLog.Enabled;
            }

            set
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // The two labels follow the same state so that the whole location group looks
                    // disabled together.
                    this.txtAttRefurbishLogLocation.Enabled = value;
                    this.btnBrowseAttRefurbishLog.Enabled = value;
                    this.lblAttLogLocation.Enabled = value;
                    this.lblAttRefurbishLogInfo.Enabled = value;
                });
            }
        }

        /// <summary>
        /// Save diagnostic preferences.
        /// </summary>
        public void SavePreferences()
        {
            // Reads all five values at the moment of saving and passes them in one call, so the
            // presenter sees one consistent snapshot of the page.
            this.presenter.SavePreferences(
                this.enableDiagnosticCheckBox.Checked,
                this.enableRefurbishLogCheckBox.Checked,
                this.refurbishLogFormatComboBox.Text,
                this.AttRefurbishLogLocation,
                this.enableRepairDataCheckBox.Checked);
        }

        /// <summary>
        /// Called when [preferences changed].
        /// </summary>
        public void OnPreferencesChanged()
        {
            // Checking for null first means raising the event with no subscriber does nothing
            // instead of throwing.
            if (this.PreferencesChanged != null)
            {
                this.PreferencesChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>True if it is valid</returns>
        public bool IsValid()
        {
            // Always returns true, so this page never blocks the editor from saving.
            return true;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        void IPreferencesEditorItem.Initialize()
        {
            // The tooltip is attached here rather than in the designer, so its text comes from the
            // plug-in's resources.
            this.toolTipBrowse.SetToolTip(this.btnBrowseAttRefurbishLog, Resources.Preferences_Logs_BrowseBtnToolTipText);

            // The designer already wired these three handlers, so they are removed before the
            // presenter loads saved values into the controls; otherwise every value it set would
            // come back to the presenter as a user change.
            this.enableDiagnosticCheckBox.CheckedChanged -= this.HandleEnableDiagnosticCheckBoxCheckedChanged;
            this.enableRefurbishLogCheckBox.CheckedChanged -= this.HandleEnableRefurbishLogCheckBoxCheckedChanged;
            this.refurbishLogFormatComboBox.SelectedIndexChanged -= this.HandleRefurbishLogFormatComboBoxIndexChanged;
            this.presenter.Initialize();
            // Re-adding after the presenter has loaded leaves each handler subscribed exactly
            // once, and only later user changes reach the presenter.
            this.enableDiagnosticCheckBox.CheckedChanged += this.HandleEnableDiagnosticCheckBoxCheckedChanged;
            this.enableRefurbishLogCheckBox.CheckedChanged += this.HandleEnableRefurbishLogCheckBoxCheckedChanged;
            this.refurbishLogFormatComboBox.SelectedIndexChanged += this.HandleRefurbishLogFormatComboBoxIndexChanged;
            // The designer never wires this handler, so it is attached only here, after loading,
            // and the initial checked state set by the presenter does not come back to it.
            this.enableRepairDataCheckBox.CheckedChanged += this.HandleEnableRepairDataCheckBoxCheckedChanged;
        }

        /// <summary>
        /// Sets the diagnostic logs checkbox.
        /// </summary>
        /// <param name="diagnosticLogsEnabled">If set to <c>true</c> [diagnostic logs enabled].</param>
        public void SetDiagnosticLogsCheckBox(bool diagnosticLogsEnabled)
        {
            if (this.InvokeRequired)
            {
                // The call re-enters on the UI thread through Invoke, where the checkbox is set
                // directly; setting Checked raises CheckedChanged if the value differs.
                this.Invoke((MethodInvoker)delegate
                {
                    this.SetDiagnosticLogsCheckBox(diagnosticLogsEnabled);
                });
                return;
            }

            this.enableDiagnosticCheckBox.Checked = diagnosticLogsEnabled;
        }

        /// <summary>
        /// Sets Refurbish Logs checkbox based on its state
        /// </summary>
        /// <param name="refurbishLogsEnabled">If set to <c>true</c> [Refurbish logs enabled].</param>
        public void SetRefurbishLogsCheckBox(bool refurbishLogsEnabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.SetRefurbishLogsCheckBox(refurbishLogsEnabled);
                });
                return;
            }

            this.enableRefurbishLogCheckBox.Checked = refurbishLogsEnabled;
        }

        /// <summary>
        /// Sets Repair Data logs checkbox based on its state
        /// </summary>
        /// <param name="isChecked">If set to <c>true</c> [Repair Data logs enabled].</param>
        public void SetIsEnableRepairDataCheckboxChecked(bool isChecked)
        {
            if (this.InvokeRequired)
            {
                // Same marshalling as the other setters, written with a lambda instead of an
                // anonymous method.
                this.Invoke(new MethodInvoker(() => this.SetIsEnableRepairDataCheckboxChecked(isChecked)));
                return;
            }

            this.enableRepairDataCheckBox.Checked = isChecked;
        }

        /// <summary>
        /// Gets a refurbish logs checkbox
        /// </summary>
        /// <returns>returns true if the checkbox is checked otherwise false</returns>
        public bool GetRefurbishLogsCheckBox()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the delegate has run, so the captured local is already
                // assigned when it is returned; the false start value is never returned.
                bool refurbishLogsEnabled = false;
                this.Invoke((MethodInvoker)delegate
                {
                    refurbishLogsEnabled = this.enableRefurbishLogCheckBox.Checked;
                });
                return refurbishLogsEnabled;
            }

            return this.enableRefurbishLogCheckBox.Checked;
        }

        /// <summary>
        /// Determines whether [is refurbish log format combo box enabled].
        /// </summary>
        /// <returns>returns boolwhether the refurbishlogformat combobox is enabled</returns>
        public bool IsRefurbishLogFormatComboBoxEnabled()
        {
            if (this.InvokeRequired)
            {
                bool isRefurbishComboBoxEnabled = false;
                // Reads the Enabled flag on the UI thread and waits for it, in the same way as the
                // checkbox getter above.
                this.Invoke((MethodInvoker)delegate
                {                   
                    isRefurbishComboBoxEnabled = this.refurbishLogFormatComboBox.Enabled;
                });
                return isRefurbishComboBoxEnabled;
            }

            return this.refurbishLogFormatComboBox.Enabled;
        }

        /// <summary>
        /// Sets the refurbish logs format combo box.
        /// </summary>
        /// <param name="refurbishLogsFormatComboEnable">if set to <c>true</c> [refurbish logs format combo enable].</param>
        public void SetRefurbishLogsFormatComboBoxEnable(bool refurbishLogsFormatComboEnable)
        {
            if (this.InvokeRequired)
            {
                // The label is enabled and disabled with the combo box, on both the marshalled and
                // the direct path, so the two never disagree.
                this.Invoke((MethodInvoker)delegate
                {
                    this.refurbishLogFormatComboBox.Enabled = refurbishLogsFormatComboEnable;
                    this.lblRefurbishLogFormat.Enabled = refurbishLogsFormatComboEnable;
                });
                return;
            }

            this.refurbishLogFormatComboBox.Enabled = refurbishLogsFormatComboEnable;
            this.lblRefurbishLogFormat.Enabled = refurbishLogsFormatComboEnable;
        }

        /// <summary>
        /// Shows the log folder in Windows Explorer.
        /// </summary>
        /// <param name="diagnosticLogPath">The diagnostic log path.</param>
        public void ShowFolder(string diagnosticLogPath)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.ShowFolder(diagnosticLogPath);
                });
                return;
            }

            // Starts Explorer with the path as its command-line argument, so the folder opens in a
            // separate process and the page does not wait for it.
            Process.Start("explorer.exe", diagnosticLogPath);
        }

        /// <summary>
        /// Initalizes the refurbish logs format combo box with given format.
        /// </summary>
        /// <param name="refurbishLogsFormats">The refurbish logs formats.</param>
        internal void InitalizeRefurbishLogsFormatComboBox(string[] refurbishLogsFormats)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.InitalizeRefurbishLogsFormatComboBox(refurbishLogsFormats);
                });
                return;
            }

            // Clearing first lets the method be called again without duplicating entries; for
            // example, two calls with the same three formats still leave three items.
            this.refurbishLogFormatComboBox.Items.Clear();
            this.refurbishLogFormatComboBox.Items.AddRange(refurbishLogsFormats);
        }

        /// <summary>
        /// Sets the refurbish logs format combo box.
        /// </summary>
        internal void SetRefurbishLogsFormatComboBox(string refurbishLogsFormat)
        {
            // The combo box is a drop-down list, so setting Text selects the item whose text
            // matches; a changed selection raises SelectedIndexChanged, which reaches the
            // presenter unless that handler is detached, as it is during Initialize.
            this.Invoke((MethodInvoker)delegate 
            { 
                this.refurbishLogFormatComboBox.Text = refurbishLogsFormat; 
            });
        }

        /// <summary>
        /// Selects the new path.
        /// </summary>
        /// <param name="selectedPath">The initial path.</param>
        /// <returns>The selected path, or the initial path if the dialog was not confirmed.</returns>
        internal string SelectNewPath(string selectedPath)
        {
            if (this.InvokeRequired)
            {
                // The dialog must be shown on the UI thread with this control as its owner, so
                // calls from other threads are passed there with the path as the only argument.
                return (string)this.Invoke(new Func<string, string>(this.SelectNewPath), new object[] { selectedPath });
            }

            // The using block disposes the dialog on every path, including when the user cancels.
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = selectedPath;
                var result = dialog.ShowDialog(this);
                // For example, if the initial path is D:\Logs and the user cancels or closes the
                // dialog, D:\Logs comes back unchanged, so callers can store the result without
                // checking whether the user confirmed.
                return result == DialogResult.OK ? dialog.SelectedPath : selectedPath;
            }
        }

        /// <summary>
        /// Handles the enable diagnostic check box checked changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void HandleEnableDiagnosticCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Only forwards the event; the presenter reads whatever state it needs back through
            // the view.
            this.presenter.HandleEnableDiagnosticCheckBoxCheckedChanged();
        }

        /// <summary>
        /// Handles the ShowFolderButtonClick control event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void HandleShowFolderButtonClick(object sender, EventArgs e)
        {
            // Wired to the link label's Click event; the presenter decides which folder to open
            // and calls ShowFolder.
            this.presenter.HandleShowFolderButtonClick();
        }

        /// <summary>
        /// Handles the enable Refurbish Log checkbox checked changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void HandleEnableRefurbishLogCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Detached and reattached around the presenter's initial load in Initialize.
            this.presenter.HandleEnableRefurbishLogCheckBoxCheckedChanged();
        }

        /// <summary>
        /// Handles the enable Repair Data checkbox checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void HandleEnableRepairDataCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // The handler is attached in Initialize, not in the designer.
            this.presenter.HandleEnableRepairDataCheckBoxCheckedChanged();
        }

        /// <summary>
        /// Handles the refurbish log format combo box index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void HandleRefurbishLogFormatComboBoxIndexChanged(object sender, EventArgs e)
        {
            // Also detached during Initialize, so only selections made after loading reach the
            // presenter.
            this.presenter.HandleRefurbishLogFormatComboBoxIndexChanged();
        }

        /// <summary>
        /// Handles the browse refurbish log location click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void HandleBrowseRefurbishLogLocationClick(object sender, EventArgs e)
        {
            // The presenter is expected to call SelectNewPath and then write the result through
            // the location setter.
            this.presenter.HandleBrowseRefurbishLogLocationClick();
        }

        /// <summary>
        /// When enter on the link label
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void HandleMouseEnter(object sender, EventArgs e)
        {
            // Stores the cursor that was current when the pointer entered the link, so leaving the
            // link can restore it.
            this.previous = Cursor.Current;
            Cursor.Current = Cursors.Hand;
        }

        /// <summary>
        /// When leaving the link label
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void HandleMouseLeave(object sender, EventArgs e)
        {
            // Restores the stored cursor; it is only meaningful after a matching MouseEnter has
            // set it.
            Cursor.Current = this.previous;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the tooltip, so disposing it releases the tooltip
            // together with the control.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // The base call disposes the child controls and the window handle, and runs in both
            // cases, including finalization.
            base.Dispose(disposing);
        }

        #region Win Forms
        /// <summary>
        /// The _enable diagnostic check box
        /// </summary>
        private CareSuiteCheckBox enableDiagnosticCheckBox;

        /// <summary>
        /// The _enable refurbish log check box
        /// </summary>
        private CareSuiteCheckBox enableRefurbishLogCheckBox;

        /// <summary>
        /// The _refurbish log format combo box
        /// </summary>
        private ComboBox refurbishLogFormatComboBox;

        /// <summary>
        /// The _Required components
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The toolTipBrowse
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipBrowse;

        /// <summary>
        /// The log location label
        /// </summary>
        private System.Windows.Forms.Label lblAttLogLocation;

        /// <summary>
        /// The section1
        /// </summary>
        private Nokia.CareSuite.UI.Controls.Plugin.Section section1;

        /// <summary>
        /// The section2
        /// </summary>
        private Nokia.CareSuite.UI.Controls.Plugin.Section section2;

        /// <summary>
        /// The label refurbish log format
        /// </summary>
        private Label lblRefurbishLogFormat;

        /// <summary>
        /// The refurbish log info label
        /// </summary>
        private System.Windows.Forms.Label lblAttRefurbishLogInfo;

        /// <summary>
        /// The refurbish log location
        /// </summary>
        private TextBox txtAttRefurbishLogLocation;

        /// <summary>
        /// The browse refurbish log location button
        /// </summary>
        private ImageButton btnBrowseAttRefurbishLog;

        /// <summary>
        /// The link show logs folder
        /// </summary>
        private LinkLabel linkLabel1;

        /// <summary>
        /// The repair data section
        /// </summary>
        private Nokia.CareSuite.UI.Controls.Plugin.Section section3;

        /// <summary>
        /// The repair data check box
        /// </summary>
        private CareSuiteCheckBox enableRepairDataCheckBox;

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.enableDiagnosticCheckBox = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
            this.enableRefurbishLogCheckBox = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
            this.refurbishLogFormatComboBox = new System.Windows.Forms.ComboBox();
            this.toolTipBrowse = new System.Windows.Forms.ToolTip(this.components);
            this.lblAttLogLocation = new System.Windows.Forms.Label();
            this.section1 = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.section2 = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.btnBrowseAttRefurbishLog = new Nokia.CareSuite.UI.Controls.ImageButton();
            this.txtAttRefurbishLogLocation = new System.Windows.Forms.TextBox();
            this.lblAttRefurbishLogInfo = new System.Windows.Forms.Label();
            this.lblRefurbishLogFormat = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.section3 = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.enableRepairDataCheckBox = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
            this.section1.InternalPanel.SuspendLayout();
            this.section1.SuspendLayout();
            this.section2.InternalPanel.SuspendLayout();
            this.section2.SuspendLayout();
            this.section3.InternalPanel.SuspendLayout();
            this.section3.SuspendLayout();
            this.SuspendLayout();
            // 
            // enableDiagnosticCheckBox
            // 
            this.enableDiagnosticCheckBox.AutoSize = true;
            this.enableDiagnosticCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.enableDiagnosticCheckBox.Location = new System.Drawing.Point(2, 3);
            this.enableDiagnosticCheckBox.Name = "enableDiagnosticCheckBox";
            this.enableDiagnosticCheckBox.Size = new System.Drawing.Size(223, 19);
            this.enableDiagnosticCheckBox.TabIndex = 0;
            this.enableDiagnosticCheckBox.Text = "Enable (application restart required)";
            this.enableDiagnosticCheckBox.UseVisualStyleBackColor = true;
            this.enableDiagnosticCheckBox.CheckedChanged += new System.EventHandler(this.HandleEnableDiagnosticCheckBoxCheckedChanged);
            // 
            // enableRefurbishLogCheckBox
            // 
            this.enableRefurbishLogCheckBox.AutoSize = true;
            this.enableRefurbishLogCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.enableRefurbishLogCheckBox.Location = new System.Drawing.Point(2, 3);
            this.enableRefurbishLogCheckBox.Name = "enableRefurbishLogCheckBox";
            this.enableRefurbishLogCheckBox.Size = new System.Drawing.Size(65, 19);
            this.enableRefurbishLogCheckBox.TabIndex = 1;
            this.enableRefurbishLogCheckBox.Text = "Enable";
            this.enableRefurbishLogCheckBox.UseVisualStyleBackColor = true;
            this.enableRefurbishLogCheckBox.CheckedChanged += new System.EventHandler(this.HandleEnableRefurbishLogCheckBoxCheckedChanged);
            // 
            // refurbishLogFormatComboBox
            // 
            this.refurbishLogFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.refurbishLogFormatComboBox.FormattingEnabled = true;
            this.refurbishLogFormatComboBox.Location = new System.Drawing.Point(109, 34);
            this.refurbishLogFormatComboBox.Name = "refurbishLogFormatComboBox";
            this.refurbishLogFormatComboBox.Size = new System.Drawing.Size(121, 21);
            this.refurbishLogFormatComboBox.TabIndex = 2;
            this.refurbishLogFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleRefurbishLogFormatComboBoxIndexChanged);
            // 
            // lblAttLogLocation
            // 
            this.lblAttLogLocation.AutoSize = true;
            this.lblAttLogLocation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAttLogLocation.Location = new System.Drawing.Point(-1, 69);
            this.lblAttLogLocation.Name = "lblAttLogLocation";
            this.lblAttLogLocation.Size = new System.Drawing.Size(104, 15);
            this.lblAttLogLocation.TabIndex = 6;
            this.lblAttLogLocation.Text = "Fabrikam log location:";
            // 
            // section1
            // 
            this.section1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.section1.AutoSize = true;
            this.section1.BackColor = System.Drawing.Color.Transparent;
            this.section1.Dock = System.Windows.Forms.DockStyle.Top;
            this.section1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section1.Header.BackColor = System.Drawing.Color.Transparent;
            this.section1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.section1.Header.Enabled = true;
            this.section1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.section1.Header.Height = 26;
            this.section1.Header.Image = null;
            this.section1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.section1.Header.IsExpanded = true;
            this.section1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.section1.Header.Location = new System.Drawing.Point(0, 0);
            this.section1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.section1.Header.Name = "SectionHeader";
            this.section1.Header.Size = new System.Drawing.Size(269, 26);
            this.section1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Collapsable;
            this.section1.Header.TabIndex = 0;
            this.section1.Header.Text = "Diagnostic Logs";
            this.section1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.section1.Header.UseVisualStyleBackColor = true;
            // 
            // section1.InternalPanel
            // 
            this.section1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.section1.InternalPanel.Controls.Add(this.enableDiagnosticCheckBox);
            this.section1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.section1.InternalPanel.Name = "InternalPanel";
            this.section1.InternalPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.section1.InternalPanel.Size = new System.Drawing.Size(269, 45);
            this.section1.IsBusy = false;
            this.section1.IsExpanded = true;
            this.section1.Location = new System.Drawing.Point(25, 30);
            this.section1.MinimumSize = new System.Drawing.Size(269, 0);
            this.section1.Name = "section1";
            this.section1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Collapsable;
            this.section1.Size = new System.Drawing.Size(269, 71);
            this.section1.TabIndex = 7;
            // 
            // section2
            // 
            this.section2.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.section2.AutoSize = true;
            this.section2.BackColor = System.Drawing.Color.Transparent;
            this.section2.Dock = System.Windows.Forms.DockStyle.Top;
            this.section2.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section2.Header.BackColor = System.Drawing.Color.Transparent;
            this.section2.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.section2.Header.Enabled = true;
            this.section2.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.section2.Header.Height = 26;
            this.section2.Header.Image = null;
            this.section2.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.section2.Header.IsExpanded = true;
            this.section2.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.section2.Header.Location = new System.Drawing.Point(0, 0);
            this.section2.Header.Margin = new System.Windows.Forms.Padding(0);
            this.section2.Header.Name = "SectionHeader";
            this.section2.Header.Size = new System.Drawing.Size(269, 26);
            this.section2.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Collapsable;
            this.section2.Header.TabIndex = 0;
            this.section2.Header.Text = "Refurbish Logs";
            this.section2.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.section2.Header.UseVisualStyleBackColor = true;
            // 
            // section2.InternalPanel
            // 
            this.section2.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section2.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.section2.InternalPanel.Controls.Add(this.btnBrowseAttRefurbishLog);
            this.section2.InternalPanel.Controls.Add(this.txtAttRefurbishLogLocation);
            this.section2.InternalPanel.Controls.Add(this.lblAttRefurbishLogInfo);
            this.section2.InternalPanel.Controls.Add(this.lblRefurbishLogFormat);
            this.section2.InternalPanel.Controls.Add(this.enableRefurbishLogCheckBox);
            this.section2.InternalPanel.Controls.Add(this.lblAttLogLocation);
            this.section2.InternalPanel.Controls.Add(this.refurbishLogFormatComboBox);
            this.section2.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.section2.InternalPanel.Name = "InternalPanel";
            this.section2.InternalPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.section2.InternalPanel.Size = new System.Drawing.Size(269, 124);
            this.section2.IsBusy = false;
            this.section2.IsExpanded = true;
            this.section2.Location = new System.Drawing.Point(25, 101);
            this.section2.MinimumSize = new System.Drawing.Size(269, 0);
            this.section2.Name = "section2";
            this.section2.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Collapsable;
            this.section2.Size = new System.Drawing.Size(269, 150);
            this.section2.TabIndex = 8;
            // 
            // btnBrowseAttRefurbishLog
            // 
            this.btnBrowseAttRefurbishLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseAttRefurbishLog.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowseAttRefurbishLog.CheckedImage = global::Nokia.CareSuite.PlugIns.PreferencesEditor.Properties.Resources.FolderIcon;
            this.btnBrowseAttRefurbishLog.HoverCheckedImage = global::Nokia.CareSuite.PlugIns.PreferencesEditor.Properties.Resources.FolderIcon;
            this.btnBrowseAttRefurbishLog.HoverNotCheckedImage = global::Nokia.CareSuite.PlugIns.PreferencesEditor.Properties.Resources.FolderIcon;
            this.btnBrowseAttRefurbishLog.Location = new System.Drawing.Point(214, 62);
            this.btnBrowseAttRefurbishLog.Margin = new System.Windows.Forms.Padding(0);
            this.btnBrowseAttRefurbishLog.Name = "btnBrowseAttRefurbishLog";
            this.btnBrowseAttRefurbishLog.NotCheckedImage = global::Nokia.CareSuite.PlugIns.PreferencesEditor.Properties.Resources.FolderIcon;
            this.btnBrowseAttRefurbishLog.Size = new System.Drawing.Size(30, 30);
            this.btnBrowseAttRefurbishLog.TabIndex = 10;
            this.btnBrowseAttRefurbishLog.UseVisualStyleBackColor = false;
            this.btnBrowseAttRefurbishLog.Click += new System.EventHandler(this.HandleBrowseRefurbishLogLocationClick);
            // 
            // txtAttRefurbishLogLocation
            // 
            this.txtAttRefurbishLogLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAttRefurbishLogLocation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAttRefurbishLogLocation.Location = new System.Drawing.Point(109, 66);
            this.txtAttRefurbishLogLocation.Name = "txtAttRefurbishLogLocation";
            this.txtAttRefurbishLogLocation.ReadOnly = true;
            this.txtAttRefurbishLogLocation.Size = new System.Drawing.Size(96, 21);
            this.txtAttRefurbishLogLocation.TabIndex = 9;
            // 
            // lblAttRefurbishLogInfo
            // 
            this.lblAttRefurbishLogInfo.AutoSize = true;
            this.lblAttRefurbishLogInfo.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblAttRefurbishLogInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblAttRefurbishLogInfo.Location = new System.Drawing.Point(106, 90);
            this.lblAttRefurbishLogInfo.Name = "lblAttRefurbishLogInfo";
            this.lblAttRefurbishLogInfo.Size = new System.Drawing.Size(108, 14);
            this.lblAttRefurbishLogInfo.TabIndex = 8;
            this.lblAttRefurbishLogInfo.Text = "Only for Fabrikam format";
            // 
            // lblRefurbishLogFormat
            // 
            this.lblRefurbishLogFormat.AutoSize = true;
            this.lblRefurbishLogFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRefurbishLogFormat.Location = new System.Drawing.Point(-1, 36);
            this.lblRefurbishLogFormat.Name = "lblRefurbishLogFormat";
            this.lblRefurbishLogFormat.Size = new System.Drawing.Size(69, 15);
            this.lblRefurbishLogFormat.TabIndex = 2;
            this.lblRefurbishLogFormat.Text = "Log format:";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabel1.Location = new System.Drawing.Point(25, 322);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(99, 15);
            this.linkLabel1.TabIndex = 9;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Show logs folder";
            this.linkLabel1.Click += new System.EventHandler(this.HandleShowFolderButtonClick);
            this.linkLabel1.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
            this.linkLabel1.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
            // 
            // section3
            // 
            this.section3.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.section3.AutoSize = true;
            this.section3.BackColor = System.Drawing.Color.Transparent;
            this.section3.Dock = System.Windows.Forms.DockStyle.Top;
            this.section3.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section3.Header.BackColor = System.Drawing.Color.Transparent;
            this.section3.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.section3.Header.Enabled = true;
            this.section3.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.section3.Header.Height = 26;
            this.section3.Header.Image = null;
            this.section3.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.section3.Header.IsExpanded = true;
            this.section3.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.section3.Header.Location = new System.Drawing.Point(0, 0);
            this.section3.Header.Margin = new System.Windows.Forms.Padding(0);
            this.section3.Header.Name = "SectionHeader";
            this.section3.Header.Size = new System.Drawing.Size(269, 26);
            this.section3.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Collapsable;
            this.section3.Header.TabIndex = 0;
            this.section3.Header.Text = "Product Information Files";
            this.section3.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.section3.Header.UseVisualStyleBackColor = true;
            // 
            // section3.InternalPanel
            // 
            this.section3.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.section3.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.section3.InternalPanel.Controls.Add(this.enableRepairDataCheckBox);
            this.section3.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.section3.InternalPanel.Name = "InternalPanel";
            this.section3.InternalPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.section3.InternalPanel.Size = new System.Drawing.Size(269, 45);
            this.section3.IsBusy = false;
            this.section3.IsExpanded = true;
            this.section3.Location = new System.Drawing.Point(25, 251);
            this.section3.MinimumSize = new System.Drawing.Size(269, 0);
            this.section3.Name = "section3";
            this.section3.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Collapsable;
            this.section3.Size = new System.Drawing.Size(269, 71);
            this.section3.TabIndex = 10;
            // 
            // enableRepairDataCheckBox
            // 
            this.enableRepairDataCheckBox.AutoSize = true;
            this.enableRepairDataCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.enableRepairDataCheckBox.Location = new System.Drawing.Point(2, 3);
            this.enableRepairDataCheckBox.Name = "enableRepairDataCheckBox";
            this.enableRepairDataCheckBox.Size = new System.Drawing.Size(65, 19);
            this.enableRepairDataCheckBox.TabIndex = 0;
            this.enableRepairDataCheckBox.Text = "Enable";
            this.enableRepairDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // LogPreferencesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(319, 0);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.section3);
            this.Controls.Add(this.section2);
            this.Controls.Add(this.section1);
            this.Name = "LogPreferencesView";
            this.Padding = new System.Windows.Forms.Padding(25, 30, 25, 0);
            this.Size = new System.Drawing.Size(319, 366);
            this.section1.InternalPanel.ResumeLayout(false);
            this.section1.InternalPanel.PerformLayout();
            this.section1.ResumeLayout(false);
            this.section1.PerformLayout();
            this.section2.InternalPanel.ResumeLayout(false);
            this.section2.InternalPanel.PerformLayout();
            this.section2.ResumeLayout(false);
            this.section2.PerformLayout();
            this.section3.InternalPanel.ResumeLayout(false);
            this.section3.InternalPanel.PerformLayout();
            this.section3.ResumeLayout(false);
            this.section3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
