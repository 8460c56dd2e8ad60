/*
 * A Windows Forms plug-in view that lists connected devices, shows a label preview for the
 * selected one and reports barcode IMEI scans. The constructor builds the designer layout, creates
 * the presenter from the connection manager and the two IMEI readers, binds the device list to the
 * presenter's collection and then hands the view to the presenter. The presenter drives the screen
 * back through the public Enable/Disable and selection methods, which route control access onto
 * the UI thread. Button clicks, the automatic check box and activation are forwarded to the
 * presenter.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Nokia.CareSuite.Connectivity;
	using Nokia.CareSuite.MultiTools;
	using Nokia.CareSuite.MultiTools.Pelravik;
	using Nokia.CareSuite.MultiTools.Primitives;
	using Nokia.CareSuite.PlugIns.MultiImeiReader.Model;
	using Nokia.CareSuite.Preferences;
	using Nokia.CareSuite.UI.Controls;
	using Nokia.CareSuite.UI.Controls.Buttons;
	using Nokia.CareSuite.MultiTools.Wezen;

    [Feature("Multi Imei Reader", "Multi", typeof(Properties.Resources), "Feature_DisplayName", "PlugInIcon")]
	public class MultiImeiReaderView : PlugInArea,IActivatable
    {
        /// <summary>
        /// Created once in the constructor and never replaced; Dispose also releases its keyboard
        /// listener.
        /// </summary>
        private readonly MultiImeiReaderPresenter presenter;
		private IContainer components;
		private System.Windows.Forms.TableLayoutPanel rootTable;
		private CareSuiteButton printButton;
		private PlugInOverview overviewArea;
		private CareSuiteButton settingsButton;
		private Panel TypeLabelPanel;
		private PictureBox pictureBox1;
		private CareSuiteCheckBox checkBoxAutomatic;
		private CareSuiteButton editButton;
		private ImageList ScannerImageList;
		private CareSuiteButton createButton;
		private ConnectedDevicesView connectedDevicesView;
		private CareSuitePanel careSuitePanel1;
		private PictureBox BarCodeScanningResultPictureBox;
		private Label BarCodeScanningResultLabel;
		private Panel panel20;

        #region [Constructor & Destructor]

        /// <summary>
        /// Designer components are released only on the disposing path, but the presenter's
        /// keyboard listener is released whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            
            this.presenter.DisposeKeyboardListener();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Most sizes, texts and positions come from the resource file by key. panel1 and
        /// careSuiteButtonPanel are not declared here, so they come from the base class. Each
        /// SuspendLayout or BeginInit is paired with a ResumeLayout or EndInit at the end, so
        /// layout runs once after all controls are configured.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiImeiReaderView));
			this.overviewArea = new Nokia.CareSuite.UI.Controls.PlugInOverview();
			this.rootTable = new System.Windows.Forms.TableLayoutPanel();
			this.panel20 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.connectedDevicesView = new ConnectedDevicesView();
			this.careSuitePanel1 = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
			this.BarCodeScanningResultPictureBox = new System.Windows.Forms.PictureBox();
			this.BarCodeScanningResultLabel = new System.Windows.Forms.Label();
			this.editButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
			this.checkBoxAutomatic = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
			this.settingsButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
			this.printButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
			this.TypeLabelPanel = new System.Windows.Forms.Panel();
			this.ScannerImageList = new System.Windows.Forms.ImageList(this.components);
			this.createButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
			
			this.panel1.SuspendLayout();
			this.careSuiteButtonPanel.SuspendLayout();
			this.overviewArea.SuspendLayout();
			this.rootTable.SuspendLayout();
			this.panel20.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.careSuitePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BarCodeScanningResultPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.rootTable);
			this.panel1.Controls.Add(this.overviewArea);
			// 
			// careSuiteButtonPanel
			// 
			resources.ApplyResources(this.careSuiteButtonPanel, "careSuiteButtonPanel");
			this.careSuiteButtonPanel.Controls.Add(this.createButton);
			this.careSuiteButtonPanel.Controls.Add(this.editButton);
			this.careSuiteButtonPanel.Controls.Add(this.checkBoxAutomatic);
			this.careSuiteButtonPanel.Controls.Add(this.settingsButton);
			this.careSuiteButtonPanel.Controls.Add(this.printButton);
			// 
			// overviewArea
			// 
			resources.ApplyResources(this.overviewArea, "overviewArea");
			this.overviewArea.BackColor = System.Drawing.Color.White;
			this.overviewArea.Header.AutoSize = ((bool)(resources.GetObject("overviewArea.Header.AutoSize")));
			this.overviewArea.Header.AutoSizeMode = ((System.Windows.Forms.AutoSizeMode)(resources.GetObject("overviewArea.Header.AutoSizeMode")));
			this.overviewArea.Header.BackColor = System.Drawing.Color.Transparent;
			this.overviewArea.Header.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("overviewArea.Header.Dock")));
			this.overviewArea.Header.Enabled = ((bool)(resources.GetObject("overviewArea.Header.Enabled")));
			this.overviewArea.Header.Font = ((System.Drawing.Font)(resources.GetObject("overviewArea.Header.Font")));
			this.overviewArea.Header.Height = 26;
			this.overviewArea.Header.Image = ((System.Drawing.Image)(resources.GetObject("overviewArea.Header.Image")));
			this.overviewArea.Header.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("overviewArea.Header.ImeMode")));
			this.overviewArea.Header.IsExpanded = true;
			this.overviewArea.Header.LineColor = System.Drawing.Color.DarkGray;
			this.overviewArea.Header.Location = ((System.Drawing.Point)(resources.GetObject("overviewArea.Header.Location")));
			this.overviewArea.Header.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("overviewArea.Header.Margin")));
			this.overviewArea.Header.Name = "SectionHeader";
			this.overviewArea.Header.Size = ((System.Drawing.Size)(resources.GetObject("overviewArea.Header.Size")));
			this.overviewArea.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Gray180;
			this.overviewArea.Header.TabIndex = ((int)(resources.GetObject("overviewArea.Header.TabIndex")));
			this.overviewArea.Header.Text = resources.GetString("overviewArea.Header.Text");
			this.overviewArea.Header.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("overviewArea.Header.TextAlign")));
			this.overviewArea.Header.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.overviewArea.InternalPanel, "overviewArea.InternalPanel");
			this.overviewArea.InternalPanel.BackColor = System.Drawing.Color.Transparent;
			this.overviewArea.InternalPanel.Name = "InternalPanel";
			this.overviewArea.IsBusy = false;
			this.overviewArea.IsExpanded = true;
			this.overviewArea.Name = "overviewArea";
			this.overviewArea.NoteText = "careSuiteLabel1";
			this.overviewArea.OverviewText = resources.GetString("overviewArea.OverviewText");
			this.overviewArea.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Gray180;
			this.overviewArea.WarningVisible = false;
			// 
			// rootTable
			// 
			resources.ApplyResources(this.rootTable, "rootTable");
			this.rootTable.BackColor = System.Drawing.Color.White;
			this.rootTable.Controls.Add(this.panel20, 0, 0);
			this.rootTable.Controls.Add(this.connectedDevicesView, 0, 1);
			this.rootTable.Controls.Add(this.careSuitePanel1, 0, 2);
			this.rootTable.Name = "rootTable";
			// 
			// panel20
			// 
			resources.ApplyResources(this.panel20, "panel20");
			this.panel20.Controls.Add(this.pictureBox1);
			this.panel20.Name = "panel20";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// connectedDevicesView
			// 
			resources.ApplyResources(this.connectedDevicesView, "connectedDevicesView");
			this.connectedDevicesView.BackColor = System.Drawing.Color.White;
			this.connectedDevicesView.Name = "connectedDevicesView";
			this.connectedDevicesView.Presenter = null;
			// 
			// careSuitePanel1
			// 
			resources.ApplyResources(this.careSuitePanel1, "careSuitePanel1");
			this.careSuitePanel1.Controls.Add(this.BarCodeScanningResultPictureBox);
			this.careSuitePanel1.Controls.Add(this.BarCodeScanningResultLabel);
			this.careSuitePanel1.Name = "careSuitePanel1";
			// 
			// BarCodeScanningResultPictureBox
			// 
			resources.ApplyResources(this.BarCodeScanningResultPictureBox, "BarCodeScanningResultPictureBox");
			this.BarCodeScanningResultPictureBox.Name = "BarCodeScanningResultPictureBox";
			this.BarCodeScanningResultPictureBox.TabStop = false;
			// 
			// BarCodeScanningResultLabel
			// 
			resources.ApplyResources(this.BarCodeScanningResultLabel, "BarCodeScanningResultLabel");
			this.BarCodeScanningResultLabel.BackColor = System.Drawing.Color.Transparent;
			this.BarCodeScanningResultLabel.ForeColor = System.Drawing.Color.Black;
			this.BarCodeScanningResultLabel.Name = "BarCodeScanningResultLabel";
			// 
			// editButton
			// 
			resources.ApplyResources(this.editButton, "editButton");
			this.editButton.BackColor = System.Drawing.Color.Transparent;
			this.editButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
			this.editButton.MaximumSize = new System.Drawing.Size(10000, 35);
			this.editButton.MinimumSize = new System.Drawing.Size(40, 35);
			this.editButton.Name = "editButton";
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new System.EventHandler(this.OnEditButtonClick);
			// 
			// checkBoxAutomatic
			// 
			resources.ApplyResources(this.checkBoxAutomatic, "checkBoxAutomatic");
			this.checkBoxAutomatic.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxAutomatic.Name = "checkBoxAutomatic";
			this.checkBoxAutomatic.TabStop = false;
			this.checkBoxAutomatic.UseVisualStyleBackColor = false;
			this.checkBoxAutomatic.CheckedChanged += new System.EventHandler(this.checkBoxAutomatic_CheckedChanged);
			// 
			// settingsButton
			// 
			resources.ApplyResources(this.settingsButton, "settingsButton");
			this.settingsButton.BackColor = System.Drawing.Color.Transparent;
			this.settingsButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
			this.settingsButton.MaximumSize = new System.Drawing.Size(10000, 35);
			this.settingsButton.MinimumSize = new System.Drawing.Size(40, 35);
			this.settingsButton.Name = "settingsButton";
			this.settingsButton.UseVisualStyleBackColor = true;
			this.settingsButton.Click += new System.EventHandler(this.OnSettingsButtonClick);
			// 
			// printButton
			// 
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.BackColor = System.Drawing.Color.Transparent;
			this.printButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
			this.printButton.MaximumSize = new System.Drawing.Size(10000, 35);
			this.printButton.MinimumSize = new System.Drawing.Size(75, 35);
			this.printButton.Name = "printButton";
			this.printButton.UseVisualStyleBackColor = false;
			this.printButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// TypeLabelPanel
			// 
			resources.ApplyResources(this.TypeLabelPanel, "TypeLabelPanel");
			this.TypeLabelPanel.Name = "TypeLabelPanel";
			// 
			// ScannerImageList
			// 
			this.ScannerImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.ScannerImageList, "ScannerImageList");
			this.ScannerImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// createButton
			// 
			resources.ApplyResources(this.createButton, "createButton");
			this.createButton.BackColor = System.Drawing.Color.Transparent;
			this.createButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
			this.createButton.MaximumSize = new System.Drawing.Size(10000, 35);
			this.createButton.MinimumSize = new System.Drawing.Size(40, 35);
			this.createButton.Name = "createButton";
			this.createButton.UseVisualStyleBackColor = true;
			this.createButton.Click += new System.EventHandler(this.OnCreateButtonClick);
			// 
			// MultiImeiReaderView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size(464, 0);
			this.Name = "MultiImeiReaderView";
			this.PlugInName = "Multi Imei Reader";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.careSuiteButtonPanel.ResumeLayout(false);
			this.careSuiteButtonPanel.PerformLayout();
			this.overviewArea.ResumeLayout(false);
			this.overviewArea.PerformLayout();
			this.rootTable.ResumeLayout(false);
			this.rootTable.PerformLayout();
			this.panel20.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.careSuitePanel1.ResumeLayout(false);
			this.careSuitePanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.BarCodeScanningResultPictureBox)).EndInit();
			this.ResumeLayout(false);

        }

        /// <summary>
        /// InitializeComponent must run before the presenter is wired, because connectedDevicesView
        /// has to exist before it can receive the presenter and its data source.
        /// </summary>
        public MultiImeiReaderView(
            ConnectionManager connectionManager,
            IMultiWezenImeiReader multiWezenImeiReader,
			IMultiPelravikImeiReader multiPelravikImeiReader,
            IPreferences preferences)
        {
            // load preferences
            MultiImeiReaderPreferences.Preferences = preferences;
            
            // load designer components
            InitializeComponent();

            // assign button adapters
            checkBoxAutomatic.Adapter = CareSuiteCheckBoxAdapter.Instance;

            this.presenter = new MultiImeiReaderPresenter(connectionManager, multiWezenImeiReader,multiPelravikImeiReader);
            
            // set text resources
            this.overviewArea.OverviewText = Properties.Resources.PlugInOverviewText;

            // attach device list to data source
            this.connectedDevicesView.Presenter = presenter;
            // The list shows the presenter's ConnectedDevices.View, so the grid reflects changes
            // the presenter makes to that collection.
            this.connectedDevicesView.DataSource = presenter.ConnectedDevices.View;

            // set relation between view and presenter
            this.presenter.View = this;

			this.connectedDevicesView.SelectionChanged += OnConnectedDevicesViewSelectionChanged;
			this.presenter.ImeiScanned += OnImeiScanned;

			// All context menu items start disabled; the presenter enables them later through
			// EnableOrDisableAllMenuItems or the print menu methods.
			EnableOrDisableAllMenuItems(false);
		}

		#endregion

		#region [Public methods]

		/// <summary>
		/// Safe to call from any thread: after the list is redrawn, the edit button and preview
		/// image follow the current selection. With no selection, editing is disabled and the
		/// preview is cleared.
		/// </summary>
		public void RefreshPreview()
		{
			BeginInvokeIfNeeded((MethodInvoker)delegate
			{
				connectedDevicesView.Refresh();
                ConnectedDevice device = connectedDevicesView.SelectedDevice;
                this.editButton.Enabled = device != null;
                if (device == null)
                {
                    SetImage(null);
                }
                else
                {
                    SetImage(device.Label);
                }
            });

		}

		public void EnablePrintAll()
        {
			BeginInvokeIfNeeded((MethodInvoker)delegate
			{
				this.printButton.Enabled = true;
			});
        }

        public void DisablePrintAll()
		{
			BeginInvokeIfNeeded((MethodInvoker)delegate
			{
				this.printButton.Enabled = false;
			});
        }

        public void EnableRename()
		{
			BeginInvokeIfNeeded((MethodInvoker)delegate
			{
				this.editButton.Enabled = true;
			});
		}

		public void DisableRename()
		{
			BeginInvokeIfNeeded((MethodInvoker)delegate
			{
				this.editButton.Enabled = false;
			});
		}

		/// <summary>
		/// Blocks the calling thread. From a worker thread the call re-enters itself through
		/// control.Invoke, where InvokeRequired is false, so the method runs on the UI thread and
		/// its result is cast back to T.
		/// </summary>
		public static T InvokeIfNeeded<T>(Control control, Model.Func<T> method)
        {
            if (control.InvokeRequired) 
            {
                return (T)control.Invoke((Delegate)new Model.Func<T>(() => InvokeIfNeeded(control, method)));
            }
            return method();
        }

        /// <summary>
        /// Synchronous counterpart for delegates with no result. Arguments are not passed, so the
        /// delegate must take none.
        /// </summary>
        public void InvokeIfNeeded(Delegate method)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate()
                {
                    InvokeIfNeeded(method);
                });
            }
            else
            {
                method.DynamicInvoke();
            }
        }

        /// <summary>
        /// Posts the work to the UI thread and returns at once, so presenter calls from worker
        /// threads do not wait for the screen. On the UI thread the delegate runs immediately.
        /// </summary>
        public void BeginInvokeIfNeeded(Delegate method)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate()
                {
                    BeginInvokeIfNeeded(method);
                });
            }
            else
            {
                method.DynamicInvoke();
            }
        }

		public void EnablePrintMenuItem()
		{
            this.connectedDevicesView.EnableOrDisablePrintMenuItem(true);
        }

		public void DisablePrintMenuItem()
        {
            this.connectedDevicesView.EnableOrDisablePrintMenuItem(false);
        }

        public void EnableOrDisableAllMenuItems(bool enable)
        {
            connectedDevicesView.EnableOrDisableAllMenuItems(enable);
        }

        /// <summary>
        /// Both accessors wait for the UI thread. Setting the value raises CheckedChanged, which
        /// calls presenter.HandleAutoPrintChanged.
        /// </summary>
        public bool AutomaticMode
        {
            get
            {
                return MultiImeiReaderView.InvokeIfNeeded(this, () => this.checkBoxAutomatic.Checked);
            }
            set
            {
				MultiImeiReaderView.InvokeIfNeeded(this, () => this.checkBoxAutomatic.Checked = value);
            }
        }
        internal ConnectedDevice SelectedDevice
        {
            get
			{
				return connectedDevicesView.SelectedDevice;
            }
        }

        public void SetImage(System.Drawing.Image labelImage)
        {
            // make a correct call
            BeginInvokeIfNeeded((MethodInvoker)delegate()
            {
                this.pictureBox1.Image = labelImage;
            });
		}
        #endregion

        #region [Public properties]
		public bool OverviewVisible
		{
			get
			{
				return overviewArea.Visible;
			}
			set
			{
				overviewArea.Visible = value;
			}
		}

		#endregion

		#region [Private methods]

		/// <summary>
		/// A manual selection change hides any earlier scan message before the preview is
		/// refreshed.
		/// </summary>
		private void OnConnectedDevicesViewSelectionChanged(object sender, EventArgs e)
		{
			connectedDevicesView.RestoreSelectionColor();
			HideScanningResults();
			RefreshPreview();
		}

		void IActivatable.Activate()
        {
            this.presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            this.presenter.Deactivate();
		}

		#endregion

		#region [Private button handlers]

		/// <summary>
		/// Printing is skipped silently when the presenter reports it cannot print.
		/// </summary>
		private void PrintButton_Click(System.Object sender, System.EventArgs e)
		{
			if (presenter.CanPrint())
            {
				presenter.PrintAllLabels();
			}
		}

        private void OnSettingsButtonClick(object sender, EventArgs e)
        {
			presenter.ShowSettings();
        }

        private void OnEditButtonClick(object sender, EventArgs e)
        {
            presenter.EditImeiLabel();
        }

        private void OnCreateButtonClick(object sender, EventArgs e)
        {
            presenter.HandleCreateButtonClick();
        }

		#endregion

		#region scanning 

		private void HideScanningResults()
		{
			BarCodeScanningResultPictureBox.Visible = false;
			BarCodeScanningResultLabel.Visible = false;
			
		}

		private void ShowScanningResults()
		{
			BarCodeScanningResultPictureBox.Visible = true;
			BarCodeScanningResultLabel.Visible = true;
		}

		/// <summary>
		/// Only a found IMEI changes the screen; a scan that finds nothing leaves the message area
		/// as it was.
		/// </summary>
		private void OnImeiScanned(object sender, ImeiScannedEventArgs e)
		{
			if (e.Found)
			{
				BarCodeScanningResultLabel.Text = string.Format("Device with IMEI {0} has been found on the list and is highlighted.", e.Imei);
				BarCodeScanningResultPictureBox.Image = Properties.Resources.imeifound;
				// If selecting the phone raises SelectionChanged, that handler hides the scan
				// results. Showing them afterwards keeps the message visible.
				SelectPhone(e.Imei);
				ShowScanningResults();
			}
		}

		private void SelectPhone(string imei)
		{
			connectedDevicesView.SelectPhone(imei);
			RefreshPreview();
		}

		private void ClearSelection()
		{
			connectedDevicesView.SetErrorSelection();
			RefreshPreview();
		}
		#endregion

		private void checkBoxAutomatic_CheckedChanged(object sender, EventArgs e)
		{
			presenter.HandleAutoPrintChanged();
		}

		public void SelectLastDevice()
		{
			connectedDevicesView.SelectLastDevice();
		}

		/// <summary>
		/// isCorrect true paints the device's IMEI black, and false paints it red.
		/// </summary>
		internal void MarkIncorrectImei(ConnectedDevice device, bool isCorrect)
		{
			connectedDevicesView.MarkImei(device, isCorrect ? Color.Black : Color.Red);
		}
	}
}
