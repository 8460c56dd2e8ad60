namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences
{
    public sealed partial class PreferencesEditorView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesEditorView));
            this.mainTabControl = new Nokia.CareSuite.UI.Controls.OrderableTabControl();
            this.applyButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuiteButtonPanel1 = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.okButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuiteButtonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabControl
            // 
            this.mainTabControl.AllowDrop = true;
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainTabControl.Location = new System.Drawing.Point(0, 0);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.Padding = new System.Drawing.Point(6, 6);
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(594, 398);
            this.mainTabControl.TabIndex = 0;
            // 
            // applyButton
            // 
            this.applyButton.BackColor = System.Drawing.Color.Transparent;
            this.applyButton.Enabled = false;
            this.applyButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.applyButton.ImageDocked = true;
            this.applyButton.Location = new System.Drawing.Point(487, 11);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(94, 35);
            this.applyButton.TabIndex = 0;
            this.applyButton.Text = "&Apply";
            this.applyButton.UseVisualStyleBackColor = false;
            this.applyButton.Click += new System.EventHandler(this.HandleApplyButtonClick);
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Controls.Add(this.okButton);
            this.careSuiteButtonPanel1.Controls.Add(this.cancelButton);
            this.careSuiteButtonPanel1.Controls.Add(this.applyButton);
            this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 414);
            this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            this.careSuiteButtonPanel1.Size = new System.Drawing.Size(594, 58);
            this.careSuiteButtonPanel1.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.Transparent;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.ImageDocked = true;
            this.okButton.Location = new System.Drawing.Point(287, 11);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(94, 35);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.HandleOkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.ImageDocked = true;
            this.cancelButton.Location = new System.Drawing.Point(387, 11);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(94, 35);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.HandleCancelButtonClick);
            // 
            // PreferencesEditorView
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(594, 472);
            this.Controls.Add(this.careSuiteButtonPanel1);
            this.Controls.Add(this.mainTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 500);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "PreferencesEditorView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.HandleFormLoaded);
            this.careSuiteButtonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Nokia.CareSuite.UI.Controls.OrderableTabControl mainTabControl;
        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton cancelButton;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton applyButton;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton okButton;
    }
}
