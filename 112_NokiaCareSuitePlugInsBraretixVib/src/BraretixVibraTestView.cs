/*
 * Hosts the vibra test as a Windows Forms plug-in panel that serves as the passive view for
 * BraretixVibraTestPresenter. The constructor lays out the controls, wires the track bar and the
 * Start and Stop buttons to the presenter, and then builds the presenter around a new
 * BraretixVibraTestModel. The presenter pushes state back through the IBraretixVibraTestView
 * setters. Activation from the host passes through the presenter to the model. No field records
 * whether vibration is running; that state is read from which of the two buttons is enabled.
 */
namespace Nokia.CareSuite.PlugIns.BraretixVibraTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using Nokia.CareSuite.PlugIns.BraretixVibraTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// This class is the vibra view.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Feature("Vibra Test", typeof(Resources), "Feature_DisplayName", "BraretixVibraTestIcon")]
    [PlugIn]
    public sealed class BraretixVibraTestView : PlugInArea, IActivatable, IBraretixVibraTestView, ISynchronizeInvoke
    {
        /// <summary>
        /// Assigned last in the constructor; the control event handlers read this field only when
        /// an event fires, not when they are attached.
        /// </summary>
        private readonly BraretixVibraTestPresenter presenter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private PlugInOverview plugInOverview1;

        private Panel panelVibration;

        /// <summary>
        /// Ranges from 1 to 100 and starts at 100, so the slider never supplies 0; a level of 0
        /// reaches the model only through StopVibra or the presenter's stopped-test handler.
        /// </summary>
        private TrackBar trackBarVibra;

        private Button startButton;

        /// <summary>
        /// Its Enabled flag doubles as the started state that GetStartedState reports.
        /// </summary>
        private Button stopButton;

        private Label label3;

        private Label label2;

        private Label label1;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixVibraTestView"/> class.
        /// </summary>
        /// <param name="braretixIsi">A Braretix ISI instance.</param>
        /// <param name="actionReporting">The action reporting instance.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if braretixIsi or actionReporting is null.</exception>
        public BraretixVibraTestView(IBraretixIsi braretixIsi, IActionReporting actionReporting)
        {
            // The controls must exist before the presenter is built, because the presenter's
            // constructor immediately calls view setters such as SetWarningVisible and
            // SetPlugInName.
            this.InitializeComponent();
            this.AttachEvents();

            this.presenter = new BraretixVibraTestPresenter(this, new BraretixVibraTestModel(braretixIsi, actionReporting));
        }

        #region IActivatable Members

        /// <summary>
        /// Activates the presenter.
        /// </summary>
        void IActivatable.Activate()
        {
            // These are explicit interface members, so the host can reach them only through an
            // IActivatable reference; the model then subscribes to, or detaches from, device state
            // changes.
            this.presenter.Activate();
        }

        /// <summary>
        /// Deactivates the presenter.
        /// </summary>
        void IActivatable.Deactivate()
        {
            this.presenter.Deactivate();
        }

        #endregion

        /// <summary>
        /// Selects the vibration level.
        /// </summary>
        /// <param name="level">
        /// The level.
        /// </param>
        public void SelectVibrationLevel(int level)
        {
            // Setting Value raises ValueChanged, which calls presenter.SetVibra; the presenter
            // forwards the level to the model only while the stop button is enabled. A value
            // outside 1 to 100 makes the track bar throw ArgumentOutOfRangeException.
            this.trackBarVibra.Value = level;
        }

        /// <summary>
        /// Sets the vibration visible.
        /// </summary>
        /// <param name="visible">
        /// The visible.
        /// </param>
        public void SetVibrationVisible(bool visible)
        {
            this.panelVibration.Visible = visible;
        }

        /// <summary>
        /// Sets the warning visible.
        /// </summary>
        /// <param name="visible">
        /// The visible.
        /// </param>
        public void SetWarningVisible(bool visible)
        {
            this.plugInOverview1.WarningVisible = visible;
        }

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        public void SetWarningText(string text)
        {
            this.plugInOverview1.NoteText = text;
        }

        /// <summary>
        /// Sets the name of the plug in.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        public void SetPlugInName(string name)
        {
            this.PlugInName = name;
        }

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        public void SetOverviewText(string text)
        {
            this.plugInOverview1.OverviewText = text;
        }

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        public void SetHeaderText(string text)
        {
            this.plugInOverview1.Header.Text = text;
        }

        /// <summary>
        /// Sets the started state.
        /// </summary>
        public void SetStartedState()
        {
            // The two buttons are always set opposite to each other, so GetStartedState has
            // exactly one answer.
            this.startButton.Enabled = false;
            this.stopButton.Enabled = true;
        }

        /// <summary>
        /// Sets the stopped state.
        /// </summary>
        public void SetStoppedState()
        {
            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
        }

        /// <summary>
        /// Gets the started state.
        /// </summary>
        /// <returns>The vibra state.</returns>
        public bool GetStartedState()
        {
            // For example, this returns true after StartVibra has run and false after
            // SetStoppedState has run.
            return this.stopButton.Enabled;
        }

        /// <summary>
        /// Attaches the events.
        /// </summary>
        private void AttachEvents()
        {
            // Dragging the slider to, say, 70 sends 70 through SetVibra; Start sends the current
            // slider value, while Stop always sends 0.
            trackBarVibra.ValueChanged += (sender, args) => this.presenter.SetVibra(this.trackBarVibra.Value);
            startButton.Click += (sender, args) => this.presenter.StartVibra(this.trackBarVibra.Value);
            stopButton.Click += (sender, args) => this.presenter.StopVibra();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path disposes the container; base.Dispose still runs on both paths
            // and releases the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new PlugInOverview();
            this.panelVibration = new Panel();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.stopButton = new Button();
            this.startButton = new Button();
            this.trackBarVibra = new TrackBar();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.panelVibration.SuspendLayout();
            ((ISupportInitialize)(this.trackBarVibra)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelVibration);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(427, 417);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 445);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(427, 55);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.Anchor = ((AnchorStyles.Top | AnchorStyles.Left)
                                           | AnchorStyles.Right);
            this.plugInOverview1.AutoScaleMode = AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font(
                "Arial",
                14F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(335, 35);
            this.plugInOverview1.Header.Style =
                default(Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle);
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = @"Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(335, 88);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle =
                default(Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle);
            this.plugInOverview1.Size = new System.Drawing.Size(335, 123);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // panelVibration
            // 
            this.panelVibration.Anchor = ((AnchorStyles.Top | AnchorStyles.Left)
                                          | AnchorStyles.Right);
            this.panelVibration.Controls.Add(this.label3);
            this.panelVibration.Controls.Add(this.label2);
            this.panelVibration.Controls.Add(this.label1);
            this.panelVibration.Controls.Add(this.stopButton);
            this.panelVibration.Controls.Add(this.startButton);
            this.panelVibration.Controls.Add(this.trackBarVibra);
            this.panelVibration.Location = new System.Drawing.Point(40, 157);
            this.panelVibration.Margin = new Padding(0);
            this.panelVibration.Name = "panelVibration";
            this.panelVibration.Size = new System.Drawing.Size(335, 151);
            this.panelVibration.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                                  | AnchorStyles.Right);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(270, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = @"100";
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(158, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = @"50";
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                                  | AnchorStyles.Left);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = @"1";
            // 
            // stopButton
            // 
            this.stopButton.Enabled = false;
            this.stopButton.Location = new System.Drawing.Point(236, 113);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.TabIndex = 2;
            this.stopButton.Text = @"Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(155, 113);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 3;
            this.startButton.Text = @"Start";
            this.startButton.UseVisualStyleBackColor = true;
            // 
            // trackBarVibra
            // 
            this.trackBarVibra.Anchor = ((AnchorStyles.Top | AnchorStyles.Left)
                                         | AnchorStyles.Right);
            this.trackBarVibra.Location = new System.Drawing.Point(40, 20);
            this.trackBarVibra.Margin = new Padding(0);
            this.trackBarVibra.Maximum = 100;
            this.trackBarVibra.Minimum = 1;
            this.trackBarVibra.Name = "trackBarVibra";
            this.trackBarVibra.Size = new System.Drawing.Size(255, 45);
            this.trackBarVibra.SmallChange = 10;
            this.trackBarVibra.TabIndex = 0;
            this.trackBarVibra.TickFrequency = 10;
            this.trackBarVibra.Value = 100;
            // 
            // BraretixVibraTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "BraretixVibraTestView";
            this.Size = new System.Drawing.Size(427, 500);
            this.panel1.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.panelVibration.ResumeLayout(false);
            this.panelVibration.PerformLayout();
            ((ISupportInitialize)(this.trackBarVibra)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
