namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.Generic;
    using Nokia.CareSuite.PlugIns.DracoS40PatternTest.Properties;
    using Nokia.CareSuite.PlugIns.DracoS40PatternTest.Tools;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.WarningDialog;
    using Nokia.Draco.Connectivity;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// DracoS40PatternTestView main class.
    /// Implements Plugin interface.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [PlugIn]
    [FeatureAttribute("Pattern Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("Draco")]
    public sealed class DracoS40PatternTestView : PlugInArea, IDracoS40PatternTestView, IActivatable
    {
        /// <summary>
        /// Height size of the view itself, must reserve some space with the bottom block
        /// </summary>
        private readonly int heightMargin = 271;

        /// <summary>
        /// Width size of the view itself, must reserve some space with the bottom block
        /// </summary>
        private readonly int widthMargin = 100;

        /// <summary>
        /// Container
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Overview section
        /// </summary>
        private PlugInOverview plugInOverview;

        /// <summary>
        /// Instance of patternTestControl
        /// </summary>
        private FlickerFreeListBox patternTestControl;

        /// <summary>
        /// The presenter
        /// </summary>
        private readonly DracoS40PatternTestPresenter presenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoS40PatternTestView" /> class.
        /// </summary>
        /// <param name="draco">Draco connection</param>
        /// <param name="selectedProduct">Selected product</param>
        /// <param name="reportSender">Action reporting interface</param>
        public DracoS40PatternTestView(IDeviceEndpoint<IDracoConnection> draco, ISelectedProduct selectedProduct, IActionReporting reportSender)
        {
            // All three dependencies are checked before InitializeComponent runs, so a bad
            // argument never leaves a half-built control with live child controls.
            if (draco == null)
            {
                throw new ArgumentNullException("draco");
            }
            
            if (selectedProduct == null) 
            {
                throw new ArgumentNullException("selectedProduct");    
            }
            
            if (reportSender == null) 
            {
                throw new ArgumentNullException("reportSender"); 
            }

            // Controls must exist before the presenter is created, because the presenter receives
            // this view and may call back into it at once.
            InitializeComponent();

            this.PlugInName = Resources.Feature_DisplayName;

            // The view owns the model and presenter; nothing outside the view holds either of
            // them.
            IDracoS40PatternTestModel model = new DracoS40PatternTestModel(draco, selectedProduct, reportSender);
            this.presenter = new DracoS40PatternTestPresenter(this, model);
        }

        /// <summary>
        /// Gets or sets a value indicating whether pattern test is available
        /// </summary>
        public bool PatternTestAvailable
        {
            get;
            set;
        }

        /// <summary>
        /// Activate the View
        /// </summary>
        void IActivatable.Activate()
        {
            // Activation can arrive from a non-UI thread. It is re-dispatched synchronously onto
            // the UI thread, so the presenter only ever sees UI-thread calls.
            if(this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker((this as IActivatable).Activate));
                return;
            }

            this.presenter.Activate();
        }

        /// <summary>
        /// Deactivate the View
        /// </summary>
        void IActivatable.Deactivate()
        {
            // Same marshalling as Activate, so deactivation never touches controls from a worker
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker((this as IActivatable).Deactivate));
                return;
            }

            this.presenter.Deactivate();
        }

        /// <summary>
        /// Sets the test data.
        /// </summary>
        /// <param name="data">The data.</param>
        public void SetTestData(PatternTestsData data)
        {
            Utilities.InvokeIfNeeded(
                this,
                delegate
                    {
                        // A null pattern collection leaves the current list and its binding
                        // unchanged rather than clearing them.
                        if (data.DisplayPatterns != null)
                        {
                            // The binding selects the first pattern, which is not the technician's
                            // choice, so no test is started for it and the selection is cleared.
                            this.patternTestControl.SelectedIndexChanged -= this.SelectedIndexChanged;
                            // The list shows each pattern's Name property. Renaming that property
                            // on Pattern would silently show type names instead. It is named
                            // before the binding, whose items Mono's list box draws at once.
                            this.patternTestControl.DisplayMember = "Name";
                            this.patternTestControl.DataSource = data.DisplayPatterns;
                            this.patternTestControl.SelectedIndex = -1;
                            this.patternTestControl.SelectedIndexChanged += this.SelectedIndexChanged;
                            // Binding does not raise SizeChanged, so the list is refitted by hand
                            // to the new item count.
                            this.DracoPatternTestViewSizeChanged(this.patternTestControl, EventArgs.Empty);
                        }
                    });
        }

        /// <summary>
        /// Shows the warning dialog.
        /// </summary>
        /// <param name="warningMessage">The warning message.</param>
        public void ShowWarningDialog(string warningMessage)
        {
            WarningDialog.ShowDialog(warningMessage);
        }

        /// <summary>
        /// Sets the view state.
        /// </summary>
        /// <param name="viewState">State of the view.</param>
        public void SetViewState(ViewState viewState)
        {
            this.SetViewState(viewState, string.Empty);
        }

        /// <summary>
        /// Sets the view state.
        /// </summary>
        /// <param name="viewState">State of the view.</param>
        /// <param name="warningMessage">The warning message.</param>
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            Utilities.InvokeIfNeeded(
                this,
                delegate
                    {
                        switch (viewState)
                        {
                            case ViewState.Inactivated:
                                {
                                    this.plugInOverview.WarningVisible = false;
                                    this.patternTestControl.Visible = false;
                                    // Dropping the data source and resetting bindings empties the
                                    // list, which also makes the resize handler skip until new
                                    // data arrives. The cleared selection is no request for a test.
                                    this.patternTestControl.SelectedIndexChanged -= this.SelectedIndexChanged;
                                    this.patternTestControl.DataSource = null;
                                    this.patternTestControl.ResetBindings();
                                    this.patternTestControl.SelectedIndexChanged += this.SelectedIndexChanged;
                                    this.plugInOverview.NoteText = string.Empty;
                                    break;
                                }

                            case ViewState.Normal:
                                {
                                    this.plugInOverview.WarningVisible = false;
                                    this.patternTestControl.Visible = true;
                                    this.patternTestControl.Enabled = true;
                                    this.plugInOverview.NoteText = string.Empty;
                                    break;
                                }

                            case ViewState.Warning:
                                {
                                    this.plugInOverview.WarningVisible = true;
                                    this.patternTestControl.Visible = true;
                                    // The list stays visible but locked, so the technician sees
                                    // the patterns and cannot start one while the warning applies.
                                    this.patternTestControl.Enabled = false;
                                    this.plugInOverview.NoteText = warningMessage;
                                    break;
                                }

                            // This state hides the list but does not change Enabled, so a later
                            // Normal state is still needed to re-enable it.
                            case ViewState.WarningWithoutProperties:
                                {
                                    this.plugInOverview.WarningVisible = true;
                                    this.patternTestControl.Visible = false;
                                    this.plugInOverview.NoteText = warningMessage;
                                    break;
                                }
                        }
                    });
        }

        /// <summary>
        /// Sets the warning message visible.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        public void SetWarningVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetWarningVisible(visible)));
                return;
            }

            this.plugInOverview.WarningVisible = visible;
        }

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">The text.</param>
        public void SetWarningText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetWarningText(text)));
                return;
            }

            // This writes the note of the first warning control directly, unlike SetViewState,
            // which uses the overview's NoteText.
            this.plugInOverview.warningNote1.NoteText = text;
        }

        /// <summary>
        /// Selection changed event handler for the pattern list.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event arguments.</param>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection change, except while SetTestData binds or SetViewState empties the
            // list, starts a test immediately. A null argument reaches the presenter when the
            // selection is cleared or the item is not a Pattern.
            this.presenter.HandleApplyButtonClicked(patternTestControl.SelectedItem as Pattern);
        }

        /// <summary>
        /// Resets the position of the bottom block upon resizing the window
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void DracoPatternTestViewSizeChanged(object sender, EventArgs e)
        {
            // With no items there is nothing to measure, and the list keeps its designer size.
            if (this.patternTestControl.Items.Count == 0)
            {
                return;
            }
            
            // One text-line height, measured on the first item (no item may be selected), is
            // taken per item, plus one spare line. For example, a 13-pixel line with 10 items
            // gives 143 pixels.
            Size sizeNeeded = new Size
                                  {
                                      Height = TextRenderer.MeasureText(this.patternTestControl.GetItemText(this.patternTestControl.Items[0]), this.patternTestControl.Font).Height * (this.patternTestControl.Items.Count + 1),
                                      Width = this.patternTestControl.Width
                                  };
                
            // The height is capped so the list leaves room for the bottom block. With the
            // designer's 418-pixel height, the cap is 418 − 271 = 147.
            if (sizeNeeded.Height > this.Height - this.heightMargin)
            {
                sizeNeeded.Height = (this.Height - this.heightMargin);    
            }

            // The width only ever shrinks here; the list never grows wider than its current width.
            if (sizeNeeded.Width > this.Width - this.widthMargin)
            {
                sizeNeeded.Width = (this.Width - this.widthMargin);
            }

            // A window shorter than the margin makes this height negative, and it is passed to
            // Size as is.
            this.patternTestControl.Size = sizeNeeded;
        }

        #region Windows Form Designer Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize plugIn controls
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview = new PlugInOverview();
            this.patternTestControl = new FlickerFreeListBox();
            this.panel1.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.SuspendLayout();

            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.patternTestControl);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(618, 335);

            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 363);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(618, 55);
            // 
            // Overview
            // 
            this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;

            // 
            // Overview.Header
            // 
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(538, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;

            // 
            // Overview.InternalPanel
            // 
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(538, 56);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "";
            this.plugInOverview.OverviewText = "The pattern test allows to test product display functionality.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInOverview.Size = new System.Drawing.Size(538, 91);
            this.plugInOverview.TabIndex = 3;
            this.plugInOverview.WarningVisible = true;

            // 
            // patternTestControl
            // 
            this.patternTestControl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.patternTestControl.FormattingEnabled = true;
            this.patternTestControl.Location = new System.Drawing.Point(40, 141);
            this.patternTestControl.Margin = new System.Windows.Forms.Padding(0);
            this.patternTestControl.Name = "patternTestControl";
            this.patternTestControl.Size = new System.Drawing.Size(300, 147);
            this.patternTestControl.TabIndex = 4;
            this.patternTestControl.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);

            // 
            // DracoS40PatternTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DracoS40PatternTestView";
            this.Size = new System.Drawing.Size(618, 418);
            this.SizeChanged += new System.EventHandler(this.DracoPatternTestViewSizeChanged);
            this.panel1.ResumeLayout(false);
            this.plugInOverview.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
