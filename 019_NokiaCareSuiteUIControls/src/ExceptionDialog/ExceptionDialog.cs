/*
 * Shows an error with a title, a message and optional detail text, which can be an exception's
 * text or any string. Both constructors build the controls, then set the checkbox adapter, then
 * call BindDataToControls, which fills the controls and hides the details checkbox when there is
 * no detail text. Checking the box shows the read-only details and the copy button together, and
 * the copy button puts the title, message and details on the clipboard. Escape closes the dialog
 * from the form or any of the controls wired to the shared key handler.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls.ExceptionDialog
{
    /// <summary>
    ///  Error dialog used to display a custom message to the user
    ///  overrides existing Microsoft alert dialog
    /// </summary>
    public sealed partial class ExceptionDialog : CareSuiteForm
    {
        #region GUI Designer Generated Code
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tblRoot;
        private System.Windows.Forms.TableLayoutPanel tblMessageContainer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private CareSuiteButton cmdOk;
        private System.Windows.Forms.Label lblMessage;
        /// <summary>
        /// Holds the detail text and is hidden until chkShowDetails is checked.
        /// </summary>
        private System.Windows.Forms.TextBox txtExceptionDetails;
        private CareSuiteCheckBox chkShowDetails;
        private CareSuiteButtonPanel pnlButtonContainer;
        /// <summary>
        /// Its visibility follows chkShowDetails through the CheckedChanged handler.
        /// </summary>
        private CareSuiteButton CopyToClipboardButton;
        
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tblRoot stacks the message row (0), the details box (1), the copy button (2) and the
        /// button panel (3), and sizes and texts come from resources. ErrorDialog_KeyDown is
        /// attached to the form, the details box, the checkbox and the OK button, so Escape works
        /// wherever focus sits.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionDialog));
            this.tblRoot = new System.Windows.Forms.TableLayoutPanel();
            this.tblMessageContainer = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtExceptionDetails = new System.Windows.Forms.TextBox();
            this.pnlButtonContainer = new CareSuiteButtonPanel();
            this.chkShowDetails = new CareSuiteCheckBox();
            this.cmdOk = new CareSuiteButton();
            this.CopyToClipboardButton = new CareSuiteButton();
            this.tblRoot.SuspendLayout();
            this.tblMessageContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlButtonContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblRoot
            // 
            resources.ApplyResources(this.tblRoot, "tblRoot");
            this.tblRoot.Controls.Add(this.tblMessageContainer, 0, 0);
            this.tblRoot.Controls.Add(this.txtExceptionDetails, 0, 1);
            this.tblRoot.Controls.Add(this.pnlButtonContainer, 0, 3);
            this.tblRoot.Controls.Add(this.CopyToClipboardButton, 0, 2);
            this.tblRoot.Name = "tblRoot";
            // 
            // tblMessageContainer
            // 
            resources.ApplyResources(this.tblMessageContainer, "tblMessageContainer");
            this.tblMessageContainer.Controls.Add(this.pictureBox1, 0, 0);
            this.tblMessageContainer.Controls.Add(this.lblMessage, 1, 0);
            this.tblMessageContainer.Name = "tblMessageContainer";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.MaximumSize = new System.Drawing.Size(38, 600);
            this.pictureBox1.MinimumSize = new System.Drawing.Size(38, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.MaximumSize = new System.Drawing.Size(276, 500);
            this.lblMessage.MinimumSize = new System.Drawing.Size(276, 60);
            this.lblMessage.Name = "lblMessage";
            // 
            // txtExceptionDetails
            // 
            this.txtExceptionDetails.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtExceptionDetails, "txtExceptionDetails");
            this.txtExceptionDetails.MinimumSize = new System.Drawing.Size(344, 60);
            this.txtExceptionDetails.Name = "txtExceptionDetails";
            this.txtExceptionDetails.ReadOnly = true;
            this.txtExceptionDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ErrorDialog_KeyDown);
            // 
            // pnlButtonContainer
            // 
            resources.ApplyResources(this.pnlButtonContainer, "pnlButtonContainer");
            this.pnlButtonContainer.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlButtonContainer.Controls.Add(this.chkShowDetails);
            this.pnlButtonContainer.Controls.Add(this.cmdOk);
            this.pnlButtonContainer.MaximumSize = new System.Drawing.Size(0, 56);
            this.pnlButtonContainer.MinimumSize = new System.Drawing.Size(415, 56);
            this.pnlButtonContainer.Name = "pnlButtonContainer";
            // 
            // chkShowDetails
            // 
            resources.ApplyResources(this.chkShowDetails, "chkShowDetails");
            this.chkShowDetails.BackColor = System.Drawing.Color.Transparent;
            this.chkShowDetails.Name = "chkShowDetails";
            this.chkShowDetails.UseVisualStyleBackColor = false;
            this.chkShowDetails.CheckedChanged += new System.EventHandler(this.chkShowDetails_CheckedChanged);
            this.chkShowDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ErrorDialog_KeyDown);
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.BackColor = System.Drawing.Color.Transparent;
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.cmdOk.MaximumSize = new System.Drawing.Size(10000, 35);
            this.cmdOk.MinimumSize = new System.Drawing.Size(75, 35);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            this.cmdOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ErrorDialog_KeyDown);
            // 
            // CopyToClipboardButton
            // 
            resources.ApplyResources(this.CopyToClipboardButton, "CopyToClipboardButton");
            this.CopyToClipboardButton.BackColor = System.Drawing.Color.Transparent;
            this.CopyToClipboardButton.Name = "CopyToClipboardButton";
            this.CopyToClipboardButton.UseVisualStyleBackColor = false;
            this.CopyToClipboardButton.Click += new System.EventHandler(this.CopyToClipboardButton_Click);
            // 
            // ExceptionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblRoot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExceptionDialog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ErrorDialog_KeyDown);
            this.tblRoot.ResumeLayout(false);
            this.tblRoot.PerformLayout();
            this.tblMessageContainer.ResumeLayout(false);
            this.tblMessageContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlButtonContainer.ResumeLayout(false);
            this.pnlButtonContainer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



        /// <summary>
        ///  Construct new <see cref="ExceptionDialog"/>.
        /// </summary>
        /// <param name="title"> Error dialog title. </param>
        /// <param name="message"> Error dialog message. </param>
        /// <param name="exception"> Caught exception. </param>
        public ExceptionDialog(string title, string message, Exception exception)
        {
            // Must run first, because the theme and binding steps below write to controls it
            // creates.
            InitializeComponent();
            // Set color theme
            InitializeTheme();
            // Convert exception to string
            string execptionDetails = string.Empty;
            // A null exception leaves the details empty, which hides the details checkbox.
            if (exception != null)
            {
                // Exception.ToString gives the type, message, stack trace and inner exceptions.
                execptionDetails = exception.ToString();
            }
            BindDataToControls(title, message, execptionDetails);
        }


        /// <summary>
        ///  Construct new <see cref="ExceptionDialog"/>.
        /// </summary>
        /// <param name="title"> Error dialog title. </param>
        /// <param name="message"> Error dialog message. </param>
        /// <param name="extraInformation"> Extra information string. </param>
        public ExceptionDialog(string title, string message, string extraInformation)
        {
            // The string passes through unchanged, and null or empty hides the details checkbox.
            InitializeComponent();
            // Set color theme
            InitializeTheme();
            BindDataToControls(title, message, extraInformation);
        }



        #region Methods
        /// <summary>
        ///  Initialize error dialog color theme.
        /// </summary>
        private void InitializeTheme()
        {
            chkShowDetails.Adapter = CareSuiteCheckBoxAdapter.Instance;
        }


        /// <summary>
        /// Fills the title, message and details, and sets first visibility, with layout suspended
        /// so only one pass runs at the end.
        /// </summary>
        private void BindDataToControls(string title, string message, string extraInformation)
        {
            SuspendLayout();

            // Try to set error dialog owner's icon
            try
            {
                // Uses the owner's icon first, then the first open form's icon, and otherwise
                // shows no icon. Any exception is swallowed, so icon lookup never stops the dialog
                // from being built.
                if (Owner != null)
                {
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
            }
            catch
            { }

            pictureBox1.Image = Resources.Error_Icon.ToBitmap();
            Text = title;
            lblMessage.Text = message;
            // After this, the details box starts hidden unless the checkbox is already checked,
            // and the checkbox itself is hidden when the text is null or empty.
            txtExceptionDetails.Text = extraInformation;

            // Show/hide message text box
            txtExceptionDetails.Visible = chkShowDetails.Checked;
            // Show/hide message checkbox
            chkShowDetails.Visible = !string.IsNullOrEmpty(extraInformation);

            // Resumes without an immediate layout, then runs one explicit pass with all new text
            // in place.
            ResumeLayout(false);
            PerformLayout();
        }


        #endregion


        #region Events
        /// <summary>
        /// Close dialog with Escape key
        /// </summary>
        /// <param name="sender"> Instance object refers to <see cref="ExceptionDialog"/> </param>
        /// <param name="e"> Arguments </param>
        private void ErrorDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Shared by the form and three controls; any key other than Escape is ignored.
            if (e.KeyCode.Equals(Keys.Escape))
            {
                this.Close();
            }
        }


        /// <summary>
        /// Show/hide exception details
        /// </summary>
        /// <param name="sender"> Instance object refers to <see cref="chkShowDetails"/> </param>
        /// <param name="e"> Arguments </param>
        private void chkShowDetails_CheckedChanged(object sender, EventArgs e)
        {
            txtExceptionDetails.Visible = chkShowDetails.Checked;
            CopyToClipboardButton.Visible = chkShowDetails.Checked;
        }


        /// <summary>
        /// Close dialog form
        /// </summary>
        /// <param name="sender"> Instance object refers to <see cref="cmdOk"/> </param>
        /// <param name="e"> Arguments </param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CopyToClipboardButton_Click(object sender, EventArgs e)
        {
            // For title "Error", message "Failed" and details "X", the copied text is
            // "Error\r\nFailed\r\nX".
            Clipboard.SetDataObject(string.Format("{0}\r\n{1}\r\n{2}", this.Text, this.lblMessage.Text, this.txtExceptionDetails.Text), true);
        }

        #endregion
    }
}
