/*
 * Shows a message with up to three footer buttons whose captions and dialog results come from a
 * MessageBoxButtons value, then grows taller on load so the whole message fits. The shorter
 * constructors pass their arguments on to the four-argument one. That constructor builds the
 * controls, fills in message, title and icon, and only then configures the buttons. Every button
 * closes the form through one shared click handler. When the form is shown with ShowDialog, the
 * caller reads the DialogResult of the button that was pressed.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Nokia.CareSuite.UI;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;


#endregion

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls.Dialogs
{
    /// <summary>
    /// A simple warning dialog that shows the warning message and one to three buttons.
    /// The dialog grows on load so the warning message will be shown fully.
    /// </summary>
    public class WarningDialog : CareSuiteForm
    {
        #region Class Members

        private System.ComponentModel.IContainer components;
        private CareSuiteButtonPanel careSuiteButtonPanel1;
        private CareSuiteButton buttonTwo;
        private System.Windows.Forms.Label errorMessageLabel;
        private System.Windows.Forms.PictureBox errorPictureBox;
        private CareSuiteButton buttonThree;
        private CareSuiteButton buttonOne;

        #endregion Class Members


        #region Constructor/Destructor

        /// <summary>
        /// Creates a new instance of <see cref="WarningDialog"/> using default title "Warning" and default icon.
        /// </summary>
        /// <param name="message">The message to show in the dialog.</param>
        /// <param name="buttons">Which buttons to show and use in the dialog.</param>
        public WarningDialog(string message, MessageBoxButtons buttons)
            : this(message, "Warning", buttons, Resources.DefaultIcon)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="WarningDialog"/> using defaul icon.
        /// </summary>
        /// <param name="message">The message to show in the dialog.</param>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="buttons">Which buttons to show and use in the dialog.</param>
        public WarningDialog(string message, string title, MessageBoxButtons buttons)
            : this(message, title, buttons, Resources.DefaultIcon)
        {
        }
        /// <summary>
        /// Creates a new instance of <see cref="WarningDialog"/> using the given title and icon.
        /// </summary>
        /// <param name="message">The message to show in the dialog.</param>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="icon">The custom icon for the warning dioalog.</param>
        /// <param name="buttons">Which buttons to show and use in the dialog.</param>
        public WarningDialog(string message, string title, MessageBoxButtons buttons, Icon icon)
        {
            // Must run first, because the label, button and panel fields stay null until it
            // creates them; it also sets a default title and icon, which the next lines overwrite.
            InitializeComponent();

            errorMessageLabel.Text = message;
            Text = title;
            Icon = icon;

            SetButtons(buttons);
        }

        #endregion Constructor/Destructor

        /// <summary>
        /// The buttons sit left to right as one, two, three (x 86, 181, 281), so every button set
        /// ends in the rightmost slot and unused slots are hidden from the left. Each case sets the
        /// caption from resources and the DialogResult the button reports. It also sets
        /// AcceptButton and CancelButton so that Enter and Esc map to the first and last choice.
        /// </summary>
        private void SetButtons(MessageBoxButtons buttons)
        {
            switch(buttons)
            {
                // A single button uses the rightmost slot, and no CancelButton is assigned here.
                case MessageBoxButtons.OK:
                    buttonOne.Visible = false;
                    buttonTwo.Visible = false;

                    buttonThree.Visible = true;
                    buttonThree.Text = Resources.DialogOK;
                    buttonThree.DialogResult = DialogResult.OK;
     
                    AcceptButton = buttonThree;
                    break;

                case MessageBoxButtons.RetryCancel:
                    buttonOne.Visible = false;

                    buttonTwo.Visible = true;
                    buttonTwo.Text = Resources.DialogRetry;
                    buttonTwo.DialogResult = DialogResult.Retry;

                    buttonThree.Visible = true;
                    buttonThree.Text = Resources.DialogCancel;
                    buttonThree.DialogResult = DialogResult.Cancel;

                    AcceptButton = buttonTwo;
                    CancelButton = buttonThree;
                    break;

                case MessageBoxButtons.OKCancel:
                    buttonOne.Visible = false;

                    buttonTwo.Visible = true;
                    buttonTwo.Text = Resources.DialogOK;
                    buttonTwo.DialogResult = DialogResult.OK;

                    buttonThree.Visible = true;
                    buttonThree.Text = Resources.DialogCancel;
                    buttonThree.DialogResult = DialogResult.Cancel;

                    AcceptButton = buttonTwo;
                    CancelButton = buttonThree;
                    break;

                case MessageBoxButtons.YesNo:
                    buttonOne.Visible = false;

                    buttonTwo.Visible = true;
                    buttonTwo.Text = Resources.DialogYes;
                    buttonTwo.DialogResult = DialogResult.Yes;

                    buttonThree.Visible = true;
                    buttonThree.Text = Resources.DialogNo;
                    buttonThree.DialogResult = DialogResult.No;

                    AcceptButton = buttonTwo;
                    CancelButton = buttonThree;
                    break;

                // The three-choice sets use every slot; Enter picks the leftmost (Yes or Abort)
                // and Esc the rightmost (Cancel or Ignore).
                case MessageBoxButtons.YesNoCancel:
                    buttonOne.Visible = true;
                    buttonOne.Text = Resources.DialogYes;
                    buttonOne.DialogResult = DialogResult.Yes;

                    buttonTwo.Visible = true;
                    buttonTwo.Text = Resources.DialogNo;
                    buttonTwo.DialogResult = DialogResult.No;

                    buttonThree.Visible = true;
                    buttonThree.Text = Resources.DialogCancel;
                    buttonThree.DialogResult = DialogResult.Cancel;

                    AcceptButton = buttonOne;                    
                    CancelButton = buttonThree;
                    break;
                
                case MessageBoxButtons.AbortRetryIgnore:
                    buttonOne.Visible = true;
                    buttonOne.Text = Resources.DialogAbort;
                   buttonOne.DialogResult = DialogResult.Abort;

                    buttonTwo.Visible = true;
                    buttonTwo.Text = Resources.DialogRetry;
                    buttonTwo.DialogResult = DialogResult.Retry;

                    buttonThree.Visible = true;
                    buttonThree.Text = Resources.DialogIgnore;
                    buttonThree.DialogResult = DialogResult.Ignore;

                    AcceptButton = buttonOne;
                    CancelButton = buttonThree;
                    break;
            }


            // All three buttons get the same handler, hidden ones included. SetButtons runs once,
            // from the constructor, so each handler is attached once; a second call would attach
            // it again and Close would run twice per click.
            buttonOne.Click += ButtonOneClick;
            buttonTwo.Click += ButtonOneClick;
            buttonThree.Click += ButtonOneClick;
        }

        /// <summary>
        /// Under ShowDialog the form's DialogResult has already been taken from the clicked
        /// button's DialogResult, so closing here keeps the Yes, Retry or other value for the
        /// caller.
        /// </summary>
        private void ButtonOneClick(object sender, EventArgs e)
        {    
            Close();
        }

        /// <summary>
        /// Example: a label 70 pixels high whose wrapped text needs 98 at its current width makes
        /// the form 28 pixels taller. The label and picture box are anchored on all four sides, so
        /// both stretch by those 28 while the docked button panel stays 63 high. The form's
        /// MinimumSize of 400x200 still limits how small it can become.
        /// </summary>
        private void WarningDialogLoad(object sender, EventArgs e)
        {
            //In case the label's contents are bigger than its size, the dialog grows by the missing height and the anchored label grows with it. 
            this.Size = new Size(this.Size.Width, this.Size.Height + errorMessageLabel.GetPreferredSize(errorMessageLabel.Size).Height - errorMessageLabel.Size.Height);
        }

        /// <summary>
        /// Disposes the resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region Initialize Component

        /// <summary>
        /// Designer layout with a 390x168 client area and the button panel docked to the bottom.
        /// Because the message and icon are anchored on every side, any height change goes to them
        /// and not to the buttons. The Load handler that resizes the form is wired at the end,
        /// after all sizes are set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningDialog));
            this.careSuiteButtonPanel1 = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.buttonOne = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.buttonThree = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.buttonTwo = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.errorMessageLabel = new System.Windows.Forms.Label();
            this.errorPictureBox = new System.Windows.Forms.PictureBox();
            this.careSuiteButtonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Controls.Add(this.buttonOne);
            this.careSuiteButtonPanel1.Controls.Add(this.buttonThree);
            this.careSuiteButtonPanel1.Controls.Add(this.buttonTwo);
            this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 105);
            this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            this.careSuiteButtonPanel1.Size = new System.Drawing.Size(390, 63);
            this.careSuiteButtonPanel1.TabIndex = 1;
            // 
            // buttonOne
            // 
            this.buttonOne.BackColor = System.Drawing.Color.Transparent;
            this.buttonOne.ImageDocked = true;
            this.buttonOne.Location = new System.Drawing.Point(86, 16);
            this.buttonOne.Name = "buttonOne";
            this.buttonOne.Size = new System.Drawing.Size(94, 35);
            this.buttonOne.TabIndex = 11;
            this.buttonOne.Text = "1";
            this.buttonOne.UseVisualStyleBackColor = false;
            // 
            // buttonThree
            // 
            this.buttonThree.BackColor = System.Drawing.Color.Transparent;
            this.buttonThree.ImageDocked = true;
            this.buttonThree.Location = new System.Drawing.Point(281, 16);
            this.buttonThree.Name = "buttonThree";
            this.buttonThree.Size = new System.Drawing.Size(94, 35);
            this.buttonThree.TabIndex = 13;
            this.buttonThree.Text = "3";
            this.buttonThree.UseVisualStyleBackColor = false;
            // 
            // buttonTwo
            // 
            this.buttonTwo.BackColor = System.Drawing.Color.Transparent;
            this.buttonTwo.ImageDocked = true;
            this.buttonTwo.Location = new System.Drawing.Point(181, 16);
            this.buttonTwo.Name = "buttonTwo";
            this.buttonTwo.Size = new System.Drawing.Size(94, 35);
            this.buttonTwo.TabIndex = 12;
            this.buttonTwo.Text = "2";
            this.buttonTwo.UseVisualStyleBackColor = false;
            // 
            // errorMessageLabel
            // 
            this.errorMessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorMessageLabel.Location = new System.Drawing.Point(84, 19);
            this.errorMessageLabel.Margin = new System.Windows.Forms.Padding(0);
            this.errorMessageLabel.MinimumSize = new System.Drawing.Size(286, 70);
            this.errorMessageLabel.Name = "errorMessageLabel";
            this.errorMessageLabel.Size = new System.Drawing.Size(291, 70);
            this.errorMessageLabel.TabIndex = 2;
            this.errorMessageLabel.Text = "Error message";
            // 
            // errorPictureBox
            // 
            this.errorPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("errorPictureBox.Image")));
            this.errorPictureBox.Location = new System.Drawing.Point(12, 19);
            this.errorPictureBox.Name = "errorPictureBox";
            this.errorPictureBox.Size = new System.Drawing.Size(61, 42);
            this.errorPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.errorPictureBox.TabIndex = 4;
            this.errorPictureBox.TabStop = false;
            // 
            // WarningDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(390, 168);
            this.Controls.Add(this.errorMessageLabel);
            this.Controls.Add(this.careSuiteButtonPanel1);
            this.Controls.Add(this.errorPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "WarningDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Warning";
            this.Load += new System.EventHandler(WarningDialogLoad);
            this.careSuiteButtonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Initialize Component

    }
}
