/*
 * Hosts the touch display test view: it builds its controls, creates the model from the device
 * endpoint, data package and selected product, and hands itself to the presenter. The presenter
 * then drives the view through its properties and methods to show or hide the drawing section, set
 * the warning note, size the screen outline and report each touch. Every member that touches a
 * control except the outline-size setter goes through InvokeIfNeeded. The draw style and Clean
 * button are handled locally and only change what the touch screen control draws.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Generic;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Plugin;
    using Nokia.Draco.Connectivity;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Draco touch display test user control.
    /// </summary>
    [FeatureImplementation("Draco")]
    [Feature(
        "Touch Display Test", 
        typeof(Properties.Resources), 
        "Feature_DisplayName", 
        "Feature_Icon")]
    [PlugIn]
    [ExcludeFromCodeCoverage]
    public sealed class DracoTouchDisplayTestView : PlugInArea, IDracoTouchDisplayTestView, IActivatable
    {
        /// <summary>
        /// The presenter.
        /// </summary>
        private readonly DracoTouchDisplayTestPresenter presenter;

        /// <summary>
        /// The components container.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The touch display section.
        /// </summary>
        private Section touchDisplaySection;

        /// <summary>
        /// The plug-in overview.
        /// </summary>
        private PlugInOverview plugInOverview;

        /// <summary>
        /// The X name label.
        /// </summary>
        private Label labelXName;

        /// <summary>
        /// The touch screen control.
        /// </summary>
        private TouchScreenControl touchScreenControl1;

        /// <summary>
        /// The table layout panel.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The Y name label.
        /// </summary>
        private Label labelYName;

        /// <summary>
        /// The Y value label.
        /// </summary>
        private Label labelYValue;

        /// <summary>
        /// The X value label.
        /// </summary>
        private Label labelXValue;

        /// <summary>
        /// The header label.
        /// </summary>
        private Label headerLabel;

        /// <summary>
        /// The draw style group box.
        /// </summary>
        private GroupBox groupBoxDraw;

        /// <summary>
        /// The dot radio button.
        /// </summary>
        private RadioButton radioButtonDot;

        /// <summary>
        /// The line radio button.
        /// </summary>
        private RadioButton radioButtonLine;

        /// <summary>
        /// The clean button.
        /// </summary>
        private Button buttonClean;

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoTouchDisplayTestView"/> class.
        /// </summary>
        /// <param name="draco">
        /// The draco.
        /// </param>
        /// <param name="dataPackage">
        /// The data package.
        /// </param>
        /// <param name="selectedProduct">
        /// The selected product.
        /// </param>
        public DracoTouchDisplayTestView(
            IDeviceEndpoint<IDracoConnection> draco, IDataPackage dataPackage, ISelectedProduct selectedProduct)
        {
            // Runs first so every control field exists before the presenter, which is given this
            // view, can reach them.
            this.InitializeComponent();

            // Overwrites the literal name set inside InitializeComponent; swapping these two lines
            // would let the literal win.
            this.PlugInName = Properties.Resources.Feature_DisplayName;

            IDracoTouchDisplayTestModel model = new DracoTouchDisplayTestModel(draco, dataPackage, selectedProduct);

            // The presenter keeps both the view and the model, so Activate and Deactivate below
            // only forward to it.
            this.presenter = new DracoTouchDisplayTestPresenter(this, model);
        }

        /// <summary>
        /// Gets or sets the overview warning text.
        /// </summary>
        public string OverviewWarningText
        {
            get
            {
                // NoteText holds the device-mode note, so the warning text and the overview note
                // are one and the same string.
                return this.InvokeIfNeeded(() => this.plugInOverview.NoteText);
            }

            set
            {
                this.InvokeIfNeeded(() => this.plugInOverview.NoteText = value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether touch display visible.
        /// </summary>
        public bool TouchDisplayVisible
        {
            get
            {
                // Hides or shows the whole touch section at once: outline, coordinate labels and
                // draw style box.
                return this.InvokeIfNeeded(() => this.touchDisplaySection.Visible);
            }

            set
            {
                this.InvokeIfNeeded(() => this.touchDisplaySection.Visible = value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether overview warning visible.
        /// </summary>
        public bool OverviewWarningVisible
        {
            get
            {
                // Starts as true from the designer, so the note is shown until the presenter turns
                // it off.
                return this.InvokeIfNeeded(() => this.plugInOverview.WarningVisible);
            }

            set
            {
                this.InvokeIfNeeded(() => this.plugInOverview.WarningVisible = value);
            }
        }

        /// <summary>
        /// Sets the view.
        /// </summary>
        /// <param name="width">
        /// The width.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        public void SetTouchScreenSizeView(int width, int height)
        {
            // Replaces the designer's 100 by 100 outline size with the dimensions passed in, width
            // first.
            this.touchScreenControl1.ScreenSize = new Size(width, height);
        }

        /// <summary>
        /// The write coordinates.
        /// </summary>
        /// <param name="x">
        /// The x.
        /// </param>
        /// <param name="y">
        /// The y.
        /// </param>
        public void WriteCoordinates(int x, int y)
        {
            // All updates for one touch run in a single delegate, so the cursor, draw mode and
            // labels change together.
            this.InvokeIfNeeded(
                () =>
                    {
                        this.touchScreenControl1.CursorPoint = new Point(x, y);
                        // The mode is read from the radio buttons on every touch, so a style
                        // change applies from the next point: dot checked gives DrawDots,
                        // otherwise DrawMatrix.
                        this.touchScreenControl1.Mode = this.radioButtonDot.Checked
                                                            ? TouchScreenControlMode.PointerNoClearScreen
                                                            : TouchScreenControlMode.PointerPosition;

                        // Invariant culture keeps the text independent of the technician's
                        // regional settings; a touch at 120, 45 shows "120" and "45".
                        this.labelXValue.Text = x.ToString(CultureInfo.InvariantCulture);
                        this.labelYValue.Text = y.ToString(CultureInfo.InvariantCulture);
                    });
        }

        /// <summary>
        /// Clears the touch display.
        /// </summary>
        public void ClearTouchDisplay()
        {
            this.InvokeIfNeeded(
                () =>
                {
                    // Mode is set to None before the cursor moves to the origin and the points are
                    // cleared.
                    this.touchScreenControl1.Mode = TouchScreenControlMode.None;
                    this.touchScreenControl1.CursorPoint = new Point(0, 0);
                    this.touchScreenControl1.CleanPointMatrix();

                    // Resets both labels to the same "-" text the designer gives them before any
                    // touch.
                    this.labelXValue.Text = "-";
                    this.labelYValue.Text = "-";
                });
        }

        /// <summary>
        /// The activate.
        /// </summary>
        void IActivatable.Activate()
        {
            // Runs the presenter's activation through InvokeIfNeeded, like the other members that
            // reach the controls.
            this.InvokeIfNeeded(this.presenter.Activate);
        }

        /// <summary>
        /// The deactivate.
        /// </summary>
        void IActivatable.Deactivate()
        {
            this.InvokeIfNeeded(this.presenter.Deactivate);
        }

        /// <summary>
        /// The button clean_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ButtonCleanClick(object sender, EventArgs e)
        {
            // Shares the whole reset path with the presenter: mode, cursor, stored points and
            // labels.
            this.ClearTouchDisplay();
        }

        /// <summary>
        /// The radio button line_ checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void RadioButtonLineCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged on the line button fires whether it becomes checked or unchecked, so
            // any switch between dot and line clears the drawn points. The cursor and coordinate
            // labels are left as they are.
            this.touchScreenControl1.CleanPointMatrix();
        }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the disposing path and only when one exists; with
            // a null container this step is skipped.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Always called so the base control still releases itself and its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialise view components.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1506:AvoidExcessiveClassCoupling",
            Justification = "Generated IDE code has too many dependencies")]
        private void InitializeComponent()
        {
            this.touchDisplaySection = new Section();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.headerLabel = new Label();
            this.labelXName = new Label();
            this.touchScreenControl1 = new TouchScreenControl();
            this.labelYName = new Label();
            this.labelYValue = new Label();
            this.labelXValue = new Label();
            this.groupBoxDraw = new GroupBox();
            this.buttonClean = new Button();
            this.radioButtonDot = new RadioButton();
            this.radioButtonLine = new RadioButton();
            this.plugInOverview = new PlugInOverview();
            this.panel1.SuspendLayout();
            this.touchDisplaySection.InternalPanel.SuspendLayout();
            this.touchDisplaySection.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxDraw.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new Size(640, 0);
            this.panel1.Controls.Add(this.touchDisplaySection);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new Size(501, 388);
            this.panel1.TabStop = true;
            //
            // careSuiteButtonPanel
            //
            this.careSuiteButtonPanel.Location = new Point(0, 416);
            this.careSuiteButtonPanel.Size = new Size(501, 55);
            //
            // touchDisplaySection
            //
            this.touchDisplaySection.AutoScaleMode = AutoScaleMode.Font;
            this.touchDisplaySection.AutoSize = true;
            this.touchDisplaySection.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.touchDisplaySection.BackColor = Color.Transparent;
            this.touchDisplaySection.Dock = DockStyle.Top;

            // 
            // section Header
            // 
            this.touchDisplaySection.Header.AutoSize = true;
            this.touchDisplaySection.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.touchDisplaySection.Header.BackColor = Color.Transparent;
            this.touchDisplaySection.Header.Dock = DockStyle.Top;
            this.touchDisplaySection.Header.Enabled = true;
            this.touchDisplaySection.Header.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.touchDisplaySection.Header.Height = 36;
            this.touchDisplaySection.Header.Image = null;
            this.touchDisplaySection.Header.ImageAlign = ContentAlignment.MiddleRight;
            this.touchDisplaySection.Header.IsExpanded = true;
            this.touchDisplaySection.Header.LineColor = Color.Black;
            this.touchDisplaySection.Header.Location = new Point(0, 0);
            this.touchDisplaySection.Header.Margin = new Padding(0);
            this.touchDisplaySection.Header.Name = "SectionHeader";
            this.touchDisplaySection.Header.Size = new Size(560, 36);
            this.touchDisplaySection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Centered;
            this.touchDisplaySection.Header.TabIndex = 0;
            this.touchDisplaySection.Header.Text = "Touch Display";
            this.touchDisplaySection.Header.TextAlign = ContentAlignment.TopLeft;
            this.touchDisplaySection.Header.UseVisualStyleBackColor = true;

            // 
            // section InternalPanel
            // 
            this.touchDisplaySection.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.touchDisplaySection.InternalPanel.BackColor = Color.Transparent;
            this.touchDisplaySection.InternalPanel.Controls.Add(this.tableLayoutPanel1);
            this.touchDisplaySection.InternalPanel.Margin = new Padding(0);
            this.touchDisplaySection.InternalPanel.Name = "InternalPanel";
            this.touchDisplaySection.InternalPanel.Size = new Size(560, 187);
            this.touchDisplaySection.IsBusy = false;
            this.touchDisplaySection.IsExpanded = true;
            this.touchDisplaySection.Location = new Point(40, 153);
            this.touchDisplaySection.Name = "touchDisplaySection";
            this.touchDisplaySection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Centered;
            this.touchDisplaySection.Size = new Size(560, 223);
            this.touchDisplaySection.TabIndex = 0;
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.headerLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelXName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.touchScreenControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelYName, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelYValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelXValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxDraw, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(560, 187);
            this.tableLayoutPanel1.TabIndex = 1;
            //
            // headerLabel
            //
            this.headerLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.headerLabel, 2);
            this.headerLabel.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.headerLabel.Location = new Point(0, 106);
            this.headerLabel.Margin = new Padding(0, 0, 3, 10);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Padding = new Padding(0, 10, 0, 0);
            this.headerLabel.Size = new Size(115, 33);
            this.headerLabel.TabIndex = 7;
            this.headerLabel.Text = "Touch coordinates";
            //
            // labelXName
            // 
            this.labelXName.AutoSize = true;
            this.labelXName.Font = new Font("Nokia Standard Multiscript", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.labelXName.Location = new Point(3, 149);
            this.labelXName.Name = "labelXName";
            this.labelXName.Size = new Size(18, 19);
            this.labelXName.TabIndex = 1;
            this.labelXName.Text = "X:";
            //
            // touchScreenControl1 
            //
            this.touchScreenControl1.AutoScroll = true;
            this.touchScreenControl1.BackColor = SystemColors.Control;
            this.touchScreenControl1.BorderColor = Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.touchScreenControl1.BorderSize = new Padding(9);
            this.touchScreenControl1.CalibrationPointActiveColor = Color.Red;
            this.touchScreenControl1.CalibrationPointInactiveColor = Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.tableLayoutPanel1.SetColumnSpan(this.touchScreenControl1, 2);
            this.touchScreenControl1.CursorColor = Color.Red;
            this.touchScreenControl1.CursorPoint = new Point(25, 75);
            this.touchScreenControl1.Location = new Point(3, 3);
            this.touchScreenControl1.MatrixColor = Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.touchScreenControl1.Name = "touchScreenControl1";
            this.touchScreenControl1.ScreenColor = Color.White;
            this.touchScreenControl1.ScreenSize = new Size(100, 100);
            this.touchScreenControl1.Size = new Size(100, 100);
            this.touchScreenControl1.TabIndex = 0;
            //
            // labelYName
            //
            this.labelYName.AutoSize = true;
            this.labelYName.Font = new Font("Nokia Standard Multiscript", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.labelYName.Location = new Point(3, 168);
            this.labelYName.Name = "labelYName";
            this.labelYName.Size = new Size(17, 19);
            this.labelYName.TabIndex = 3;
            this.labelYName.Text = "Y:";
            //
            // labelYValue
            //
            this.labelYValue.AutoSize = true;
            this.labelYValue.Font = new Font("Nokia Standard Multiscript", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.labelYValue.Location = new Point(27, 168);
            this.labelYValue.Name = "labelYValue";
            this.labelYValue.Size = new Size(13, 19);
            this.labelYValue.TabIndex = 4;
            this.labelYValue.Text = "-";
            //
            // labelXValue
            // 
            this.labelXValue.AutoSize = true;
            this.labelXValue.Font = new Font("Nokia Standard Multiscript", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.labelXValue.Location = new Point(27, 149);
            this.labelXValue.Name = "labelXValue";
            this.labelXValue.Size = new Size(13, 19);
            this.labelXValue.TabIndex = 2;
            this.labelXValue.Text = "-";
            //
            // groupBoxDraw
            //
            this.groupBoxDraw.Controls.Add(this.buttonClean);
            this.groupBoxDraw.Controls.Add(this.radioButtonDot);
            this.groupBoxDraw.Controls.Add(this.radioButtonLine);
            this.groupBoxDraw.Location = new Point(121, 3);
            this.groupBoxDraw.Name = "groupBoxDraw";
            this.groupBoxDraw.Size = new Size(75, 100);
            this.groupBoxDraw.TabIndex = 2;
            this.groupBoxDraw.TabStop = false;
            this.groupBoxDraw.Text = "Draw style";
            //
            // buttonClean
            //
            this.buttonClean.Location = new Point(2, 69);
            this.buttonClean.Name = "buttonClean";
            this.buttonClean.Size = new Size(71, 23);
            this.buttonClean.TabIndex = 14;
            this.buttonClean.Text = "Clean panel";
            this.buttonClean.UseVisualStyleBackColor = true;
            this.buttonClean.Click += this.ButtonCleanClick;
            //
            // radioButtonDot
            //
            this.radioButtonDot.AutoSize = true;
            this.radioButtonDot.Checked = true;
            this.radioButtonDot.Location = new Point(9, 19);
            this.radioButtonDot.Name = "radioButtonDot";
            this.radioButtonDot.Size = new Size(40, 17);
            this.radioButtonDot.TabIndex = 2;
            this.radioButtonDot.TabStop = true;
            this.radioButtonDot.Text = "dot";
            this.radioButtonDot.UseVisualStyleBackColor = true;
            //
            // radioButtonLine
            //
            this.radioButtonLine.AutoSize = true;
            this.radioButtonLine.Location = new Point(9, 42);
            this.radioButtonLine.Name = "radioButtonLine";
            this.radioButtonLine.Size = new Size(41, 17);
            this.radioButtonLine.TabIndex = 3;
            this.radioButtonLine.TabStop = true;
            this.radioButtonLine.Text = "line";
            this.radioButtonLine.UseVisualStyleBackColor = true;
            this.radioButtonLine.CheckedChanged += this.RadioButtonLineCheckedChanged;
            //
            // plugInOverview
            //
            this.plugInOverview.AutoScaleMode = AutoScaleMode.Font;
            this.plugInOverview.AutoSize = true;
            this.plugInOverview.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = Color.Transparent;
            this.plugInOverview.Dock = DockStyle.Top;

            // 
            // section Header
            // 
            this.plugInOverview.Header.AutoSize = true;
            this.plugInOverview.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = Color.Transparent;
            this.plugInOverview.Header.Dock = DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new Font("Nokia Standard Multiscript", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.plugInOverview.Header.Height = 36;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = Color.Black;
            this.plugInOverview.Header.Location = new Point(0, 0);
            this.plugInOverview.Header.Margin = new Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new Size(560, 36);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Centered;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;

            // 
            // section InternalPanel
            // 
            this.plugInOverview.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new Size(560, 87);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new Point(40, 30);
            this.plugInOverview.Margin = new Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = @"Suggested device mode for touch display test is 'Test' (might not work in other modes).";
            this.plugInOverview.OverviewText = @"This test will test a touch display. To start a test please touch the display panel of the phone.";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Centered;
            this.plugInOverview.Size = new Size(560, 123);
            this.plugInOverview.TabIndex = 5;
            this.plugInOverview.WarningVisible = true;
            //
            // DracoTouchDisplayTestView
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "DracoTouchDisplayTestView";
            this.PlugInName = @"Touch Display Test";
            this.Size = new Size(501, 471);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.touchDisplaySection.InternalPanel.ResumeLayout(false);
            this.touchDisplaySection.InternalPanel.PerformLayout();
            this.touchDisplaySection.ResumeLayout(false);
            this.touchDisplaySection.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxDraw.ResumeLayout(false);
            this.groupBoxDraw.PerformLayout();
            this.plugInOverview.ResumeLayout(false);
            this.plugInOverview.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
