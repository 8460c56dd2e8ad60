using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.PlugIns.SirrahRefurbish.Properties;
namespace Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog
{
    public partial class RefurbishDialogView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefurbishDialogView));
            this.status = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuiteButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.careSuiteButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.AutoSize = true;
            this.status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.status.Location = new System.Drawing.Point(0, 0);
            this.status.Name = "status";
            this.status.Padding = new System.Windows.Forms.Padding(10);
            this.status.Size = new System.Drawing.Size(394, 100);
            this.status.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelButton.Location = new System.Drawing.Point(290, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(94, 35);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.HandleCancelButtonClick);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.cancelButton);
            this.careSuiteButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 100);
            this.careSuiteButtonPanel.Name = "careSuiteButtonPanel";
            this.careSuiteButtonPanel.Padding = new System.Windows.Forms.Padding(10);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(394, 55);
            this.careSuiteButtonPanel.TabIndex = 3;
            // 
            // RefurbishDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 155);
            this.Controls.Add(this.status);
            this.Controls.Add(this.careSuiteButtonPanel);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RefurbishDialogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Refurbish";
            this.Load += new System.EventHandler(this.HandleRefurbishDialogViewLoad);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Nokia.CareSuite.UI.Controls.PlugInStatus status;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton cancelButton;
        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel;
    }
}
