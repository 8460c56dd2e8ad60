/*
 * Shows a fixed-size calibration progress window with no control box: a wrapped instruction text
 * from resources, a marquee bar that signals activity rather than measured progress, and a
 * centered step caption that callers replace through SetStepDescription while work runs.
 */
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.QuattroGyroscopeCalibration.Properties;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.UI.Controls.Dialogs;

namespace Nokia.CareSuite.PlugIns.QuattroGyroscopeCalibration.Dialogs
{
    [ExcludeFromCodeCoverage]
    public class ProgressDialog : WorkerDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Label instructionLabel;
        private ProgressBar progressBar1;
        private Label stepDescription;
        private Panel panel1;
        private Panel panel2;

        public ProgressDialog()
        {
            this.InitializeComponent();
            // The designer placeholder "label1" is replaced only for the instruction; the step
            // caption keeps it until SetStepDescription is first called.
            this.instructionLabel.Text = Resources.Instruction;
            this.Icon = Resources.GyroscopeCalibrationIcon;
        }
        public void SetStepDescription(string message)
        {
            stepDescription.Text = message;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.instructionLabel = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.stepDescription = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // instructionLabel
            // 
            this.instructionLabel.AutoSize = true;
            this.instructionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.instructionLabel.Location = new System.Drawing.Point(0, 0);
            this.instructionLabel.MaximumSize = new System.Drawing.Size(350, 0);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(35, 13);
            this.instructionLabel.TabIndex = 0;
            this.instructionLabel.Text = "label1";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 65);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(351, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            // 
            // stepDescription
            // 
            this.stepDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepDescription.Location = new System.Drawing.Point(0, 0);
            this.stepDescription.Name = "stepDescription";
            this.stepDescription.Size = new System.Drawing.Size(350, 25);
            this.stepDescription.TabIndex = 2;
            this.stepDescription.Text = "label1";
            this.stepDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.stepDescription);
            this.panel1.Location = new System.Drawing.Point(13, 95);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(350, 25);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.instructionLabel);
            this.panel2.Location = new System.Drawing.Point(12, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(351, 47);
            this.panel2.TabIndex = 4;
            // 
            // ProgressDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(375, 137);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibrating...";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
