/*
 * Hosts the keyboard test as a plug-in panel with Start and Stop buttons, a result list, and an
 * overview with a warning note. It creates its own MaukkaKeyboardTestModel, passing itself as the
 * view, and forwards activation and button clicks to that model. It also carries out the model's
 * display calls. Each such call checks InvokeRequired and re-enters itself on the UI thread
 * through a blocking Invoke, so the model may call it from any thread, such as a device state
 * event.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.MaukkaKeyboardTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Common.UICommands;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.MaukkaKeyboardTest
{
    [PlugIn]
    [Feature("Keyboard Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [ExcludeFromCodeCoverage]
    public class MaukkaKeyboardTestView : PlugInArea, IActivatable, IMaukkaKeyboardTestView
    {
        /// <summary>
        /// Created in the constructor with this instance as its view; the model's constructor only
        /// stores references, so no view call happens before InitializeComponent runs.
        /// </summary>
        private readonly MaukkaKeyboardTestModel keyboardTestModel;
        /// <summary>
        /// Stays null here; Dispose only disposes it when it has been set.
        /// </summary>
        private IContainer components = null;
        private PlugInOverview plugInOverview1;
        private ListBox listBoxResults;
        private Label label1;
        private Button buttonStart;
        private Button buttonStop;
        private Label label2;
        
        [CLSCompliant(false)]
        public MaukkaKeyboardTestView(ISirrahAt sirrahAt)
        {
            this.keyboardTestModel = new MaukkaKeyboardTestModel(sirrahAt, this);
            this.PlugInName = Resources.Feature_DisplayName;
            this.InitializeComponent();
        }

        public void Activate()
        {
            // Marshals the same way as every public method below: off the UI thread it calls
            // itself again through Invoke and returns once that call has finished.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(this.Activate));
            }
            else
            {
                // Replaces the placeholder overview text from InitializeComponent before the model
                // applies the device state.
                this.plugInOverview1.OverviewText = Resources.OverviewText;
                this.keyboardTestModel.Activate();
            }
        }

        public void Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(this.Deactivate));
            }
            else
            {
                this.keyboardTestModel.Deactivate();
            }
        }

        public void SetPlugInName(string name)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<string>)this.SetPlugInName, name);
            }
            else
            {
                this.PlugInName = name;
            }
        }

        public void SetOverviewText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<string>)this.SetOverviewText, text);
            }
            else
            {
                this.plugInOverview1.OverviewText = text;
            }
        }

        public void SetHeaderText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<string>)this.SetHeaderText, text);
            }
            else
            {
                this.plugInOverview1.Header.Text = text;
            }
        }

        public void SetWarningVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<bool>)this.SetWarningVisible, visible);
            }
            else
            {
                this.plugInOverview1.WarningVisible = visible;
            }
        }

        public void SetWarningText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<string>)this.SetWarningText, text);
            }
            else
            {
                this.plugInOverview1.warningNote1.NoteText = text;
            }
        }

        public void EnableControls(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<bool>)this.EnableControls, enabled);
            }
            else
            {
                // Sets both buttons together; the model follows with EnableStopButton when only
                // Start should be usable.
                this.buttonStart.Enabled = enabled;
                this.buttonStop.Enabled = enabled;
            }
        }

        public void EnableStartButton(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<bool>)this.EnableStartButton, enabled);
            }
            else
            {
                this.buttonStart.Enabled = enabled;
            }
        }

        public void EnableStopButton(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<bool>)this.EnableStopButton, enabled);
            }
            else
            {
                this.buttonStop.Enabled = enabled;
            }
        }

        public void SetResults(ICollection<string> items)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<ICollection<string>>)this.SetResults, items);
            }
            else
            {
                // BeginUpdate and EndUpdate keep the list from redrawing for every item; a null
                // collection simply leaves it empty.
                this.listBoxResults.BeginUpdate();
                this.listBoxResults.Items.Clear();
                if (items != null)
                {
                    foreach (string item in items)
                    {
                        this.listBoxResults.Items.Add(item);
                    }
                }
                this.listBoxResults.EndUpdate();
            }
        }
        
        /// <summary>
        /// Button handlers only forward to the model, which does the device work and updates the
        /// buttons and warning.
        /// </summary>
        private void ButtonStartClick(object sender, EventArgs e)
        {
            this.keyboardTestModel.OnStartTest();
        }

        private void ButtonStopClick(object sender, EventArgs e)
        {
            this.keyboardTestModel.OnStopTest();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout into the panel1 and careSuiteButtonPanel containers of PlugInArea and
        /// wires the Start and Stop click handlers; the warning starts visible until the model's
        /// first state update sets it.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxResults = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.listBoxResults);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(503, 376);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.buttonStart);
            this.careSuiteButtonPanel.Controls.Add(this.buttonStop);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 404);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(503, 55);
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
            this.plugInOverview1.Header.Size = new System.Drawing.Size(450, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.PlugIn;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(450, 66);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "sffdf";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.PlugIn;
            this.plugInOverview1.Size = new System.Drawing.Size(450, 101);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(415, 13);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 29);
            this.buttonStop.TabIndex = 0;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.ButtonStopClick);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(323, 13);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 29);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.ButtonStartClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 177);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Results";
            // 
            // listBoxResults
            // 
            this.listBoxResults.FormattingEnabled = true;
            this.listBoxResults.Location = new System.Drawing.Point(57, 193);
            this.listBoxResults.Name = "listBoxResults";
            this.listBoxResults.Size = new System.Drawing.Size(186, 160);
            this.listBoxResults.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(262, 26);
            this.label2.TabIndex = 3;
            this.label2.Text = "After pressing Start push selected keys. The maximum number of keys is 15.\r\nThe r" +
                "eport will be displayed after pressing Stop button.";
            // 
            // MaukkaKeyboardTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MaukkaKeyboardTestView";
            this.Size = new System.Drawing.Size(503, 459);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
