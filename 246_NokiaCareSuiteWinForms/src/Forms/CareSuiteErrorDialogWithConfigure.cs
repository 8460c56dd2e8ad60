/*
 * Builds a modal error dialog with an icon, a title, a message and a row of up to three buttons,
 * plus an optional details box that the user can expand. The constructors build the controls,
 * collapse the details rows and pick the window icon. Callers then set ErrorDetails and Buttons
 * before calling ShowDialog. Buttons relabels and rewires the three buttons; in the Configure
 * layout, the first button raises InvokeOnConfigure instead of closing. The details check box and
 * ShowRowOfDetails rebuild the outer table each time they switch, and the copy button joins title,
 * message and details into one text.
 */
#region

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using Nokia.CareSuite.WinForms.Controls;
using Nokia.CareSuite.WinForms.Forms;
using Nokia.CareSuite.WinForms.Properties;

#endregion

namespace Nokia.CareSuite.WinForms.Forms
{
    public class CareSuiteErrorDialogWithConfigure : CareSuiteForm {
        #region CareSuiteErrorDialogWithConfigureButtons enum

        /// <summary>
        /// Chooses which buttons the Buttons setter shows, how they are labelled and which
        /// DialogResult each one returns.
        /// </summary>
        public enum CareSuiteErrorDialogWithConfigureButtons
        {
            OK = 0,
            RetryCancel = 1,
            DetailsRetryCancel = 2,
            DetailsRetryCancelConfigure = 3,
            OkExit = 4
        }

        #endregion

        /// <summary>
        /// Holds the delegates subscribed through InvokeOnConfigure; it stays null until someone
        /// subscribes.
        /// </summary>
        private MethodInvoker invokeOnConfigure;


        #region Private Properties
        /// <summary>
        /// Tracks whether the details rows are expanded, so checkBox1_Click knows which way to
        /// switch; it starts collapsed to match the constructor.
        /// </summary>
        private bool m_bAreDetailsVisible = false;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private PictureBox pictureBox1;
        private Panel panel1;
        private CareSuiteButton careSuiteButton1;
        private Label label1;
        private CareSuiteButton careSuiteButton2;
        private TextBox textBox1;
        private CareSuiteCheckBox checkBox1;
        private CareSuiteButton careSuiteButton3;
        private Panel panel2;
        private CareSuiteButton CopyToClipBoardButton;

        #endregion

        #region A window displayable version for error messages. Gracefully could be used to guide
        // and handle customer slightly to a proper direction ( not mandatory )

        public CareSuiteErrorDialogWithConfigure(string dialogTitle, string errorText)
        {
            // InitializeComponent must run first, because the theme, the layout rebuild and the
            // handler wiring below all use the controls it creates.
            InitializeComponent();
            InitializeTheme();
            ShowRowOfDetails(false);

            // This overload always shows the standard error picture beside the message.
            pictureBox1.Image = CommonUIResources.ErrorIcon.ToBitmap();
            Text = dialogTitle;
            label1.Text = errorText;
            careSuiteButton1.Click += new EventHandler(button1_Click);
            careSuiteButton2.Click += new EventHandler(button2_Click);
            careSuiteButton3.Click += new EventHandler(button3_Click);
            checkBox1.Click += new EventHandler(checkBox1_Click);

            careSuiteButton1.Text = Properties.Resources.CareSuiteErrorDialog_Ok_Button_Text;
            careSuiteButton1.Select();
            InsertingProperIcon();
        }

        /// <summary>
        /// Leaves the picture box empty and sets the window icon to the given one. Icon is assigned
        /// after InsertingProperIcon, so the passed icon wins over any owner or open-form icon.
        /// </summary>
        public CareSuiteErrorDialogWithConfigure(string dialogTitle, string errorText, Icon icon) {
            InitializeComponent();
            InitializeTheme();
            ShowRowOfDetails(false);

            pictureBox1.Image = null;
            Text = dialogTitle;
            label1.Text = errorText;
            careSuiteButton1.Click += new EventHandler(button1_Click);
            careSuiteButton2.Click += new EventHandler(button2_Click);
            careSuiteButton3.Click += new EventHandler(button3_Click);
            checkBox1.Click += new EventHandler(checkBox1_Click);

            careSuiteButton1.Text = Properties.Resources.CareSuiteErrorDialog_Ok_Button_Text;
            careSuiteButton1.Select();
            InsertingProperIcon();
            Icon = icon;
        }

        /// <summary>
        /// Custom accessors keep subscribers in invokeOnConfigure; Delegate.Combine and
        /// Delegate.Remove both accept null, so the first add and the last remove need no special case.
        /// </summary>
        public event MethodInvoker InvokeOnConfigure
        {
            add { invokeOnConfigure = (MethodInvoker)Delegate.Combine(invokeOnConfigure, value); }
            remove { invokeOnConfigure = (MethodInvoker)Delegate.Remove(invokeOnConfigure, value); }
        }

        /// <summary>
        /// Gives the details check box the shared check-box adapter.
        /// </summary>
        private void InitializeTheme()
        {
            checkBox1.Adapter = CareSuiteCheckBoxAdapter.Instance;
        }

        /// <summary>
        /// Write-only; the text is shown only after the user expands the details rows.
        /// </summary>
        public string ErrorDetails
        {
            set { textBox1.Text = value; }
        }

        /// <summary>
        /// Write-only and meant to be set once before ShowDialog. Each branch changes only some
        /// properties, so values from the designer stay in place, for example button2 keeping
        /// DialogResult.Retry in RetryCancel.
        /// </summary>
        public CareSuiteErrorDialogWithConfigureButtons Buttons
        {
            set
            {
                if (value == CareSuiteErrorDialogWithConfigureButtons.OK)
                {
                    careSuiteButton1.Text = Properties.Resources.CareSuiteErrorDialog_Ok_Button_Text;
                    careSuiteButton1.Select();
                }
                else if (value == CareSuiteErrorDialogWithConfigureButtons.RetryCancel)
                {
                    // The rightmost button becomes Cancel, and focus goes to Retry so that Enter
                    // retries.
                    careSuiteButton1.Text = Properties.Resources.CareSuiteErrorDialog_Cancel_Button_Text;
                    careSuiteButton2.Text = Properties.Resources.CareSuiteErrorDialog_Retry_Text;
                    careSuiteButton2.Visible = true;
                    careSuiteButton1.DialogResult = DialogResult.Cancel;
                    careSuiteButton2.Select();
                }
                else if (value == CareSuiteErrorDialogWithConfigureButtons.DetailsRetryCancel)
                {
                    careSuiteButton1.Text = Properties.Resources.CareSuiteErrorDialog_Cancel_Button_Text;
                    careSuiteButton2.Text = Properties.Resources.CareSuiteErrorDialog_Retry_Text;

                    checkBox1.Text = Properties.Resources.CareSuiteErrorDialog_Details_CheckBox_Text;
                    checkBox1.Visible = true;
                    careSuiteButton2.Visible = true;
                    careSuiteButton1.DialogResult = DialogResult.Cancel;
                    careSuiteButton2.Select();
                }
                else if (value == CareSuiteErrorDialogWithConfigureButtons.DetailsRetryCancelConfigure)
                {
                    // The Configure layout uses all three buttons: Configure, Cancel and Retry.
                    // The details check box is hidden, so the details rows cannot be expanded in
                    // this layout.
                    MinimizeBox = false;
                    MaximizeBox = false;

                    careSuiteButton1.Text = Properties.Resources.CareSuiteErrorDialog_Configure_Button_Text;
                    careSuiteButton2.Text = Properties.Resources.CareSuiteErrorDialog_Cancel_Button_Text;
                    careSuiteButton3.Text = Properties.Resources.CareSuiteErrorDialog_Retry_Text;
                    checkBox1.Visible = false;
                    careSuiteButton2.Visible = true;
                    careSuiteButton3.Visible = true;

                    // DialogResult.None, together with swapping button1_Click for
                    // buttonConfigure_Click, keeps the dialog open when Configure is clicked. The
                    // InvokeOnConfigure subscribers run instead.
                    careSuiteButton1.DialogResult = DialogResult.None;
                    careSuiteButton2.DialogResult = DialogResult.Cancel;
                    careSuiteButton3.DialogResult = DialogResult.Retry;
                    careSuiteButton1.Click -= button1_Click;
                    careSuiteButton1.Click += buttonConfigure_Click;
                    careSuiteButton3.Select();
                }
                else if (value == CareSuiteErrorDialogWithConfigureButtons.OkExit)
                {
                    MinimizeBox = false;
                    MaximizeBox = false;

                    careSuiteButton1.Text = Properties.Resources.CareSuiteErrorDialog_Ok_Button_Text;
                    careSuiteButton2.Text = Properties.Resources.CareSuiteErrorDialog_Quit_Button_Text;
                    careSuiteButton2.Visible = true;
                    // OK returns DialogResult.OK and Quit returns DialogResult.Abort, so the
                    // caller can tell the two apart from the ShowDialog result.
                    careSuiteButton1.DialogResult = DialogResult.OK;
                    careSuiteButton2.DialogResult = DialogResult.Abort;
                }
            }
        }
        #endregion

        #region Eventhandler for the first row in window

        /// <summary>
        /// Every button's Click handler closes the form; the value ShowDialog returns comes from
        /// the DialogResult each button was given.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void button3_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs every configure subscriber in order; with no subscribers, the click does nothing.
        /// </summary>
        private void buttonConfigure_Click(object sender, EventArgs e)
        {
            if (invokeOnConfigure != null) invokeOnConfigure();
        }
        #endregion

        #region Keys to give additional information

        /// <summary>
        /// Switches the details rows. When collapsing, the box is hidden and its height set to
        /// zero; when expanding, it is shown 64 pixels high. The flag is flipped last so that each
        /// branch tests the state from before the click.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            if (m_bAreDetailsVisible)
            {
                textBox1.Visible = false;
                ShowRowOfDetails(false);
                textBox1.Size = new Size(344, 0);
            }
            else
            {
                textBox1.Visible = true;
                ShowRowOfDetails(true);
                textBox1.Size = new Size(344, 64);
            }
            m_bAreDetailsVisible = !m_bAreDetailsVisible;
        }

        /// <summary>
        /// Rebuilds the outer table from scratch: the message row always comes first, then the
        /// details box and copy button only when bShow is true, then the button panel and the
        /// bottom strip. Layout is suspended on every affected control so that the clear and re-add
        /// cause one layout pass at the end.
        /// </summary>
        private void ShowRowOfDetails(bool bShow) {
            int iHeight = label1.Size.Height;
            SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            pictureBox1.SuspendLayout();
            label1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();

            panel1.SuspendLayout();
            checkBox1.SuspendLayout();
            careSuiteButton1.SuspendLayout();
            careSuiteButton2.SuspendLayout();
            // Removing the details box and copy button from the table is what hides them when
            // collapsed, not just their Visible flags.
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.RowStyles.Clear();

            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);

            if (bShow)
            {
                tableLayoutPanel1.Controls.Add(textBox1, 0, 1);
                tableLayoutPanel1.Controls.Add(CopyToClipBoardButton, 0, 2);
                tableLayoutPanel1.Controls.Add(panel1, 0, 3);
                tableLayoutPanel1.Controls.Add(panel2, 0, 4);
                tableLayoutPanel1.RowCount = 5;
            }
            else
            {
                tableLayoutPanel1.Controls.Add(panel1, 0, 1);
                tableLayoutPanel1.Controls.Add(panel2, 0, 2);
                tableLayoutPanel1.RowCount = 3;
            }

            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // The first row style is auto-size, so the message row grows with the label text.
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            if (bShow)
            {
                // Expanded row heights are 85, 35, 54 and 10 pixels, for the details box, copy
                // button, button panel and bottom strip. When collapsed, only 54 and 10 follow the
                // message row.
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 85F)); // Set textbox visibility
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F)); // Set clipboard button visibility
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            }
            else
            {
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            }


            tableLayoutPanel1.TabIndex = 0;

            // Layout resumes in roughly the reverse order of suspension, with the form itself
            // last, so the final pass sees the whole rebuilt table.
            tableLayoutPanel2.ResumeLayout();
            checkBox1.ResumeLayout();
            careSuiteButton1.ResumeLayout();
            careSuiteButton2.ResumeLayout();
            panel1.ResumeLayout();
            label1.ResumeLayout();
            pictureBox1.ResumeLayout();
            tableLayoutPanel1.ResumeLayout();
            ResumeLayout();
        }

        #endregion
        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Shows four sample dialogs one after another, each blocking until the user closes it.
        /// They cover plain OK, Retry/Cancel, details with Retry/Cancel, and a long wrapping
        /// message. Trace lines mark the start and the end.
        /// </summary>
        public static void RunSelfTest()
        {
            Trace.WriteLine(DateTime.Now + " Starting test!");
            CareSuiteErrorDialogWithConfigure cse = null;

            cse = new CareSuiteErrorDialogWithConfigure("Fatal error in writing", "Could not write to file anything.txt!");
            cse.Icon = null;
            cse.ShowDialog();

            cse = new CareSuiteErrorDialogWithConfigure("Fatal error 2 in writing", "Could not write! Retry?");
            cse.Buttons = CareSuiteErrorDialogWithConfigureButtons.RetryCancel;
            cse.ShowDialog();

            cse = new CareSuiteErrorDialogWithConfigure("Fatal error 4 in writing", "Would not write to the product log file." + Environment.NewLine + "Retry?");
            cse.ErrorDetails = @"Write error in path C:\logs\imiei.txt." + Environment.NewLine + "You have no access to the file or" + Environment.NewLine + "the file is accidentally deleted by user." + Environment.NewLine + "Contact system administrator or equal person if problem persists." + Environment.NewLine + "Thank you, please!";
            cse.Buttons = CareSuiteErrorDialogWithConfigureButtons.DetailsRetryCancel;
            cse.Icon = null;
            cse.ShowDialog();

            cse = new CareSuiteErrorDialogWithConfigure("Fatal error 5 in writing", "Would not write to the product log file, which seems to be reserved or it does not exist at all. Status is uncertain. " +
                "To some extent this is rather reasonable. Due to changed environment, everything is possible while running this yellow procedure. This is the longest text to be tested." + Environment.NewLine + "Retry?");
            cse.ErrorDetails = @"Write error in path C:\xxxx\imiei.txt." + Environment.NewLine + "You have no access to the file or" + Environment.NewLine + "the file is accidentally deleted by user." + Environment.NewLine + "Contact system administrator or equal person if problem persists." + Environment.NewLine + "Thank you, please!";
            cse.Buttons = CareSuiteErrorDialogWithConfigureButtons.DetailsRetryCancel;
            cse.Icon = null;
            cse.ShowDialog();
            Trace.WriteLine(DateTime.Now + " Ending test!");
        }

        #region Icon Handling

        /// <summary>
        /// Borrows a window icon: first the owner's, otherwise the first open form's. With neither,
        /// the icon is hidden.
        /// </summary>
        private void InsertingProperIcon()
        {

            #region Seeking form Owner form to fetch it's icon
            Icon iconObjectHandle;
            iconObjectHandle = null;

            try
            {
                if (this.Owner != null)
                {
                    iconObjectHandle = this.Owner.Icon;
                    this.Icon = iconObjectHandle;
                    this.ShowIcon = true;
                }
                else if (System.Windows.Forms.Application.OpenForms.Count > 0)
                {
                    iconObjectHandle = System.Windows.Forms.Application.OpenForms[0].Icon;
                    this.Icon = iconObjectHandle;
                    this.ShowIcon = true;
                }
                else
                {
                    // With no form to borrow from, the icon is hidden rather than left as the
                    // default.
                    this.ShowIcon = false;
                }
            }
            catch
            {
            }
            #endregion

        }
        #endregion

        #region Copy to clipboard provisions

        /// <summary>
        /// Joins title, message and details with CRLF. For example, title "A", message "B" and
        /// empty details give "A\r\nB\r\n", so the text is copied even when the details were never
        /// set or expanded.
        /// </summary>
        private void CopyToClipBoardButton_Click(object sender, EventArgs e)
        {
            ClipboardHelper.Copy(string.Format("{0}\r\n{1}\r\n{2}", Text, label1.Text, textBox1.Text));
        }
        #endregion

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the full expanded layout with five rows; the constructors then immediately call
        /// ShowRowOfDetails(false) to collapse it. The form's minimum and maximum widths are both
        /// 423, so only its height can change, between 150 and 620.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            textBox1 = new TextBox();
            panel1 = new Panel();
            careSuiteButton3 = new CareSuiteButton();
            checkBox1 = new CareSuiteCheckBox();
            careSuiteButton2 = new CareSuiteButton();
            careSuiteButton1 = new CareSuiteButton();
            panel2 = new Panel();
            CopyToClipBoardButton = new CareSuiteButton();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Controls.Add(panel1, 0, 3);
            tableLayoutPanel1.Controls.Add(panel2, 0, 4);
            tableLayoutPanel1.Controls.Add(CopyToClipBoardButton, 0, 2);
            tableLayoutPanel1.Controls.Add(textBox1, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 83F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.Size = new Size(415, 285);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(pictureBox1, 0, 0);
            tableLayoutPanel2.Controls.Add(label1, 1, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(415, 105);
            tableLayoutPanel2.TabIndex = 1;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Location = new Point(40, 30);
            pictureBox1.Margin = new Padding(40, 30, 12, 30);
            pictureBox1.MaximumSize = new Size(38, 600);
            pictureBox1.MinimumSize = new Size(38, 45);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(38, 45);
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            label1.Location = new Point(93, 30);
            label1.Margin = new Padding(3, 30, 40, 15);
            label1.MaximumSize = new Size(276, 500);
            label1.MinimumSize = new Size(276, 60);
            label1.Name = "label1";
            label1.Padding = new Padding(0, 0, 0, 1);
            label1.Size = new Size(276, 60);
            label1.TabIndex = 2;
            label1.Text = "label1";
            // 
            // textBox1
            // 
            textBox1.Anchor = AnchorStyles.None;
            textBox1.BackColor = Color.White;
            textBox1.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            textBox1.Location = new Point(35, 105);
            textBox1.Margin = new Padding(0, 0, 0, 15);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.Size = new Size(344, 68);
            textBox1.TabIndex = 3;
            textBox1.TabStop = false;
            textBox1.Visible = false;
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel1.BackColor = Color.WhiteSmoke;
            panel1.Controls.Add(careSuiteButton3);
            panel1.Controls.Add(checkBox1);
            panel1.Controls.Add(careSuiteButton2);
            panel1.Controls.Add(careSuiteButton1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 223);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(0, 15, 40, 15);
            panel1.Size = new Size(415, 54);
            panel1.TabIndex = 2;
            // 
            // careSuiteButton3
            // 
            careSuiteButton3.Anchor = AnchorStyles.Bottom;
            careSuiteButton3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            careSuiteButton3.BackColor = Color.Transparent;
            careSuiteButton3.DialogResult = DialogResult.Retry;
            careSuiteButton3.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((Byte)(0)));
            careSuiteButton3.ForeColor = Color.FromArgb(17, 17, 17);
            careSuiteButton3.Image = null;
            careSuiteButton3.ImageAlign = ContentAlignment.MiddleCenter;
            careSuiteButton3.Location = new Point(132, 10);
            careSuiteButton3.Margin = new Padding(0, 15, 10, 15);
            careSuiteButton3.MaximumSize = new Size(10000, 35);
            careSuiteButton3.MinimumSize = new Size(75, 35);
            careSuiteButton3.Name = "careSuiteButton3";
            careSuiteButton3.Size = new Size(94, 35);
            careSuiteButton3.TabIndex = 1;
            careSuiteButton3.UseVisualStyleBackColor = true;
            careSuiteButton3.Visible = false;
            // 
            // checkBox1
            // 
            checkBox1.Anchor = AnchorStyles.None;
            checkBox1.AutoSize = true;
            checkBox1.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            checkBox1.Location = new Point(35, 13);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(85, 19);
            checkBox1.TabIndex = 0;
            checkBox1.Text = "checkBox1";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.Visible = false;
            // 
            // careSuiteButton2
            // 
            careSuiteButton2.Anchor = AnchorStyles.Bottom;
            careSuiteButton2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            careSuiteButton2.BackColor = Color.Transparent;
            careSuiteButton2.DialogResult = DialogResult.Retry;
            careSuiteButton2.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((Byte)(0)));
            careSuiteButton2.ForeColor = Color.FromArgb(17, 17, 17);
            careSuiteButton2.Image = null;
            careSuiteButton2.ImageAlign = ContentAlignment.MiddleCenter;
            careSuiteButton2.Location = new Point(223, 10);
            careSuiteButton2.Margin = new Padding(0, 15, 10, 15);
            careSuiteButton2.MaximumSize = new Size(10000, 35);
            careSuiteButton2.MinimumSize = new Size(75, 35);
            careSuiteButton2.Name = "careSuiteButton2";
            careSuiteButton2.Size = new Size(94, 35);
            careSuiteButton2.TabIndex = 2;
            careSuiteButton2.Text = "Retry";
            careSuiteButton2.UseVisualStyleBackColor = true;
            careSuiteButton2.Visible = false;
            // 
            // careSuiteButton1
            // 
            careSuiteButton1.Anchor = AnchorStyles.Bottom;
            careSuiteButton1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            careSuiteButton1.BackColor = Color.Transparent;
            careSuiteButton1.DialogResult = DialogResult.OK;
            careSuiteButton1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            careSuiteButton1.ForeColor = Color.FromArgb(17, 17, 17);
            careSuiteButton1.Image = null;
            careSuiteButton1.ImageAlign = ContentAlignment.MiddleCenter;
            careSuiteButton1.Location = new Point(314, 10);
            careSuiteButton1.Margin = new Padding(10, 15, 15, 15);
            careSuiteButton1.MaximumSize = new Size(10000, 35);
            careSuiteButton1.MinimumSize = new Size(75, 35);
            careSuiteButton1.Name = "careSuiteButton1";
            careSuiteButton1.Size = new Size(94, 35);
            careSuiteButton1.TabIndex = 3;
            careSuiteButton1.Text = "OK";
            careSuiteButton1.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            panel2.BackColor = Color.WhiteSmoke;
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 277);
            panel2.Margin = new Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new Size(415, 13);
            panel2.TabIndex = 4;
            // 
            // CopyToClipBoardButton
            // 
            CopyToClipBoardButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CopyToClipBoardButton.BackColor = Color.Transparent;
            CopyToClipBoardButton.DialogResult = DialogResult.None;
            CopyToClipBoardButton.Image = null;
            CopyToClipBoardButton.ImageAlign = ContentAlignment.MiddleCenter;
            CopyToClipBoardButton.Location = new Point(3, 191);
            CopyToClipBoardButton.Name = "CopyToClipBoardButton";
            CopyToClipBoardButton.Size = new Size(119, 29);
            CopyToClipBoardButton.TabIndex = 5;
            CopyToClipBoardButton.Text = "Copy to clipboard";
            CopyToClipBoardButton.UseVisualStyleBackColor = false;
            CopyToClipBoardButton.Click += new EventHandler(CopyToClipBoardButton_Click);
            // 
            // CareSuiteErrorDialogWithConfigure
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.White;
            ClientSize = new Size(415, 285);
            Controls.Add(tableLayoutPanel1);
            MaximizeBox = false;
            MaximumSize = new Size(423, 620);
            MinimizeBox = false;
            MinimumSize = new Size(423, 150);
            Name = "CareSuiteErrorDialogWithConfigure";
            Text = "CareSuiteErrorDialogWithConfigure2";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
