using System.ComponentModel;
using Nokia.CareSuite.UI.Controls;
using System.Drawing;
namespace Nokia.CareSuite.PlugIns.OpenProduct
{
  partial class OpenProductView
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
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
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        this.OpenProductGridView = new System.Windows.Forms.DataGridView();
        this.DisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.careSuiteLabel1 = new System.Windows.Forms.Label();
        this.FilterProductTextBox = new System.Windows.Forms.TextBox();
        this.careSuiteButtonPanel1 = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
        this.careSuiteButton2 = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
        this.careSuiteButton1 = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
        this.panel2 = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.OpenProductGridView)).BeginInit();
        this.careSuiteButtonPanel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // OpenProductGridView
        // 
        this.OpenProductGridView.AllowUserToAddRows = false;
        this.OpenProductGridView.AllowUserToDeleteRows = false;
        this.OpenProductGridView.AllowUserToResizeColumns = false;
        this.OpenProductGridView.AllowUserToResizeRows = false;
        this.OpenProductGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.OpenProductGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        this.OpenProductGridView.BackgroundColor = System.Drawing.SystemColors.Window;
        this.OpenProductGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.OpenProductGridView.CausesValidation = false;
        this.OpenProductGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
        this.OpenProductGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.OpenProductGridView.ColumnHeadersVisible = false;
        this.OpenProductGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DisplayName});
        this.OpenProductGridView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.OpenProductGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        this.OpenProductGridView.Location = new System.Drawing.Point(0, 33);
        this.OpenProductGridView.MultiSelect = false;
        this.OpenProductGridView.Name = "OpenProductGridView";
        this.OpenProductGridView.ReadOnly = true;
        this.OpenProductGridView.RowHeadersVisible = false;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(229)))), ((int)(((byte)(244)))));
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
        this.OpenProductGridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
        this.OpenProductGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.OpenProductGridView.ShowCellErrors = false;
        this.OpenProductGridView.ShowEditingIcon = false;
        this.OpenProductGridView.ShowRowErrors = false;
        this.OpenProductGridView.Size = new System.Drawing.Size(385, 193);
        this.OpenProductGridView.StandardTab = true;
        this.OpenProductGridView.TabIndex = 1;
        this.OpenProductGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HandleProductCellDoubleClick);
        this.OpenProductGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.HandleProductGridViewRowEnter);
        // 
        // DisplayName
        // 
        this.DisplayName.HeaderText = "DisplayName";
        this.DisplayName.Name = "DisplayName";
        this.DisplayName.ReadOnly = true;
        // 
        // careSuiteLabel1
        // 
        this.careSuiteLabel1.AutoSize = true;
        this.careSuiteLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        this.careSuiteLabel1.Location = new System.Drawing.Point(9, 6);
        this.careSuiteLabel1.Margin = new System.Windows.Forms.Padding(0);
        this.careSuiteLabel1.Name = "careSuiteLabel1";
        this.careSuiteLabel1.Size = new System.Drawing.Size(34, 15);
        this.careSuiteLabel1.TabIndex = 0;
        this.careSuiteLabel1.Text = "&Filter";
        // 
        // FilterProductTextBox
        // 
        this.FilterProductTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.FilterProductTextBox.Location = new System.Drawing.Point(57, 4);
        this.FilterProductTextBox.Name = "FilterProductTextBox";
        this.FilterProductTextBox.Size = new System.Drawing.Size(172, 20);
        this.FilterProductTextBox.TabIndex = 1;
        this.FilterProductTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleFilterTextBoxChanged);
        // 
        // careSuiteButtonPanel1
        // 
        this.careSuiteButtonPanel1.Controls.Add(this.careSuiteButton2);
        this.careSuiteButtonPanel1.Controls.Add(this.careSuiteButton1);
        this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 226);
        this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
        this.careSuiteButtonPanel1.Size = new System.Drawing.Size(385, 58);
        this.careSuiteButtonPanel1.TabIndex = 2;
        // 
        // careSuiteButton2
        // 
        this.careSuiteButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.careSuiteButton2.BackColor = System.Drawing.Color.Transparent;
        this.careSuiteButton2.Location = new System.Drawing.Point(192, 11);
        this.careSuiteButton2.Name = "careSuiteButton2";
        this.careSuiteButton2.Size = new System.Drawing.Size(94, 35);
        this.careSuiteButton2.TabIndex = 0;
        this.careSuiteButton2.Text = "&Open";
        this.careSuiteButton2.UseVisualStyleBackColor = false;
        this.careSuiteButton2.Click += new System.EventHandler(this.HandleOpenProductClick);
        // 
        // careSuiteButton1
        // 
        this.careSuiteButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.careSuiteButton1.BackColor = System.Drawing.Color.Transparent;
        this.careSuiteButton1.Location = new System.Drawing.Point(284, 11);
        this.careSuiteButton1.Name = "careSuiteButton1";
        this.careSuiteButton1.Size = new System.Drawing.Size(89, 35);
        this.careSuiteButton1.TabIndex = 1;
        this.careSuiteButton1.Text = "&Cancel";
        this.careSuiteButton1.UseVisualStyleBackColor = true;
        this.careSuiteButton1.Click += new System.EventHandler(this.HandleCloseButtonClick);
        // 
        // panel2
        // 
        this.panel2.BackColor = System.Drawing.Color.White;
        this.panel2.Controls.Add(this.FilterProductTextBox);
        this.panel2.Controls.Add(this.careSuiteLabel1);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel2.Location = new System.Drawing.Point(0, 0);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(385, 33);
        this.panel2.TabIndex = 0;
        // 
        // OpenProductView
        // 
        this.ClientSize = new System.Drawing.Size(385, 284);
        this.Controls.Add(this.OpenProductGridView);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.careSuiteButtonPanel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(393, 310);
        this.Name = "OpenProductView";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Open Product";
        this.Load += new System.EventHandler(this.HandleOpenProductViewLoad);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.OpenProductGridView)).EndInit();
        this.careSuiteButtonPanel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private CareSuiteButtonPanel careSuiteButtonPanel1;
    private CareSuiteButton careSuiteButton1;
    private System.Windows.Forms.DataGridView OpenProductGridView;
    private System.Windows.Forms.DataGridViewTextBoxColumn DisplayName;
    private System.Windows.Forms.TextBox FilterProductTextBox;
    private CareSuiteButton careSuiteButton2;
    private System.Windows.Forms.Label careSuiteLabel1;
    private System.Windows.Forms.Panel panel2;
  }
}
