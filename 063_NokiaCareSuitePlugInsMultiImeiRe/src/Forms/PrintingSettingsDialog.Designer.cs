namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Forms
{
    partial class PrintingSettingsDialog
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintingSettingsDialog));
            this.SizeLabel = new System.Windows.Forms.Label();
            this.LabelForPrintingComboBox = new System.Windows.Forms.ComboBox();
            this.PropertiesButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.OffsetLabel = new System.Windows.Forms.Label();
            this.XOffsetLabel = new System.Windows.Forms.Label();
            this.XOffsetUnitLabel = new System.Windows.Forms.Label();
            this.YOffsetLabel = new System.Windows.Forms.Label();
            this.YOffsetUnitLabel = new System.Windows.Forms.Label();
            this.CareSuiteButtonPanel = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.CancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.OKButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.SelectPrinterLabel = new System.Windows.Forms.Label();
            this.HeightUnitLabel = new System.Windows.Forms.Label();
            this.HeightLabel = new System.Windows.Forms.Label();
            this.WidthUnitLabel = new System.Windows.Forms.Label();
            this.WidthLabel = new System.Windows.Forms.Label();
            this.WidthUpDown = new System.Windows.Forms.NumericUpDown();
            this.HeightUpDown = new System.Windows.Forms.NumericUpDown();
            this.XOffsetUpDown = new System.Windows.Forms.NumericUpDown();
            this.YOffsetUpDown = new System.Windows.Forms.NumericUpDown();
            this.RestoreButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.CareSuiteButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WidthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeightUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XOffsetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YOffsetUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // SizeLabel
            // 
            this.SizeLabel.AutoSize = true;
            this.SizeLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SizeLabel.Location = new System.Drawing.Point(11, 159);
            this.SizeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SizeLabel.Name = "SizeLabel";
            this.SizeLabel.Size = new System.Drawing.Size(88, 19);
            this.SizeLabel.TabIndex = 0;
            this.SizeLabel.Text = "Label Size";
            // 
            // LabelForPrintingComboBox
            // 
            this.LabelForPrintingComboBox.AllowDrop = true;
            this.LabelForPrintingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelForPrintingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LabelForPrintingComboBox.Location = new System.Drawing.Point(97, 23);
            this.LabelForPrintingComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.LabelForPrintingComboBox.Name = "LabelForPrintingComboBox";
            this.LabelForPrintingComboBox.Size = new System.Drawing.Size(200, 21);
            this.LabelForPrintingComboBox.TabIndex = 0;
            this.LabelForPrintingComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPrinterSelectionChanged);
            // 
            // PropertiesButton
            // 
            this.PropertiesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PropertiesButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PropertiesButton.BackColor = System.Drawing.Color.Transparent;
            this.PropertiesButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.PropertiesButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.PropertiesButton.Location = new System.Drawing.Point(300, 15);
            this.PropertiesButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.PropertiesButton.MinimumSize = new System.Drawing.Size(40, 35);
            this.PropertiesButton.Name = "PropertiesButton";
            this.PropertiesButton.Size = new System.Drawing.Size(94, 35);
            this.PropertiesButton.TabIndex = 1;
            this.PropertiesButton.Text = "&Properties...";
            this.PropertiesButton.UseVisualStyleBackColor = true;
            // 
            // OffsetLabel
            // 
            this.OffsetLabel.AutoSize = true;
            this.OffsetLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OffsetLabel.Location = new System.Drawing.Point(11, 63);
            this.OffsetLabel.Margin = new System.Windows.Forms.Padding(0);
            this.OffsetLabel.Name = "OffsetLabel";
            this.OffsetLabel.Size = new System.Drawing.Size(100, 19);
            this.OffsetLabel.TabIndex = 0;
            this.OffsetLabel.Text = "Label Offset";
            // 
            // XOffsetLabel
            // 
            this.XOffsetLabel.AutoSize = true;
            this.XOffsetLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.XOffsetLabel.Location = new System.Drawing.Point(12, 97);
            this.XOffsetLabel.Name = "XOffsetLabel";
            this.XOffsetLabel.Size = new System.Drawing.Size(50, 15);
            this.XOffsetLabel.TabIndex = 0;
            this.XOffsetLabel.Text = "X offset:";
            // 
            // XOffsetUnitLabel
            // 
            this.XOffsetUnitLabel.AutoSize = true;
            this.XOffsetUnitLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.XOffsetUnitLabel.Location = new System.Drawing.Point(159, 97);
            this.XOffsetUnitLabel.Name = "XOffsetUnitLabel";
            this.XOffsetUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.XOffsetUnitLabel.TabIndex = 0;
            this.XOffsetUnitLabel.Text = "mm";
            // 
            // YOffsetLabel
            // 
            this.YOffsetLabel.AutoSize = true;
            this.YOffsetLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.YOffsetLabel.Location = new System.Drawing.Point(12, 123);
            this.YOffsetLabel.Name = "YOffsetLabel";
            this.YOffsetLabel.Size = new System.Drawing.Size(50, 15);
            this.YOffsetLabel.TabIndex = 0;
            this.YOffsetLabel.Text = "Y offset:";
            // 
            // YOffsetUnitLabel
            // 
            this.YOffsetUnitLabel.AutoSize = true;
            this.YOffsetUnitLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.YOffsetUnitLabel.Location = new System.Drawing.Point(159, 123);
            this.YOffsetUnitLabel.Name = "YOffsetUnitLabel";
            this.YOffsetUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.YOffsetUnitLabel.TabIndex = 0;
            this.YOffsetUnitLabel.Text = "mm";
            // 
            // CareSuiteButtonPanel
            // 
            this.CareSuiteButtonPanel.Controls.Add(this.CancelButton);
            this.CareSuiteButtonPanel.Controls.Add(this.OKButton);
            this.CareSuiteButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CareSuiteButtonPanel.Location = new System.Drawing.Point(0, 271);
            this.CareSuiteButtonPanel.Margin = new System.Windows.Forms.Padding(0);
            this.CareSuiteButtonPanel.Name = "CareSuiteButtonPanel";
            this.CareSuiteButtonPanel.Size = new System.Drawing.Size(413, 59);
            this.CareSuiteButtonPanel.TabIndex = 7;
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.CancelButton.Location = new System.Drawing.Point(300, 10);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.CancelButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.CancelButton.MinimumSize = new System.Drawing.Size(40, 35);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(94, 35);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "&Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OKButton.BackColor = System.Drawing.Color.Transparent;
            this.OKButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.OKButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.OKButton.Location = new System.Drawing.Point(196, 10);
            this.OKButton.Margin = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.OKButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.OKButton.MinimumSize = new System.Drawing.Size(40, 35);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(94, 35);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // SelectPrinterLabel
            // 
            this.SelectPrinterLabel.AutoSize = true;
            this.SelectPrinterLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SelectPrinterLabel.Location = new System.Drawing.Point(12, 25);
            this.SelectPrinterLabel.Name = "SelectPrinterLabel";
            this.SelectPrinterLabel.Size = new System.Drawing.Size(82, 15);
            this.SelectPrinterLabel.TabIndex = 6;
            this.SelectPrinterLabel.Text = "Select printer:";
            // 
            // HeightUnitLabel
            // 
            this.HeightUnitLabel.AutoSize = true;
            this.HeightUnitLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.HeightUnitLabel.Location = new System.Drawing.Point(159, 222);
            this.HeightUnitLabel.Name = "HeightUnitLabel";
            this.HeightUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.HeightUnitLabel.TabIndex = 10;
            this.HeightUnitLabel.Text = "mm";
            // 
            // HeightLabel
            // 
            this.HeightLabel.AutoSize = true;
            this.HeightLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.HeightLabel.Location = new System.Drawing.Point(12, 222);
            this.HeightLabel.Name = "HeightLabel";
            this.HeightLabel.Size = new System.Drawing.Size(46, 15);
            this.HeightLabel.TabIndex = 12;
            this.HeightLabel.Text = "Height:";
            // 
            // WidthUnitLabel
            // 
            this.WidthUnitLabel.AutoSize = true;
            this.WidthUnitLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.WidthUnitLabel.Location = new System.Drawing.Point(159, 196);
            this.WidthUnitLabel.Name = "WidthUnitLabel";
            this.WidthUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.WidthUnitLabel.TabIndex = 7;
            this.WidthUnitLabel.Text = "mm";
            // 
            // WidthLabel
            // 
            this.WidthLabel.AutoSize = true;
            this.WidthLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.WidthLabel.Location = new System.Drawing.Point(12, 196);
            this.WidthLabel.Name = "WidthLabel";
            this.WidthLabel.Size = new System.Drawing.Size(41, 15);
            this.WidthLabel.TabIndex = 9;
            this.WidthLabel.Text = "Width:";
            // 
            // WidthUpDown
            // 
            this.WidthUpDown.DecimalPlaces = 2;
            this.WidthUpDown.Location = new System.Drawing.Point(70, 195);
            this.WidthUpDown.Maximum = new decimal(new int[] {
            210,
            0,
            0,
            0});
            this.WidthUpDown.Name = "WidthUpDown";
            this.WidthUpDown.Size = new System.Drawing.Size(83, 20);
            this.WidthUpDown.TabIndex = 4;
            this.WidthUpDown.ValueChanged += new System.EventHandler(this.WidthUpDown_ValueChanged);
            // 
            // HeightUpDown
            // 
            this.HeightUpDown.DecimalPlaces = 2;
            this.HeightUpDown.Location = new System.Drawing.Point(70, 221);
            this.HeightUpDown.Maximum = new decimal(new int[] {
            297,
            0,
            0,
            0});
            this.HeightUpDown.Name = "HeightUpDown";
            this.HeightUpDown.Size = new System.Drawing.Size(83, 20);
            this.HeightUpDown.TabIndex = 5;
            this.HeightUpDown.ValueChanged += new System.EventHandler(this.HeightUpDown_ValueChanged);
            // 
            // XOffsetUpDown
            // 
            this.XOffsetUpDown.DecimalPlaces = 2;
            this.XOffsetUpDown.Location = new System.Drawing.Point(70, 96);
            this.XOffsetUpDown.Maximum = new decimal(new int[] {
            210,
            0,
            0,
            0});
            this.XOffsetUpDown.Name = "XOffsetUpDown";
            this.XOffsetUpDown.Size = new System.Drawing.Size(83, 20);
            this.XOffsetUpDown.TabIndex = 2;
            // 
            // YOffsetUpDown
            // 
            this.YOffsetUpDown.DecimalPlaces = 2;
            this.YOffsetUpDown.Location = new System.Drawing.Point(70, 122);
            this.YOffsetUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.YOffsetUpDown.Name = "YOffsetUpDown";
            this.YOffsetUpDown.Size = new System.Drawing.Size(83, 20);
            this.YOffsetUpDown.TabIndex = 3;
            // 
            // RestoreButton
            // 
            this.RestoreButton.BackColor = System.Drawing.Color.Transparent;
            this.RestoreButton.Location = new System.Drawing.Point(205, 201);
            this.RestoreButton.Name = "RestoreButton";
            this.RestoreButton.Size = new System.Drawing.Size(135, 35);
            this.RestoreButton.TabIndex = 6;
            this.RestoreButton.Text = "Restore to default";
            this.RestoreButton.UseVisualStyleBackColor = true;
            this.RestoreButton.Click += new System.EventHandler(this.RestoreButton_Click);
            // 
            // PrintingSettingsDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            base.CancelButton = this.CancelButton;
            this.ClientSize = new System.Drawing.Size(413, 330);
            this.Controls.Add(this.RestoreButton);
            this.Controls.Add(this.YOffsetUpDown);
            this.Controls.Add(this.XOffsetUpDown);
            this.Controls.Add(this.HeightUpDown);
            this.Controls.Add(this.WidthUpDown);
            this.Controls.Add(this.HeightUnitLabel);
            this.Controls.Add(this.HeightLabel);
            this.Controls.Add(this.WidthUnitLabel);
            this.Controls.Add(this.WidthLabel);
            this.Controls.Add(this.SelectPrinterLabel);
            this.Controls.Add(this.LabelForPrintingComboBox);
            this.Controls.Add(this.PropertiesButton);
            this.Controls.Add(this.SizeLabel);
            this.Controls.Add(this.OffsetLabel);
            this.Controls.Add(this.YOffsetUnitLabel);
            this.Controls.Add(this.YOffsetLabel);
            this.Controls.Add(this.XOffsetUnitLabel);
            this.Controls.Add(this.XOffsetLabel);
            this.Controls.Add(this.CareSuiteButtonPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(421, 364);
            this.Name = "PrintingSettingsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Printing Settings";
            this.CareSuiteButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WidthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeightUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XOffsetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YOffsetUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label SizeLabel;
        private System.Windows.Forms.ComboBox LabelForPrintingComboBox;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton PropertiesButton;
        private System.Windows.Forms.Label OffsetLabel;
        private System.Windows.Forms.Label XOffsetLabel;
        private System.Windows.Forms.Label XOffsetUnitLabel;
        private System.Windows.Forms.Label YOffsetLabel;
        private System.Windows.Forms.Label YOffsetUnitLabel;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton CancelButton;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton OKButton;
        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel CareSuiteButtonPanel;
        private System.Windows.Forms.Label SelectPrinterLabel;
        private System.Windows.Forms.Label HeightUnitLabel;
        private System.Windows.Forms.Label HeightLabel;
        private System.Windows.Forms.Label WidthUnitLabel;
        private System.Windows.Forms.Label WidthLabel;
        private System.Windows.Forms.NumericUpDown WidthUpDown;
        private System.Windows.Forms.NumericUpDown HeightUpDown;
        private System.Windows.Forms.NumericUpDown XOffsetUpDown;
        private System.Windows.Forms.NumericUpDown YOffsetUpDown;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton RestoreButton;
    }
}
