namespace Nokia.CareSuite.PlugIns.SupportedProducts
{
    partial class SupportedProductsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.supportedProductsGridView = new System.Windows.Forms.DataGridView();
            this.productDisplayNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.careSuiteButtonPanel1 = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.closeButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.FilterProductTextBox = new System.Windows.Forms.TextBox();
            this.careSuiteLabel1 = new System.Windows.Forms.Label();
            ( (System.ComponentModel.ISupportInitialize)( this.supportedProductsGridView ) ).BeginInit();
            this.careSuiteButtonPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // supportedProductsGridView
            // 
            this.supportedProductsGridView.AllowUserToAddRows = false;
            this.supportedProductsGridView.AllowUserToDeleteRows = false;
            this.supportedProductsGridView.AllowUserToResizeColumns = false;
            this.supportedProductsGridView.AllowUserToResizeRows = false;
            this.supportedProductsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.supportedProductsGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.supportedProductsGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.supportedProductsGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.supportedProductsGridView.CausesValidation = false;
            this.supportedProductsGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.supportedProductsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.supportedProductsGridView.ColumnHeadersVisible = false;
            this.supportedProductsGridView.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.productDisplayNameColumn} );
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb( 189, 229, 244 );
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.supportedProductsGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.supportedProductsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.supportedProductsGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.supportedProductsGridView.Location = new System.Drawing.Point( 8, 41 );
            this.supportedProductsGridView.MultiSelect = false;
            this.supportedProductsGridView.Name = "supportedProductsGridView";
            this.supportedProductsGridView.ReadOnly = true;
            this.supportedProductsGridView.RowHeadersVisible = false;
            this.supportedProductsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.supportedProductsGridView.ShowCellErrors = false;
            this.supportedProductsGridView.ShowEditingIcon = false;
            this.supportedProductsGridView.ShowRowErrors = false;
            this.supportedProductsGridView.Size = new System.Drawing.Size( 402, 221 );
            this.supportedProductsGridView.StandardTab = true;
            this.supportedProductsGridView.TabIndex = 0;
            // 
            // productDisplayNameColumn
            // 
            this.productDisplayNameColumn.HeaderText = "Display Name";
            this.productDisplayNameColumn.Name = "productDisplayNameColumn";
            this.productDisplayNameColumn.ReadOnly = true;
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Controls.Add( this.closeButton );
            this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel1.Location = new System.Drawing.Point( 0, 294 );
            this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            this.careSuiteButtonPanel1.Size = new System.Drawing.Size( 418, 58 );
            this.careSuiteButtonPanel1.TabIndex = 1;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.closeButton.BackColor = System.Drawing.Color.Transparent;
            this.closeButton.ImageDocked = true;
            this.closeButton.Location = new System.Drawing.Point( 317, 11 );
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size( 89, 35 );
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "&Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler( this.HandleCloseButtonClick );
            // 
            // panel1
            // 
            this.panel1.Controls.Add( this.supportedProductsGridView );
            this.panel1.Controls.Add( this.panel2 );
            this.panel1.Controls.Add( this.statusLabel );
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point( 0, 0 );
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding( 8, 8, 8, 32 );
            this.panel1.Size = new System.Drawing.Size( 418, 294 );
            this.panel1.TabIndex = 2;
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point( 11, 272 );
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size( 113, 13 );
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Tag = "";
            this.statusLabel.Text = "0 product(s) supported";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add( this.FilterProductTextBox );
            this.panel2.Controls.Add( this.careSuiteLabel1 );
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point( 8, 8 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 402, 33 );
            this.panel2.TabIndex = 2;
            // 
            // FilterProductTextBox
            // 
            this.FilterProductTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FilterProductTextBox.ForeColor = System.Drawing.Color.Black;
            this.FilterProductTextBox.Location = new System.Drawing.Point( 56, 6 );
            this.FilterProductTextBox.Name = "FilterProductTextBox";
            this.FilterProductTextBox.Size = new System.Drawing.Size( 172, 20 );
            this.FilterProductTextBox.TabIndex = 1;
            this.FilterProductTextBox.TextChanged += new System.EventHandler( this.HandleFilterChanged );
            // 
            // careSuiteLabel1
            // 
            this.careSuiteLabel1.AutoSize = true;
            this.careSuiteLabel1.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.careSuiteLabel1.Location = new System.Drawing.Point( 3, 7 );
            this.careSuiteLabel1.Margin = new System.Windows.Forms.Padding( 0 );
            this.careSuiteLabel1.Name = "careSuiteLabel1";
            this.careSuiteLabel1.Size = new System.Drawing.Size( 34, 15 );
            this.careSuiteLabel1.TabIndex = 0;
            this.careSuiteLabel1.Text = "&Filter";
            // 
            // SupportedProductsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size( 418, 352 );
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.careSuiteButtonPanel1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 200, 200 );
            this.Name = "SupportedProductsView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Supported Products";
            this.Load += new System.EventHandler( this.HandleSupportedProductsViewLoad );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.HandleKeyDown );
            ( (System.ComponentModel.ISupportInitialize)( this.supportedProductsGridView ) ).EndInit();
            this.careSuiteButtonPanel1.ResumeLayout( false );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout( false );
            this.panel2.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion

        private System.Windows.Forms.DataGridView supportedProductsGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn productDisplayNameColumn;
        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel1;
        private System.Windows.Forms.Panel panel1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton closeButton;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox FilterProductTextBox;
        private System.Windows.Forms.Label careSuiteLabel1;
    }
}
