namespace Nokia.CareSuite.PlugIns.FeatureSupport
{
	partial class FeatureSupportView
	{
		private System.ComponentModel.IContainer components = null;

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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.careSuiteButtonPanel1 = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
			this.okButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
			this.cancelButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
			this.closeButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.featuresGridView = new System.Windows.Forms.DataGridView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.clearForcedSupportButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
			this.availableFeatureImplementationsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.supportedColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.forceColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dummyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.careSuiteButtonPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.featuresGridView)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// careSuiteButtonPanel1
			// 
			this.careSuiteButtonPanel1.Controls.Add(this.okButton);
			this.careSuiteButtonPanel1.Controls.Add(this.cancelButton);
			this.careSuiteButtonPanel1.Controls.Add(this.closeButton);
			this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 374);
			this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
			this.careSuiteButtonPanel1.Size = new System.Drawing.Size(508, 58);
			this.careSuiteButtonPanel1.TabIndex = 2;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.BackColor = System.Drawing.Color.Transparent;
			this.okButton.ImageDocked = true;
			this.okButton.Location = new System.Drawing.Point(226, 11);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(89, 35);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "&OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.HandleOkButtonClick);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.BackColor = System.Drawing.Color.Transparent;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ImageDocked = true;
			this.cancelButton.Location = new System.Drawing.Point(321, 11);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(89, 35);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.HandleCancelButtonClick);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.BackColor = System.Drawing.Color.Transparent;
			this.closeButton.ImageDocked = true;
			this.closeButton.Location = new System.Drawing.Point(416, 11);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(89, 35);
			this.closeButton.TabIndex = 0;
			this.closeButton.Text = "&Apply";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.HandleApplyButtonClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.featuresGridView);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(8);
			this.panel1.Size = new System.Drawing.Size(508, 333);
			this.panel1.TabIndex = 3;
			// 
			// featuresGridView
			// 
			this.featuresGridView.AllowUserToAddRows = false;
			this.featuresGridView.AllowUserToDeleteRows = false;
			this.featuresGridView.AllowUserToResizeRows = false;
			this.featuresGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.featuresGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			this.featuresGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.featuresGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.featuresGridView.CausesValidation = false;
			this.featuresGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(229)))), ((int)(((byte)(244)))));
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.featuresGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.featuresGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.featuresGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.availableFeatureImplementationsColumn,
            this.supportedColumn,
            this.forceColumn,
            this.dummyColumn});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(229)))), ((int)(((byte)(244)))));
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.featuresGridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.featuresGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.featuresGridView.Location = new System.Drawing.Point(8, 8);
			this.featuresGridView.MultiSelect = false;
			this.featuresGridView.Name = "featuresGridView";
			this.featuresGridView.RowHeadersVisible = false;
			this.featuresGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.featuresGridView.ShowCellErrors = false;
			this.featuresGridView.ShowEditingIcon = false;
			this.featuresGridView.ShowRowErrors = false;
			this.featuresGridView.Size = new System.Drawing.Size(492, 317);
			this.featuresGridView.TabIndex = 0;
			this.featuresGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.HandleGridViewDataError);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.clearForcedSupportButton);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 333);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(508, 41);
			this.panel2.TabIndex = 1;
			// 
			// clearForcedSupportButton
			// 
			this.clearForcedSupportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.clearForcedSupportButton.BackColor = System.Drawing.Color.Transparent;
			this.clearForcedSupportButton.ImageDocked = true;
			this.clearForcedSupportButton.Location = new System.Drawing.Point(369, 3);
			this.clearForcedSupportButton.Name = "clearForcedSupportButton";
			this.clearForcedSupportButton.Size = new System.Drawing.Size(136, 35);
			this.clearForcedSupportButton.TabIndex = 0;
			this.clearForcedSupportButton.Text = "Clear &Forced Support";
			this.clearForcedSupportButton.UseVisualStyleBackColor = true;
			this.clearForcedSupportButton.Click += new System.EventHandler(this.HandleClearForcedSupportButtonClick);
			// 
			// availableFeatureImplementationsColumn
			// 
			this.availableFeatureImplementationsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.availableFeatureImplementationsColumn.DefaultCellStyle = dataGridViewCellStyle3;
			this.availableFeatureImplementationsColumn.HeaderText = "Available Implementations";
			this.availableFeatureImplementationsColumn.Name = "availableFeatureImplementationsColumn";
			this.availableFeatureImplementationsColumn.ReadOnly = true;
			this.availableFeatureImplementationsColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.availableFeatureImplementationsColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.availableFeatureImplementationsColumn.Width = 270;
			// 
			// supportedColumn
			// 
			this.supportedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.supportedColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.supportedColumn.FillWeight = 8.082114F;
			this.supportedColumn.HeaderText = "Selected Implementation";
			this.supportedColumn.Name = "supportedColumn";
			this.supportedColumn.ReadOnly = true;
			this.supportedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.supportedColumn.Width = 150;
			// 
			// forceColumn
			// 
			this.forceColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.forceColumn.HeaderText = "Force";
			this.forceColumn.Name = "forceColumn";
			this.forceColumn.Width = 60;
			// 
			// dummyColumn
			// 
			this.dummyColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dummyColumn.FillWeight = 7.14631F;
			this.dummyColumn.HeaderText = "";
			this.dummyColumn.Name = "dummyColumn";
			this.dummyColumn.ReadOnly = true;
			// 
			// FeatureSupportView
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(508, 432);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.careSuiteButtonPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 200);
			this.Name = "FeatureSupportView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Feature Manager";
			this.Load += new System.EventHandler(this.HandleFeatureSupportViewLoad);
			this.careSuiteButtonPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.featuresGridView)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel1;
		private Nokia.CareSuite.UI.Controls.CareSuiteButton closeButton;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DataGridView featuresGridView;
		private System.Windows.Forms.Panel panel2;
		private Nokia.CareSuite.UI.Controls.CareSuiteButton clearForcedSupportButton;
		private Nokia.CareSuite.UI.Controls.CareSuiteButton okButton;
		private Nokia.CareSuite.UI.Controls.CareSuiteButton cancelButton;
		private System.Windows.Forms.DataGridViewTextBoxColumn availableFeatureImplementationsColumn;
		private System.Windows.Forms.DataGridViewImageColumn supportedColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn forceColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn dummyColumn;
	}
}
