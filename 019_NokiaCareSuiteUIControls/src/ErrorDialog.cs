/*
 * Builds an error dialog. Every constructor funnels into the five-argument one, which creates the
 * designer controls, applies the checkbox theme and then fills the title, message, icon and
 * buttons from the arguments. The chosen button mode is kept so the Escape handler can return a
 * matching result. A flag records whether the details area is open. Opening or closing the details
 * rebuilds the outer table, adding or removing the details text and copy button rows between the
 * message and the button strip. The copy button puts the title, message and details on the
 * clipboard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls
{
    public sealed partial class ErrorDialog : CareSuiteForm
    {
        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.messageboxbuttons.aspx
        /// </summary>
        public enum ErrorDialogButtons
        {               
            /// <summary>
            /// Ok shows only the first button. RetryCancel also shows the second button as Retry
            /// and turns the first into Cancel. DetailsRetryCancel adds the details checkbox and
            /// details text on top of that.
            /// </summary>
            Ok = 0,
            RetryCancel = 1,
            DetailsRetryCancel = 2,
        }

        /// <summary>
        /// Starts false, which matches the hidden details row that SetDataToUI sets up.
        /// checkBox1_Click reads it to pick a branch and then flips it.
        /// </summary>
        private bool m_BAreDetailsVisible;
        /// <summary>
        /// Kept so ErrorDialog_KeyDown can map Escape to OK or Cancel for the mode the caller
        /// chose.
        /// </summary>
        private ErrorDialogButtons m_Buttons;

        public ErrorDialog(string dialogTitle, string errorText, Icon dialogIcon)
            : this(dialogTitle, errorText, null, ErrorDialogButtons.Ok, dialogIcon)
        {
        }

        public ErrorDialog(string dialogTitle, string errorText)
            : this(dialogTitle, errorText, null, ErrorDialogButtons.Ok, null)
        {
        }

        public ErrorDialog(string dialogTitle, string errorText, ErrorDialogButtons buttons, Icon dialogIcon)
            : this(dialogTitle, errorText, null, buttons, dialogIcon)
        {
        }

        public ErrorDialog(string dialogTitle, string errorText, ErrorDialogButtons buttons)
            : this(dialogTitle, errorText, null, buttons, null)
        {
        }

        /// <summary>
        /// All other constructors chain here. SetDataToUI must run after InitializeComponent
        /// because it writes to the designer-created controls and rebuilds their layout.
        /// </summary>
        public ErrorDialog(string dialogTitle, string errorSynopsis, string errorDetails, ErrorDialogButtons buttons, Icon dialogIcon)
        {
            InitializeComponent();
            InitializeTheme();
            SetDataToUI(dialogTitle, errorSynopsis, errorDetails, buttons, dialogIcon);
        }

        private void InitializeTheme()
        {
            checkBox1.Adapter = CareSuiteCheckBoxAdapter.Instance;
        }

        public ErrorDialog(string dialogTitle, string errorSynopsis, string errorDetails, ErrorDialogButtons buttons)
            : this(dialogTitle, errorSynopsis, errorDetails, buttons, null)
        {
        }

        /// <summary>
        /// errorDetails is only used in DetailsRetryCancel mode; in the other modes the details box
        /// stays empty. Click handlers are attached here, so each extra call would add another
        /// handler to every button.
        /// </summary>
        private void SetDataToUI(string dialogTitle, string errorText, string errorDetails, ErrorDialogButtons buttons, Icon DialogIcon)
        {
            m_Buttons = buttons;
            // Start with the details row hidden always
            ShowRowOfDetails(false);

            // With no icon given, the dialog borrows the owner's icon, or else the first open
            // form's icon. If neither exists, the title bar icon is hidden. Any exception in this
            // block is swallowed and the icon is left unchanged.
            if (DialogIcon == null)
            {
                // Set our ICON to our PARENT FORM's icon only if our paraent has one
                try
                {
                    if (this.Owner != null)
                    {
                        this.Icon = this.Owner.Icon;
                        this.ShowIcon = true;
                    }
                    else if (Application.OpenForms.Count > 0)
                    {
                        this.Icon = Application.OpenForms[0].Icon;
                        this.ShowIcon = true;
                    }
                    else
                    {
                        this.ShowIcon = false;
                    }
                }
                catch
                {
                }
            }

            // The picture inside the dialog is always the shared error icon; DialogIcon only
            // affects the title bar icon.
            pictureBox1.Image = Resources.Error_Icon.ToBitmap();

            // Setup our buttons to what they requested
            if (buttons == ErrorDialogButtons.Ok)
            {
                // careSuiteButton1 keeps its designer DialogResult of OK in this mode.
                careSuiteButton1.Text = Resources.CareSuiteErrorDialog_Ok_Button_Text;
                careSuiteButton1.Select();
            }
            else if (buttons == ErrorDialogButtons.RetryCancel)
            {
                careSuiteButton1.Text = Resources.CareSuiteErrorDialog_Cancel_Button_Text;
                careSuiteButton2.Text = Resources.CareSuiteErrorDialog_Retry_Text;
                
                careSuiteButton2.Visible = true;
                // The designer gives careSuiteButton1 OK and careSuiteButton2 Retry, so only the
                // first needs changing to report Cancel. Focus goes to Retry.
                careSuiteButton1.DialogResult = DialogResult.Cancel;
                careSuiteButton2.Select();
            }
            else if (buttons == ErrorDialogButtons.DetailsRetryCancel)
            {
                careSuiteButton1.Text = Resources.CareSuiteErrorDialog_Cancel_Button_Text;
                careSuiteButton2.Text = Resources.CareSuiteErrorDialog_Retry_Text;
                checkBox1.Text = Resources.CareSuiteErrorDialog_Details_CheckBox_Text;
                checkBox1.Visible = true;

                // Details text is only loaded in this mode, and the checkbox is the only way to
                // reveal it.
                textBox1.Text = errorDetails;
                careSuiteButton2.Visible = true;
                careSuiteButton1.DialogResult = DialogResult.Cancel;
                careSuiteButton2.Select();
            }

            // Now set the specific dialog and error text
            this.Text = dialogTitle;
            label1.Text = errorText;

            // Forcibly set the icon for the form
            if (DialogIcon != null)
            {
                this.Icon = DialogIcon;
            }
            
            // Wire into my events...
            careSuiteButton1.Click += new EventHandler(button1_Click);
            careSuiteButton2.Click += new EventHandler(button2_Click);
            checkBox1.Click += new EventHandler(checkBox1_Click);
        }

        // The OK Button
        private void button1_Click(object sender, EventArgs e)
        {
            // Close also ends a dialog shown with Show. With ShowDialog, the button's DialogResult
            // (OK or Cancel) is what the caller receives.
            this.Close();
        }

        // The Retry Button
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Toggles the details area. The width stays at 344 while the height switches between 0 and
        /// 64 pixels. The branch follows the old flag value, and the flag is inverted afterwards,
        /// so it then describes the state just applied.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            if (m_BAreDetailsVisible)
            {
                textBox1.Visible = false;
                CopyToClipBoardButton.Visible = false;
                
                ShowRowOfDetails(false);
                textBox1.Size = new System.Drawing.Size(344, 0);
            }
            else
            {
                textBox1.Visible = true;
                CopyToClipBoardButton.Visible = true;
                
                ShowRowOfDetails(true);
                textBox1.Size = new System.Drawing.Size(344, 64);
            }
            // Inverse this...
            m_BAreDetailsVisible = !m_BAreDetailsVisible;
        }

        /// <summary>
        /// Rebuilds tableLayoutPanel1 from scratch on each call. When shown, its rows are the
        /// message, details text, copy button and buttons; when hidden, the message is followed
        /// directly by the buttons. Layout is suspended on every touched control while the rows are
        /// rebuilt.
        /// </summary>
        private void ShowRowOfDetails(bool show)
        {
            // Now that the dialog has been inflated, lets adjust the positions...
            SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            pictureBox1.SuspendLayout();
            label1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            buttonPanel.SuspendLayout();
            checkBox1.SuspendLayout();
            careSuiteButton1.SuspendLayout();
            careSuiteButton2.SuspendLayout();
            // Clearing detaches the controls from the table without disposing them, so textBox1
            // and CopyToClipBoardButton can be added back later.
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.RowStyles.Clear();
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            if (show)
            {
                tableLayoutPanel1.Controls.Add(textBox1, 0, 1);
                tableLayoutPanel1.Controls.Add(CopyToClipBoardButton, 0, 2);                
                tableLayoutPanel1.Controls.Add(buttonPanel, 0, 3);
                tableLayoutPanel1.RowCount = 5;
            }
            else
            {
                tableLayoutPanel1.Controls.Add(buttonPanel, 0, 1);
                tableLayoutPanel1.RowCount = 3;
            }
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // The first row style is left at the default so the message row can grow with label1.
            // The remaining styles fix rows in pixels; when shown, that is 85 for the details, 35
            // for the copy button, 54 for the buttons and a trailing 10.
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            if (show)
            {
                // Init the style row specifications here... the first one I let be called by defailt because it can change size..
                tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            }
            else
            {
                tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            }
            tableLayoutPanel1.TabIndex = 0;
            
            // End sizing operations...
            tableLayoutPanel2.ResumeLayout();
            checkBox1.ResumeLayout();
            careSuiteButton1.ResumeLayout();
            careSuiteButton2.ResumeLayout();
            buttonPanel.ResumeLayout();
            label1.ResumeLayout();
            pictureBox1.ResumeLayout();
            tableLayoutPanel1.ResumeLayout();
            ResumeLayout();            
        }

        /// <summary>
        /// The designer wires this to the form, text box, checkbox and both buttons, so Escape
        /// works whichever of them has focus. Ok mode returns OK, both retry modes return Cancel,
        /// and then the dialog closes.
        /// </summary>
        private void ErrorDialog_KeyDown(object sender, KeyEventArgs e)
        {            
            if (e.KeyCode.Equals(Keys.Escape))
            {
                switch (m_Buttons)
                {
                    case ErrorDialogButtons.Ok:
                        this.DialogResult = DialogResult.OK;
                        break;
                    case ErrorDialogButtons.RetryCancel:
                        this.DialogResult = DialogResult.Cancel;
                        break;
                    case ErrorDialogButtons.DetailsRetryCancel:
                        this.DialogResult = DialogResult.Cancel;
                        break;
                }
                this.Close();
            }            
        }

        private void CopyToClipBoardButton_Click(object sender, EventArgs e)
        {           
            // Joins the title, message and details with CRLF. For example, "Error", "Save failed"
            // and an empty details box give three lines, the last one empty.
            Clipboard.SetDataObject(string.Format("{0}\r\n{1}\r\n{2}",Text, label1.Text,textBox1.Text), true);
        }
    }
}
