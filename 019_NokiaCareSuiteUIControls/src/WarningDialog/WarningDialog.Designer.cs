using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls.WarningDialog
{
    /// <summary>
    /// Dialog that shows a warning text with OK or Yes/No buttons.
    /// </summary>
    public partial class WarningDialog : CareSuiteForm
    {
        #region Enums
        /// <summary>
        /// Buttons shown in the WarningDialog.
        /// </summary>
        public enum WarningDialogButtons
        {
            Ok,

            YesNo
        }
        #endregion

        #region Data_Members
        private bool m_bAreDetailsVisible;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton careSuiteButton1;
        private System.Windows.Forms.Label label1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton careSuiteButton2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        #endregion

        #region Constructors
        public WarningDialog( String dialogTitle, String warningText,
                                 System.Drawing.Icon DialogIcon )
        {
            InitializeComponent();
            SetDataToUI( dialogTitle, warningText, null,
                            WarningDialogButtons.Ok, DialogIcon );
        }

        public WarningDialog( String dialogTitle, String warningText )
        {
            InitializeComponent();
            SetDataToUI( dialogTitle, warningText, null, WarningDialogButtons.Ok, null );
        }

        public WarningDialog( String dialogTitle, String errorText,
                                 WarningDialogButtons buttons ) 
        {
            InitializeComponent();
            SetDataToUI( dialogTitle, errorText, null,
                            buttons, null );
        }
        #endregion

        #region Private_Methods
        private void SetDataToUI( String dialogTitle, String warningText,
                            String warningDetails, WarningDialogButtons buttons,
                                System.Drawing.Icon DialogIcon )
        {
            // hide details
            ShowRowOfDetails( false );

            if( DialogIcon == null )
            {
                try
                {
                    if (null != Owner)
                    {
                        this.Icon = Owner.Icon;
                    }
                    else if (0 < System.Windows.Forms.Application.OpenForms.Count)
                    {
                        this.Icon = System.Windows.Forms.Application.OpenForms[0].Icon;
                    }
                }
                catch {}
            }

            this.pictureBox1.Image = Resources.Warning_Icon.ToBitmap();

            // OK
            if( buttons == WarningDialogButtons.Ok )
            {
                this.careSuiteButton1.Text = Resources.CareSuiteErrorDialog_Ok_Button_Text;
                this.careSuiteButton1.Select();
            }
            // YES - NO
            else if( buttons == WarningDialogButtons.YesNo )
            {
                this.careSuiteButton2.Text = Resources.CareSuiteClosingDialog_Button_Yes_Text;
                this.careSuiteButton1.Text = Resources.CareSuiteClosingDialog_Button_No_Text;
                this.careSuiteButton2.Visible = true;
                this.careSuiteButton2.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.careSuiteButton1.DialogResult = System.Windows.Forms.DialogResult.No;
                this.careSuiteButton1.Select();
            }

            this.Text = dialogTitle;
            this.label1.Text = warningText;

            if( DialogIcon != null )
            {
                this.Icon = DialogIcon;
            }

            // events
            careSuiteButton1.Click += new EventHandler( button1_Click );
            careSuiteButton2.Click += new EventHandler( button2_Click );
            checkBox1.Click += new EventHandler( checkBox1_Click );
        }
        #endregion

        #region Event_Handlers
        //-----------------------------------------------------------
        // Name:    button1_Click
        // Purpose: button1 closes the WarningDialog
        // Return:  -
        // Param:   -
        //-----------------------------------------------------------
        private void button1_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        private void button2_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        //-----------------------------------------------------------
        // Name:    checkBox1_Click
        // Purpose: Show details of WarningDialog
        // Return:  -
        // Param:   -
        //-----------------------------------------------------------
        private void checkBox1_Click( object sender, EventArgs e )
        {
            if( m_bAreDetailsVisible )
            {
                // Hide details
                this.textBox1.Visible = false;
                ShowRowOfDetails( false );
                this.textBox1.Size = new System.Drawing.Size( 344, 0 );
            }
            else
            {
                // Show details
                this.textBox1.Visible = true;
                ShowRowOfDetails( true );
                this.textBox1.Size = new System.Drawing.Size( 344, 64 );
            }

            m_bAreDetailsVisible = !m_bAreDetailsVisible;
        }

        //-----------------------------------------------------------
        // Name:    ShowRowOfDetails
        // Purpose: Show or hide the row of details
        // Return:  -
        // Param:    bShow
        //-----------------------------------------------------------
        private void ShowRowOfDetails( Boolean bShow )
        {
            this.SuspendLayout();

            this.tableLayoutPanel1.SuspendLayout();
            this.pictureBox1.SuspendLayout();
            this.label1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.checkBox1.SuspendLayout();
            this.careSuiteButton1.SuspendLayout();
            this.careSuiteButton2.SuspendLayout();

            this.tableLayoutPanel1.Controls.Clear();
            this.tableLayoutPanel1.RowStyles.Clear();
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 30F ) );
            this.tableLayoutPanel1.Controls.Add( this.tableLayoutPanel2, 0, 0 );
            
            if( bShow )
            {
                this.tableLayoutPanel1.Controls.Add( this.textBox1, 0, 1 );
                this.tableLayoutPanel1.Controls.Add( this.panel1, 0, 2 );
                this.tableLayoutPanel1.Controls.Add( this.panel2, 0, 3 );
                tableLayoutPanel1.RowCount = 4;
            }
            else
            {
                this.tableLayoutPanel1.Controls.Add( this.panel1, 0, 1 );
                this.tableLayoutPanel1.Controls.Add( this.panel2, 0, 2 );
                tableLayoutPanel1.RowCount = 3;
            }

            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            
            if( bShow )
            {
                this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 85F ) );
                this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 54F ) );
                this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 10F ) );
            }
            else
            {
                this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 54F ) );
                this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 10F ) );
            }

            this.tableLayoutPanel1.TabIndex = 0;

            this.tableLayoutPanel2.ResumeLayout();
            this.checkBox1.ResumeLayout();
            this.careSuiteButton1.ResumeLayout();
            this.careSuiteButton2.ResumeLayout();
            this.panel1.ResumeLayout();
            this.label1.ResumeLayout();
            this.pictureBox1.ResumeLayout();
            this.tableLayoutPanel1.ResumeLayout();
            this.ResumeLayout();
        }

        //
        // Pressing <ESC> closes the dialog.
        //
        private void WarningDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode).Equals(System.Windows.Forms.Keys.Escape))
            {
                this.Close();
            }
        }
        #endregion

        #region Designer_Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.careSuiteButton2 = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.careSuiteButton1 = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.MaximumSize = new System.Drawing.Size( 38, 600 );
            this.pictureBox1.MinimumSize = new System.Drawing.Size( 38, 45 );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.MaximumSize = new System.Drawing.Size( 276, 500 );
            this.label1.MinimumSize = new System.Drawing.Size( 276, 60 );
            this.label1.Name = "label1";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.TabStop = false;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WarningDialog_KeyDown);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.careSuiteButton2);
            this.panel1.Controls.Add(this.careSuiteButton1);
            this.panel1.Name = "panel1";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WarningDialog_KeyDown);
            // 
            // careSuiteButton2
            // 
            resources.ApplyResources(this.careSuiteButton2, "careSuiteButton2");
            this.careSuiteButton2.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.careSuiteButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.careSuiteButton2.MaximumSize = new System.Drawing.Size(10000, 35);
            this.careSuiteButton2.MinimumSize = new System.Drawing.Size(75, 35);
            this.careSuiteButton2.Name = "careSuiteButton2";
            this.careSuiteButton2.UseVisualStyleBackColor = true;
            this.careSuiteButton2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WarningDialog_KeyDown);
            // 
            // careSuiteButton1
            // 
            resources.ApplyResources(this.careSuiteButton1, "careSuiteButton1");
            this.careSuiteButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.careSuiteButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.careSuiteButton1.MaximumSize = new System.Drawing.Size(10000, 35);
            this.careSuiteButton1.MinimumSize = new System.Drawing.Size(75, 35);
            this.careSuiteButton1.Name = "careSuiteButton1";
            this.careSuiteButton1.UseVisualStyleBackColor = true;
            this.careSuiteButton1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WarningDialog_KeyDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningDialog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WarningDialog_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
