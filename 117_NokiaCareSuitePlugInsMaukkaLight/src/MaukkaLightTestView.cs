/*
 * Windows Forms plug-in page whose torch, display, keyboard and all checkboxes drive
 * MaukkaLightTestModel. It implements IMaukkaLightTestView so the model can read and set the
 * checkboxes, warning and texts. Each setter that may be called off the UI thread reruns itself
 * through Invoke and returns. Activate and Deactivate are forwarded to the model, Activate after
 * loading the overview text. The checkbox events wired in InitializeComponent call the model's
 * handlers, which send AT commands.
 */
namespace Nokia.CareSuite.PlugIns.MaukkaLightTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.ProductAdaptation;
    using Properties;

    [ExcludeFromCodeCoverage]
    [FeatureAttribute("Light Test", typeof(MaukkaLightTest.Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    [RD.PlugIn.Attributes.PlugInAttribute]
    public class MaukkaLightTestView : PlugInArea, IMaukkaLightTestView, IActivatable
    {
        /// <summary>
        /// Built in the constructor with this view, so model and view reference each other for the
        /// page's lifetime.
        /// </summary>
        private readonly MaukkaLightTestModel lightTestModel;
        private IContainer components;
        private PlugInOverview plugInOverview1;
        private CheckBox checkBoxKeyboard;
        private CheckBox checkBoxDisplay;
        private CheckBox checkBoxTorch;
        private CheckBox checkBoxAll;

        [CLSCompliant(false)]
        public MaukkaLightTestView(ISirrahAt sirrahAt)
        {
            // The model is built before InitializeComponent, when the checkboxes do not yet exist;
            // its constructor only stores the view, so nothing touches them yet.
            this.lightTestModel = new MaukkaLightTestModel(sirrahAt, this);
            this.PlugInName = MaukkaLightTest.Properties.Resources.Feature_DisplayName;	
            this.InitializeComponent();
        }

        public bool Torchlight
        {
            get
            {
                return this.checkBoxTorch.Checked;
            }

            set
            {
                if (this.InvokeRequired)
                {
                    // Invoke reruns the setter on the UI thread and blocks until it finishes, so
                    // the model can set checkboxes from any thread.
                    this.Invoke((MethodInvoker)(() => { this.Torchlight = value; }));
                    return;
                }

                // Changing Checked raises CheckBoxTorchCheckedChanged when the value differs,
                // which sends the torch command to the product.
                this.checkBoxTorch.Checked = value;
            }
        }

        public bool DisplayLight
        {
            get
            {
                return this.checkBoxDisplay.Checked;
            }

            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() => { this.DisplayLight = value; }));
                    return;
                }

                this.checkBoxDisplay.Checked = value;
            }
        }

        public bool KeyboardLight
        {
            get
            {
                return this.checkBoxKeyboard.Checked;
            }

            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() => { this.KeyboardLight = value; }));
                    return;
                }

                this.checkBoxKeyboard.Checked = value;
            }
        }

        public void Activate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.Activate(); }));
                return;
            }

            // The overview text set in InitializeComponent is replaced with the resource text each
            // time the page is activated.
            this.plugInOverview1.OverviewText = Resources.OverviewText;
            this.lightTestModel.Activate();
        }

        public void Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.Deactivate()));
                return;
            }

            this.lightTestModel.Deactivate();
        }

        public void SetPlugInName(string name)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.SetPlugInName(name); }));
                return;
            }

            this.PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.SetOverviewText(text); }));
                return;
            }

            this.plugInOverview1.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.SetHeaderText(text); }));
                return;
            }

            this.plugInOverview1.Header.Text = text;
        }

        public void SetWarningVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.SetWarningVisible(visible); }));
                return;
            }

            this.plugInOverview1.WarningVisible = visible;
        }

        public void SetWarningText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.SetWarningText(text); }));
                return;
            }

            // The text goes into the overview's warning note; SetWarningVisible decides whether it
            // is shown.
            this.plugInOverview1.warningNote1.NoteText = text;
        }

        public void EnableControls(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.EnableControls(enabled); }));
                return;
            }

            this.checkBoxTorch.Enabled = enabled;
            this.checkBoxDisplay.Enabled = enabled;
            this.checkBoxKeyboard.Enabled = enabled;
        }

        /// <summary>
        /// Each per-light handler tells the model to read that checkbox and send it; a failure
        /// shows the Test failed. warning.
        /// </summary>
        private void CheckBoxTorchCheckedChanged(object sender, EventArgs e)
        {
            this.lightTestModel.OnTorchlightChanged();
        }

        private void CheckBoxDisplayCheckedChanged(object sender, EventArgs e)
        {
            this.lightTestModel.OnDisplayLightChanged();
        }

        private void CheckBoxKeyboardCheckedChanged(object sender, EventArgs e)
        {
            this.lightTestModel.OnKeyboardLightChanged();
        }

        /// <summary>
        /// Setting each box raises its own handler when its value changes, then the three calls
        /// below send every light once more. Example: checking All with torch already on sends
        /// torch once, and display and keyboard twice each.
        /// </summary>
        private void CheckBoxAllCheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxDisplay.Checked = this.checkBoxAll.Checked;
            this.checkBoxKeyboard.Checked = this.checkBoxAll.Checked;
            this.checkBoxTorch.Checked = this.checkBoxAll.Checked;
            this.lightTestModel.OnTorchlightChanged();
            this.lightTestModel.OnDisplayLightChanged();
            this.lightTestModel.OnKeyboardLightChanged();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose, so the component container is
            // released only then and never from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new PlugInOverview();
            this.checkBoxTorch = new CheckBox();
            this.checkBoxDisplay = new CheckBox();
            this.checkBoxKeyboard = new CheckBox();
            this.checkBoxAll = new CheckBox();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxAll);
            this.panel1.Controls.Add(this.checkBoxKeyboard);
            this.panel1.Controls.Add(this.checkBoxDisplay);
            this.panel1.Controls.Add(this.checkBoxTorch);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(378, 298);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 326);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(378, 55);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(294, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.PlugInHeaderPainted;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(294, 66);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "sffdf";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.PlugInHeaderPainted;
            this.plugInOverview1.Size = new System.Drawing.Size(294, 101);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // checkBoxTorch
            // 
            this.checkBoxTorch.AutoSize = true;
            this.checkBoxTorch.Location = new System.Drawing.Point(58, 143);
            this.checkBoxTorch.Name = "checkBoxTorch";
            this.checkBoxTorch.Size = new System.Drawing.Size(54, 17);
            this.checkBoxTorch.TabIndex = 1;
            this.checkBoxTorch.Text = "Torch";
            this.checkBoxTorch.UseVisualStyleBackColor = true;
            this.checkBoxTorch.CheckedChanged += new System.EventHandler(this.CheckBoxTorchCheckedChanged);
            // 
            // checkBoxDisplay
            // 
            this.checkBoxDisplay.AutoSize = true;
            this.checkBoxDisplay.Location = new System.Drawing.Point(58, 166);
            this.checkBoxDisplay.Name = "checkBoxDisplay";
            this.checkBoxDisplay.Size = new System.Drawing.Size(60, 17);
            this.checkBoxDisplay.TabIndex = 2;
            this.checkBoxDisplay.Text = "Display";
            this.checkBoxDisplay.UseVisualStyleBackColor = true;
            this.checkBoxDisplay.CheckedChanged += new System.EventHandler(this.CheckBoxDisplayCheckedChanged);
            // 
            // checkBoxKeyboard
            // 
            this.checkBoxKeyboard.AutoSize = true;
            this.checkBoxKeyboard.Location = new System.Drawing.Point(58, 189);
            this.checkBoxKeyboard.Name = "checkBoxKeyboard";
            this.checkBoxKeyboard.Size = new System.Drawing.Size(71, 17);
            this.checkBoxKeyboard.TabIndex = 3;
            this.checkBoxKeyboard.Text = "Keyboard";
            this.checkBoxKeyboard.UseVisualStyleBackColor = true;
            this.checkBoxKeyboard.CheckedChanged += new System.EventHandler(this.CheckBoxKeyboardCheckedChanged);
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Location = new System.Drawing.Point(58, 212);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(37, 17);
            this.checkBoxAll.TabIndex = 4;
            this.checkBoxAll.Text = "All";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.CheckBoxAllCheckedChanged);
            // 
            // MaukkaLightTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MaukkaLightTestView";
            this.Size = new System.Drawing.Size(378, 381);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
          #endregion
    }
}
