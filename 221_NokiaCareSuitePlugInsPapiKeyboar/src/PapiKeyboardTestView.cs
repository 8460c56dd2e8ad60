using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiKeyboardTest.Properties;
using Nokia.CareSuite.PlugIns.PapiKeyboardTest.Utils;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    /// <summary>
    /// The keyboard test plug-in: lists the keys pressed on the phone with their states.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [PlugIn]
    [Feature("Keyboard Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    public sealed class PapiKeyboardTestView : PlugInArea, IActivatable, IPapiKeyboardTestView, IPressedKeysView
    {
        private readonly PapiKeyboardTestPresenter presenter;
        private readonly IKeyInfoCollection pressedKeys;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiKeyboardTestView" /> class.
        /// </summary>
        /// <param name="papi">PAPI to use by model.</param>
        /// <param name="productModeManager">Product mode manager.</param>
        [CLSCompliant(false)]
        public PapiKeyboardTestView(IPapi papi, IPapiProductModeManager productModeManager)
        {
            InitializeComponent();
            this.PlugInName = Resources.Feature_DisplayName;
            this.pressedKeys = new KeyInfoCollection(this);
            this.presenter = new PapiKeyboardTestPresenter(this, new PapiKeyboardTestModel(papi, productModeManager));
        }

        #region IPapiKeyboardTestView Members

        bool IPapiKeyboardTestView.OverviewWarningVisible
        {
            get { return Utilities.InvokeIfNeeded(this, () => this.plugInOverview.WarningVisible); }
            set { Utilities.InvokeIfNeeded(this, () => this.plugInOverview.WarningVisible = value); }
        }

        IKeyInfoCollection IPapiKeyboardTestView.PressedKeys
        {
            get { return this.pressedKeys; }
        }

        void IPapiKeyboardTestView.AdjustPressedKeys()
        {
            Utilities.InvokeIfNeeded(this, () => this.dataGridViewPressedKeys.AutoResizeColumns());
        }

        void IPapiKeyboardTestView.ScrollToSelectedPressedKey()
        {
            Utilities.InvokeIfNeeded(this, () =>
            {
                if (this.dataGridViewPressedKeys.SelectedRows.Count > 0)
                {
                    this.dataGridViewPressedKeys.FirstDisplayedScrollingRowIndex = this.dataGridViewPressedKeys.SelectedRows[0].Index;
                }
            });
        }

        void IPapiKeyboardTestView.SelectPressedKey(KeyInfo keyInfo)
        {
            Utilities.InvokeIfNeeded(this, () =>
            {
                this.dataGridViewPressedKeys.ClearSelection();
                DataGridViewRow row = this.FindRow(keyInfo);
                if (row != null)
                {
                    row.Selected = true;
                }
            });
        }

        #endregion

        #region IPressedKeysView Members

        int IPressedKeysView.Count
        {
            get { return Utilities.InvokeIfNeeded(this, () => this.dataGridViewPressedKeys.Rows.Count); }
        }

        void IPressedKeysView.Add(KeyInfo item)
        {
            Utilities.InvokeIfNeeded(this, () => this.dataGridViewPressedKeys.Rows.Add(item.Name, KeyStatesExtension.GetString(item.States)));
        }

        void IPressedKeysView.Clear()
        {
            Utilities.InvokeIfNeeded(this, () => this.dataGridViewPressedKeys.Rows.Clear());
        }

        void IPressedKeysView.Update(KeyInfo keyInfo)
        {
            Utilities.InvokeIfNeeded(this, () =>
            {
                DataGridViewRow row = this.FindRow(keyInfo);
                if (row != null)
                {
                    row.Cells[1].Value = KeyStatesExtension.GetString(keyInfo.States);
                }
                else
                {
                    ((IPressedKeysView)this).Add(keyInfo);
                }
            });
        }

        #endregion

        #region IActivatable implementation

        void IActivatable.Activate()
        {
            Utilities.InvokeIfNeeded(this, this.presenter.Activate);
        }

        void IActivatable.Deactivate()
        {
            Utilities.InvokeIfNeeded(this, this.presenter.Deactivate);
        }

        #endregion

        private DataGridViewRow FindRow(KeyInfo keyInfo)
        {
            return this.dataGridViewPressedKeys.Rows.Cast<DataGridViewRow>()
                .FirstOrDefault(row => string.Equals((string)row.Cells[0].Value, keyInfo.Name));
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes of the components used by the plug-in.
        /// </summary>
        /// <param name="disposing">Whether managed resources are disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.dataGridViewPressedKeys = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPressedKeys)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridViewPressedKeys);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(480, 386);
            // 
            // plugInOverview
            // 
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "The keyboard test works only in Test mode.";
            this.plugInOverview.OverviewText = "The keyboard test lists the keys pressed on the phone.";
            this.plugInOverview.Size = new System.Drawing.Size(400, 96);
            this.plugInOverview.WarningVisible = false;
            // 
            // dataGridViewPressedKeys
            // 
            this.dataGridViewPressedKeys.AllowUserToAddRows = false;
            this.dataGridViewPressedKeys.AllowUserToDeleteRows = false;
            this.dataGridViewPressedKeys.ReadOnly = true;
            this.dataGridViewPressedKeys.RowHeadersVisible = false;
            this.dataGridViewPressedKeys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPressedKeys.Columns.Add("KeyName", "Key");
            this.dataGridViewPressedKeys.Columns.Add("KeyStatus", "Status");
            this.dataGridViewPressedKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPressedKeys.Name = "dataGridViewPressedKeys";
            this.dataGridViewPressedKeys.TabIndex = 0;
            // 
            // PapiKeyboardTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PapiKeyboardTestView";
            this.Size = new System.Drawing.Size(480, 469);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPressedKeys)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private PlugInOverview plugInOverview;
        private System.Windows.Forms.DataGridView dataGridViewPressedKeys;

        #endregion
    }
}
