namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.ProductCodeChangeDialog
{
    partial class ProductCodeChangeDialogView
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductCodeChangeDialogView));
            this.plugInStatus = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            this.careSuiteButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuiteButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // plugInStatus
            // 
            this.plugInStatus.AutoSize = true;
            this.plugInStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plugInStatus.Location = new System.Drawing.Point(0, 0);
            this.plugInStatus.Name = "plugInStatus";
            this.plugInStatus.Padding = new System.Windows.Forms.Padding(10);
            this.plugInStatus.Size = new System.Drawing.Size(394, 155);
            this.plugInStatus.TabIndex = 2;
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
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelButton.ImageDocked = true;
            this.cancelButton.Location = new System.Drawing.Point(290, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(94, 35);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.HandleCancelButtonClick);
            // 
            // ProductCodeChangeDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 155);
            this.Controls.Add(this.careSuiteButtonPanel);
            this.Controls.Add(this.plugInStatus);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProductCodeChangeDialogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Language Package Change";
            this.Load += new System.EventHandler(this.HandleProductCodeChangeDialogViewLoad);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Nokia.CareSuite.UI.Controls.PlugInStatus plugInStatus;
        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton cancelButton;

    }
}
