//*************************************************************************
//
// IMPLEMENTATION CLASS
// ====================
// CancelDialog (deriving from Form)
//
//*************************************************************************

#region Using Directives

using System;
using System.Globalization;
using System.Windows.Forms;

using Nokia.CareSuite.WinForms;

#endregion


namespace Nokia.CareSuite.WinForms.Forms
{
    /// <summary>
    /// This dialog appears to notify the user that the plug-in is shutting down.
    /// </summary>
    public sealed class CancelDialog : CareSuiteForm
    {
        //=================================================================
        // Members
        //=================================================================
        private ChoiceCode m_ReturnValue;



        //=================================================================
        // Designer generated code
        //=================================================================
        #region Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButton buttonOk;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButtonPanel buttonPanel;


        //=================================================================
        // Dispose()
        //=================================================================

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
              
        #endregion




        //=================================================================
        // Methods
        //=================================================================


        //------------------------------------------------------------------
        // ShowDialog()
        //------------------------------------------------------------------
        public new ChoiceCode ShowDialog()
        {
            // base.ShowDialog blocks until the dialog closes, and its DialogResult is discarded.
            // The caller gets m_ReturnValue, which only the button and Escape set to Ok; closing
            // any other way leaves the field at its default.
            base.ShowDialog();
            return m_ReturnValue;
        }

        #region Designer generated code
        //------------------------------------------------------------------
        // InitializeComponent()
        //------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CancelDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOk = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.buttonPanel = new Nokia.CareSuite.WinForms.Controls.CareSuiteButtonPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonPanel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Layout += new System.Windows.Forms.LayoutEventHandler(this.tableLayoutPanel1_Layout);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.TextChanged += new System.EventHandler(this.label1_TextChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.buttonOk);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.BackColor = System.Drawing.Color.Transparent;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.buttonOk.Image = null;
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOk.MaximumSize = new System.Drawing.Size(10000, 3);
            this.buttonOk.MinimumSize = new System.Drawing.Size(94, 34);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonPanel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonPanel, 2);
            this.buttonPanel.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // CancelDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CancelDialog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CancelDialog_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        //------------------------------------------------------------------
        // CancelDialog() - ctor
        //------------------------------------------------------------------
        public CancelDialog(string plugInName)
        {
            // Must run before the code below, which assigns to buttonOk, pictureBox1 and label1.
            InitializeComponent();

            #region Try to set plug-in owner's icon

            // try to set dialog's icon
            if (Owner != null)
            {
                // Uses the owner's icon first, then the first open form's icon, and otherwise
                // hides the icon.
                Icon = Owner.Icon;
                ShowIcon = true;
            }
            else if (Application.OpenForms.Count > 0)
            {
                Icon = Application.OpenForms[0].Icon;
                ShowIcon = true;
            }
            else
            {
                ShowIcon = false;
            }

            #endregion

            #region Init members

            // load error dialog ok button text from recource
            buttonOk.Text = Properties.Resources.TeltaLorErrorDialog_Ok_Button_Text;
            // After the image, the title is formatted with plugInName and then passed as the
            // argument of the message format, so Text must be assigned before label1.Text.
            pictureBox1.Image = CommonUIResources.ConfirmationIcon.ToBitmap();

            #endregion

            // set title
            Text = string.Format(CultureInfo.CurrentUICulture,
                Properties.Resources.TeltaLorClosingDialog_Title_Text, plugInName);

            // compose message text
            label1.Text = string.Format(CultureInfo.CurrentUICulture,
                Properties.Resources.TeltaLorCancelingDialog_Text, Text);
        }

        /// <summary>
        /// Setting label1.Text in the constructor lands here, which forces a layout so
        /// tableLayoutPanel1_Layout resizes the label to the new text.
        /// </summary>
        private void label1_TextChanged(object sender, EventArgs e)
        {
            tableLayoutPanel1.PerformLayout();
        }

        /// <summary>
        /// Measures the text with word wrapping inside panel1's client area, so the width is
        /// bounded by the panel and the height grows with each wrapped line.
        /// </summary>
        private void tableLayoutPanel1_Layout(object sender, LayoutEventArgs e)
        {
            label1.ClientSize = TextRenderer.MeasureText(label1.Text, label1.Font, panel1.ClientSize, TextFormatFlags.WordBreak);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The result is Ok even though buttonOk's DialogResult is Cancel, because the new
            // ShowDialog returns this field and not the form's DialogResult.
            m_ReturnValue = ChoiceCode.Ok;
            Close();
        }

        private void CancelDialog_KeyDown(object sender, KeyEventArgs e)
        {
            //  if Esc key is pressed, the dialog will be closed.
            if (e.KeyCode.Equals(Keys.Escape))
            {
                // Escape gives the same result as the button. Since buttonOk is also the
                // CancelButton, Escape can reach buttonOk_Click as well, and either path sets Ok.
                m_ReturnValue = ChoiceCode.Ok;
                Close();
            }
        }
    }
}
