namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs
{
    internal partial class ConfirmationDialog : UI.Controls.CareSuiteForm
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private UI.Controls.Plugin.PluginResult resultPanel;
        private UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel1;
        private UI.Controls.CareSuiteButton ButtonOk;
        private UI.Controls.CareSuiteCheckBox DontShowAgainCheckBox;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfirmationDialog"/> class.
        /// </summary>
        public ConfirmationDialog()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.TypeLabelPrintingIcon;
            this.DontShowAgainCheckBox.Adapter = UI.Controls.CareSuiteCheckBoxAdapter.Instance;
        }

        #endregion

        #region Methods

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.resultPanel = new UI.Controls.Plugin.PluginResult();
            this.careSuiteButtonPanel1 = new UI.Controls.CareSuiteButtonPanel();
            this.DontShowAgainCheckBox = new UI.Controls.CareSuiteCheckBox();
            this.ButtonOk = new UI.Controls.CareSuiteButton();
            this.careSuiteButtonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // resultPanel
            // 
            this.resultPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resultPanel.HeaderLabel = "Result";
            this.resultPanel.Location = new System.Drawing.Point(12, 12);
            this.resultPanel.MessageLabel = "Message.";
            this.resultPanel.Name = "resultPanel";
            this.resultPanel.Size = new System.Drawing.Size(292, 67);
            this.resultPanel.TabIndex = 0;
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Controls.Add(this.DontShowAgainCheckBox);
            this.careSuiteButtonPanel1.Controls.Add(this.ButtonOk);
            this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 93);
            this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            this.careSuiteButtonPanel1.Size = new System.Drawing.Size(316, 55);
            this.careSuiteButtonPanel1.TabIndex = 1;
            // 
            // DontShowAgainCheckBox
            // 
            this.DontShowAgainCheckBox.AutoSize = true;
            this.DontShowAgainCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.DontShowAgainCheckBox.Location = new System.Drawing.Point(12, 20);
            this.DontShowAgainCheckBox.Name = "DontShowAgainCheckBox";
            this.DontShowAgainCheckBox.Size = new System.Drawing.Size(134, 17);
            this.DontShowAgainCheckBox.TabIndex = 0;
            this.DontShowAgainCheckBox.Text = "Do not show this again";
            this.DontShowAgainCheckBox.UseVisualStyleBackColor = false;
            // 
            // ButtonOk
            // 
            this.ButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOk.BackColor = System.Drawing.Color.Transparent;
            this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOk.Location = new System.Drawing.Point(210, 10);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(94, 35);
            this.ButtonOk.TabIndex = 1;
            this.ButtonOk.Text = "OK";
            this.ButtonOk.UseVisualStyleBackColor = false;
            // 
            // ConfirmationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(316, 148);
            this.Controls.Add(this.careSuiteButtonPanel1);
            this.Controls.Add(this.resultPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmationDialog";
            this.ShowCloseButton = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirmation";
            this.careSuiteButtonPanel1.ResumeLayout(false);
            this.careSuiteButtonPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
