using System.ComponentModel;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery.RecoveryDialog
{
    partial class RecoveryDialogView
    {
        private IContainer components;
        private PlugInStatus plugInStatus;
        private CareSuiteButtonPanel careSuiteButtonPanel;
        private CareSuiteButton cancelButton;
      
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryDialogView));
           this.plugInStatus = new PlugInStatus();
            this.careSuiteButtonPanel = new CareSuiteButtonPanel();
            this.cancelButton = new CareSuiteButton();
  
            this.careSuiteButtonPanel.SuspendLayout();
            this.SuspendLayout();
         
            // 
            // plugInStatus
            // 
            this.plugInStatus.AutoSize = true;
            this.plugInStatus.Dock = DockStyle.Fill;
            this.plugInStatus.Location = new System.Drawing.Point(0, 0);
            this.plugInStatus.Name = "plugInStatus";
            this.plugInStatus.Padding = new Padding(10);
            this.plugInStatus.Size = new System.Drawing.Size(394, 155);
            this.plugInStatus.TabIndex = 2;
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.cancelButton);
            this.careSuiteButtonPanel.Dock = DockStyle.Bottom;
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 100);
            this.careSuiteButtonPanel.Name = "careSuiteButtonPanel";
            this.careSuiteButtonPanel.Padding = new Padding(10);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(394, 55);
            this.careSuiteButtonPanel.TabIndex = 3;
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.Dock = DockStyle.Right;
            this.cancelButton.Location = new System.Drawing.Point(290, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(94, 35);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.HandleCancelButtonClick);
            // 
            // RecoveryDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 155);
            this.Controls.Add(this.careSuiteButtonPanel);
            this.Controls.Add(this.plugInStatus);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecoveryDialogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "USB Recovery";
            this.Load += new System.EventHandler(this.HandleRecoveryDialogViewLoad);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
