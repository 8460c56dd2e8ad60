/*
 * Builds the window for a manual touch display test and forwards what happens to it to a
 * presenter. The constructor creates the controls first, then a model over the ISI and
 * action-reporting services, then a presenter that gets both this view and the model. The Set
 * methods each change one control property: the touch screen's size, cursor and mode, the X/Y
 * labels, or the overview's warning. Each one, and the Activate/Deactivate forwarding to the
 * presenter, goes through Utilities.InvokeIfNeeded with the view as its target.
 */
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.RD.PlugIn.Attributes;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest.Properties;

namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ProductAdaptation;
    using Reporting.ActionReporting;
    using TouchScreen;
    using UI.Controls;
    using UI.Controls.Buttons;

    /// <summary>
    /// Manual test view for Braretix touch display
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Feature("Touch Display Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [PlugIn]
    public sealed class BraretixTouchDisplayTestView : PlugInArea, IBraretixTouchDisplayTestView, IActivatable
    {
        /// <summary>
        /// Created once in the constructor and never replaced; Activate and Deactivate reach the
        /// presenter only through this field.
        /// </summary>
        private readonly BraretixTouchDisplayTestPresenter presenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixTouchDisplayTestView" /> class.
        /// </summary>
        public BraretixTouchDisplayTestView(IBraretixIsi braretixIsi, IActionReporting actionReporting)
        {
            // Must run first: LocalizeStrings and the Set methods use the control fields created
            // here, which are null until this call.
            this.InitializeComponent();

            // Assigned after InitializeComponent because that method sets PlugInName to a fixed
            // literal, which this resource value must overwrite.
            this.PlugInName = Resources.Feature_DisplayName;

            IBraretixTouchDisplayTestModel model = new BraretixTouchDisplayTestModel(braretixIsi, actionReporting);
            // The view is passed in after its controls exist, so the presenter gets a fully built
            // view even though LocalizeStrings has not run yet.
            this.presenter = new BraretixTouchDisplayTestPresenter(this, model);

            // Replaces the designer placeholder texts ("careSuiteLabel1", "Overview", "Touch
            // coordinates") with resource strings.
            this.LocalizeStrings();
        }

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <value>The warning text.</value>
        public void SetWarningText(string value)
        {
            // Shown in the overview's note area, replacing the designer placeholder
            // "careSuiteLabel1".
            Utilities.InvokeIfNeeded<string>(this, () => this.plugInOverview1.NoteText = value);
        }

        /// <summary>
        /// Sets the touch display visible.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void SetTouchDisplayVisible(bool value)
        {
            Utilities.InvokeIfNeeded<bool>(this, () => this.touchScreenControl1.Visible = value);
        }

        /// <summary>
        /// Sets the table layout panel visible.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void SetTableLayoutPanelVisible(bool value)
        {
            Utilities.InvokeIfNeeded<bool>(this, () => this.tableLayoutPanel1.Visible = value);
        }

        /// <summary>
        /// Sets the warning visible.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void SetWarningVisible(bool value)
        {
            Utilities.InvokeIfNeeded<bool>(this, () => this.plugInOverview1.WarningVisible = value);
        }

        /// <summary>
        /// Sets the size of the touch screen.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetTouchScreenSize(System.Drawing.Size value)
        {
            // Replaces the designer default of 100x100 for the drawn screen area.
            Utilities.InvokeIfNeeded<System.Drawing.Size>(this, () => this.touchScreenControl1.ScreenSize = value);
        }

        /// <summary>
        /// Sets  the cursor point.
        /// </summary>
        /// <value>The cursor point.</value>
        public void SetCursorPoint(Point value)
        {
            // Moves the cursor away from the designer default point (25, 75).
            Utilities.InvokeIfNeeded<Point>(this, () => this.touchScreenControl1.CursorPoint = value);
        }

        /// <summary>
        /// Sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        public void SetMode(TouchScreenControlMode value)
        {
            Utilities.InvokeIfNeeded<TouchScreenControlMode>(this, () => this.touchScreenControl1.Mode = value);
        }

        /// <summary>
        /// Sets the coordinate X.
        /// </summary>
        /// <value>The coordinate X.</value>
        public void SetCoordinateX(string value)
        {
            // The label starts as "-" until a first value arrives.
            Utilities.InvokeIfNeeded<string>(this, () => this.labelXValue.Text = value);
        }

        /// <summary>
        /// Sets the coordinate Y.
        /// </summary>
        /// <value>The coordinate Y.</value>
        public void SetCoordinateY(string value)
        {
            Utilities.InvokeIfNeeded<string>(this, () => this.labelYValue.Text = value);
        }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // MethodInvoker wraps the presenter method so the helper can run it with this view as
            // target.
            Utilities.InvokeIfNeeded(this, new MethodInvoker(this.presenter.Activate));
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            // Goes through the same helper as Activate, so both run with this view as target.
            Utilities.InvokeIfNeeded(this, new MethodInvoker(this.presenter.Deactivate));
        }

        /// <summary>
        /// Localizes the strings.
        /// </summary>
        private void LocalizeStrings()
        {
            this.plugInOverview1.OverviewText = Resources.OverviewText;
            // The property name is spelled this way in Resources and must match it.
            this.headerLabel.Text = Resources.TouchCoordianatesTitleText;
            this.plugInOverview1.Header.Text = Resources.OverviewHeaderText;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the two CollapseButtons built with it in InitializeComponent, so
            // disposing it also disposes them.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base class still runs its own clean-up, including the child controls in its
            // Controls collection.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plugInOverview1 = new PlugInOverview();
            this.SectionHeader = new CollapseButton(this.components);
            this.collapseButton1 = new CollapseButton(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.headerLabel = new Label();
            this.labelXName = new Label();
            this.touchScreenControl1 = new TouchScreenControl();
            this.labelYName = new Label();
            this.labelYValue = new Label();
            this.labelXValue = new Label();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(415, 377);
            //
            // careSuiteButtonPanel
            //
            this.careSuiteButtonPanel.Location = new Point(0, 405);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(415, 55);
            //
            // plugInOverview1
            //
            this.plugInOverview1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.plugInOverview1.AutoScaleMode = AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = Color.Transparent;
            this.plugInOverview1.Header.Dock = DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = Color.FromArgb(50, 0, 0, 0);
            this.plugInOverview1.Header.Location = new Point(0, 0);
            this.plugInOverview1.Header.Margin = new Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(335, 35);
            this.plugInOverview1.Header.Style = HeaderSectionStyle.Default;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(335, 88);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new Point(40, 30);
            this.plugInOverview1.Margin = new Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = HeaderSectionStyle.Default;
            this.plugInOverview1.Size = new System.Drawing.Size(335, 123);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            //
            // SectionHeader
            //
            this.SectionHeader.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.SectionHeader.BackColor = Color.Transparent;
            this.SectionHeader.Dock = DockStyle.Top;
            this.SectionHeader.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.SectionHeader.Height = 26;
            this.SectionHeader.Image = null;
            this.SectionHeader.ImageAlign = ContentAlignment.MiddleRight;
            this.SectionHeader.IsExpanded = true;
            this.SectionHeader.LineColor = Color.FromArgb(50, 0, 0, 0);
            this.SectionHeader.Location = new Point(0, 0);
            this.SectionHeader.Margin = new Padding(0);
            this.SectionHeader.Name = "SectionHeader";
            this.SectionHeader.Size = new System.Drawing.Size(75, 26);
            this.SectionHeader.Style = HeaderSectionStyle.Default;
            this.SectionHeader.TabIndex = 0;
            this.SectionHeader.TextAlign = ContentAlignment.TopLeft;
            this.SectionHeader.UseVisualStyleBackColor = false;
            //
            // collapseButton1
            //
            this.collapseButton1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.collapseButton1.BackColor = Color.Transparent;
            this.collapseButton1.Dock = DockStyle.Top;
            this.collapseButton1.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.collapseButton1.Height = 26;
            this.collapseButton1.Image = null;
            this.collapseButton1.ImageAlign = ContentAlignment.MiddleRight;
            this.collapseButton1.IsExpanded = true;
            this.collapseButton1.LineColor = Color.FromArgb(50, 0, 0, 0);
            this.collapseButton1.Location = new Point(0, 0);
            this.collapseButton1.Margin = new Padding(0);
            this.collapseButton1.Name = "collapseButton1";
            this.collapseButton1.Size = new System.Drawing.Size(335, 26);
            this.collapseButton1.Style = HeaderSectionStyle.Default;
            this.collapseButton1.TabIndex = 0;
            this.collapseButton1.Text = "collapseButton1";
            this.collapseButton1.TextAlign = ContentAlignment.MiddleLeft;
            this.collapseButton1.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.headerLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelXName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.touchScreenControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelYName, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelYValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelXValue, 1, 2);
            this.tableLayoutPanel1.Location = new Point(40, 157);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(335, 187);
            this.tableLayoutPanel1.TabIndex = 1;
            //
            // headerLabel
            //
            this.headerLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.headerLabel, 2);
            this.headerLabel.Font = new Font("Nokia Standard Multiscript", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.headerLabel.Location = new Point(0, 106);
            this.headerLabel.Margin = new Padding(0, 0, 3, 10);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Padding = new Padding(0, 10, 0, 0);
            this.headerLabel.Size = new System.Drawing.Size(115, 33);
            this.headerLabel.TabIndex = 7;
            this.headerLabel.Text = "Touch coordinates";
            //
            // labelXName
            //
            this.labelXName.AutoSize = true;
            this.labelXName.Font = new Font("Nokia Standard Multiscript", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.labelXName.Location = new Point(3, 149);
            this.labelXName.Name = "labelXName";
            this.labelXName.Size = new System.Drawing.Size(18, 19);
            this.labelXName.TabIndex = 1;
            this.labelXName.Text = "X:";
            //
            // touchScreenControl1
            //
            this.touchScreenControl1.AutoScroll = true;
            this.touchScreenControl1.BackColor = SystemColors.Control;
            this.touchScreenControl1.BorderColor = Color.FromArgb(153, 153, 153);
            this.touchScreenControl1.BorderSize = new Padding(9);
            this.touchScreenControl1.CalibrationPointActiveColor = Color.Red;
            this.touchScreenControl1.CalibrationPointInactiveColor = Color.FromArgb(153, 153, 153);
            this.tableLayoutPanel1.SetColumnSpan(this.touchScreenControl1, 2);
            this.touchScreenControl1.CursorColor = Color.Red;
            this.touchScreenControl1.CursorPoint = new Point(25, 75);
            this.touchScreenControl1.Location = new Point(3, 3);
            this.touchScreenControl1.MatrixColor = Color.FromArgb(233, 233, 233);
            this.touchScreenControl1.Name = "touchScreenControl1";
            this.touchScreenControl1.ScreenColor = Color.White;
            this.touchScreenControl1.ScreenSize = new System.Drawing.Size(100, 100);
            this.touchScreenControl1.Size = new System.Drawing.Size(100, 100);
            this.touchScreenControl1.TabIndex = 0;
            //
            // labelYName
            //
            this.labelYName.AutoSize = true;
            this.labelYName.Font = new Font("Nokia Standard Multiscript", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.labelYName.Location = new Point(3, 168);
            this.labelYName.Name = "labelYName";
            this.labelYName.Size = new System.Drawing.Size(17, 19);
            this.labelYName.TabIndex = 3;
            this.labelYName.Text = "Y:";
            //
            // labelYValue
            //
            this.labelYValue.AutoSize = true;
            this.labelYValue.Font = new Font("Nokia Standard Multiscript", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.labelYValue.Location = new Point(27, 168);
            this.labelYValue.Name = "labelYValue";
            this.labelYValue.Size = new System.Drawing.Size(13, 19);
            this.labelYValue.TabIndex = 4;
            this.labelYValue.Text = "-";
            //
            // labelXValue
            //
            this.labelXValue.AutoSize = true;
            this.labelXValue.Font = new Font("Nokia Standard Multiscript", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.labelXValue.Location = new Point(27, 149);
            this.labelXValue.Name = "labelXValue";
            this.labelXValue.Size = new System.Drawing.Size(13, 19);
            this.labelXValue.TabIndex = 2;
            this.labelXValue.Text = "-";
            //
            // BraretixTouchDisplayTestView
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "BraretixTouchDisplayTestView";
            this.PlugInName = "Touch Display Test";
            this.Size = new System.Drawing.Size(415, 460);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container passed to the CollapseButton constructors; Dispose releases it.
        /// </summary>
        private IContainer components;
        private PlugInOverview plugInOverview1;
        private CollapseButton SectionHeader;
        private CollapseButton collapseButton1;
        /// <summary>
        /// Lays out the test screen and draws the cursor; it spans both columns of row 0 in
        /// tableLayoutPanel1.
        /// </summary>
        private TouchScreenControl touchScreenControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelXName;
        private Label labelYName;
        /// <summary>
        /// Value cell in column 1, row 3, next to the "Y:" name label.
        /// </summary>
        private Label labelYValue;
        /// <summary>
        /// Value cell in column 1, row 2, next to the "X:" name label.
        /// </summary>
        private Label labelXValue;
        private Label headerLabel;
    }
}
