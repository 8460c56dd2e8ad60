/*
 * Shows a modal message box and reports which button the user pressed as a ChoiceCode, with an
 * optional six-digit numeric entry field. The constructor lays out the form: it fills three button
 * slots from a ChoiceSet, stores a ChoiceCode in each button's Tag, picks an icon from the
 * DialogType and shows the text field only for ProvideSPC. ShowDialog runs the modal loop and
 * returns m_ReturnValue. The shared click handler writes m_ReturnValue from the Tag and closes the
 * form. TextResult reads the entered code afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Nokia.CareSuite.WinForms
{
    /// <summary>
    /// UserInteractionDialog class, which defines UserInteraction dialog.
    /// </summary>
    public sealed partial class UserInteractionDialog : Form
    {
        #region Enums

        /// <summary>
        /// Answer codes stored in button Tags and returned by ShowDialog; None is -1 and the rest
        /// count up from Ok = 0, so Cancel = 1 and Continue = 7.
        /// </summary>
        public enum ChoiceCode
        {
            None = -1,
            Ok = 0,
            Cancel,
            Abort,
            Retry,
            Ignore,
            Yes,
            No,
            Continue
        }

        /// <summary>
        /// Button layouts that InitializeButtons maps onto the three button slots.
        /// </summary>
        public enum ChoiceSet
        {
            None = -1,
            Ok = 0,
            OkCancel,
            AbortRetryIgnore,
            YesNo,
            YesNoCancel,
            RetryCancel,
            RetryCancelContinue,
        }

        /// <summary>
        /// Dialog content codes grouped by hundreds: phone power steps start at 100 (EnterPin is
        /// 101), security code prompts at 200, and backup/restore problems at 300.
        /// </summary>
        public enum DialogCode
        {
            None = -1,

            TurnOnPhone = 100,
            EnterPin,
            TurnOnPhoneAndEnterPin,
            TurnOffPhone,
            TurnOffAndOnPhone,
            TurnOffAndOnPhoneAndEnterPin,
            
            ProvideSPC = 200,
            SPCCodeIncorrect,

            UserDataBackupProblemsDuringUpdate = 300,
            UserDataRestoreProblemsDuringUpdate,

            Custom = 1000
        }

        /// <summary>
        /// Selects the picture box icon; None leaves the picture box without an image.
        /// </summary>
        public enum DialogType
        {
            None = -1,
            Information,
            Warning,
            Error,
            Confirmation
        }

        #endregion Enums

        #region Private and protected properties

        /// <summary>
        /// Answer returned by ShowDialog; it starts as Cancel and changes only when a tagged button
        /// is clicked, so Escape or the title bar close button still yields Cancel.
        /// </summary>
        private ChoiceCode m_ReturnValue;
        /// <summary>
        /// Kept so that TextResult knows whether the entry field was in use.
        /// </summary>
        private DialogCode m_DialogCode;

        #endregion Private and protected properties


        #region Public properties

        /// <summary>
        /// Entered text for a ProvideSPC dialog, read after ShowDialog returns; for every other
        /// dialog code it is the empty string, even if the field holds text.
        /// </summary>
        public string TextResult
        {
            get 
            {
                if (m_DialogCode == DialogCode.ProvideSPC)
                {
                    return txtUserInteraction.Text;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #endregion Public properties

        #region Constructors and finalizers

        /// <summary>
        /// Consturctor, which creates user interaction dialog.
        /// </summary>
        /// <param name="dialogCode">Dialog content code; ProvideSPC shows the code entry field.</param>
        /// <param name="dialogType">Dialog type parameter, which selects what type of message is shown in "picturebox" (i.e. information is "i" or error "!")</param>
        /// <param name="dialogTitle">Title of this dialog, ie. "Update Failure"</param>
        /// <param name="dialogMessage">Message for this dialog.</param>
        /// <param name="texts">Not used.</param>
        /// <param name="choiceSet">The actual command buttons that are used in this dialog.</param>
        public UserInteractionDialog(DialogCode dialogCode,
                                     DialogType dialogType, 
                                     string dialogTitle, 
                                     string dialogMessage,
                                     List<string> texts,
                                     ChoiceSet choiceSet)
        {
            InitializeComponent();

            // Skinning runs after InitializeComponent so that it overrides the designer colors,
            // such as the WhiteSmoke button area.
            SkinningManager.Instance().Decorate(this.flowButtons, "buttonArea");
            SkinningManager.Instance().Decorate(this, DecorationType.DialogBackground);

            // Selects buttons that are shown and what will be returned by each of them.
            InitializeButtons(choiceSet);

            // Do a specific initialization for dialog.
            InitializeDialogCodeText(dialogCode);

            // Borrows an application icon for the title bar: the owner's icon if one is set, else
            // the first open form's. Any exception here is swallowed, so the dialog is still shown
            // with its default icon.
            try
            {
                if (this.Owner != null)
                {
                    this.Icon = this.Owner.Icon;
                }
                else
                {
                    if (System.Windows.Forms.Application.OpenForms.Count > 0)
                    {
                        this.Icon = System.Windows.Forms.Application.OpenForms[0].Icon;
                    }
                }
            }
            catch // ignore
            {
            }

            // Set after InitializeButtons, so the default answer is Cancel even for layouts that
            // have no Cancel button, such as Ok or YesNo.
            m_ReturnValue = ChoiceCode.Cancel;
            m_DialogCode = dialogCode;
            
            // The field starts as "000000", which is six digits. Because the TextChanged handler
            // is attached only at the end of the constructor, this assignment does not run the
            // validation, and button2 keeps its current Enabled state until the user edits the
            // text.
            if (dialogCode == DialogCode.ProvideSPC)
            {
                this.txtUserInteraction.Visible = true;
                this.txtUserInteraction.Text = "000000";
            }

            this.lblUserInteractionInfo.Text = dialogMessage;
            this.Text = dialogTitle;

            // Information uses the system icon while the other types use the application's own
            // resources; an undefined DialogType value leaves the picture box empty.
            if (dialogType == DialogType.Information)
            {
                this.pictureBox1.Image = SystemIcons.Information.ToBitmap();
            }
            else if (dialogType == DialogType.Warning)
            {
                this.pictureBox1.Image = Properties.Resources.Warning_Icon.ToBitmap();
            }
            else if (dialogType == DialogType.Error)
            {
                this.pictureBox1.Image = Properties.Resources.Error_Icon.ToBitmap();
            }
            else if (dialogType == DialogType.Confirmation)
            {
                this.pictureBox1.Image = Properties.Resources.Confirmation_Icon.ToBitmap();
            }

            // All three buttons share one handler; each button's Tag, set by InitializeButtons,
            // decides what is returned.
            this.button1.Click += new EventHandler(button_Click);
            this.button2.Click += new EventHandler(button_Click);
            this.button3.Click += new EventHandler(button_Click);

            this.txtUserInteraction.TextChanged += new EventHandler(txtUserInteraction_TextChanged);
        }

        #endregion Construstors and finalizers

        #region Public methods

        /// <summary>
        /// Hides Form.ShowDialog with new, so callers must hold a UserInteractionDialog reference
        /// to get the ChoiceCode; a call through a Form reference runs the base method and returns
        /// a DialogResult. The call blocks until the form closes.
        /// </summary>
        public new ChoiceCode ShowDialog()
        {
            base.ShowDialog();

            return m_ReturnValue;
        }

        #endregion Public methods

        #region Private and protected methods

        /// <summary>
        /// Resets all three slots first and then enables only the ones the set needs. A visible
        /// button with a null Tag is ignored by button_Click. Enter clicks AcceptButton and Escape
        /// clicks CancelButton.
        /// </summary>
        private void InitializeButtons(ChoiceSet choiceSet)
        {
            this.button1.Visible = true;
            this.button2.Visible = true;
            this.button3.Visible = true;

            this.button1.Tag = null;
            this.button2.Tag = null;
            this.button3.Tag = null;

            this.AcceptButton = null;
            this.CancelButton = null;

            switch (choiceSet)
            {
                // A single button, so there is no CancelButton; Escape then reaches
                // UserInteractionDialog_KeyDown, which closes the form with the default Cancel.
                case ChoiceSet.Ok:
                    {
                        this.button1.Text = Properties.Resources.CareSuiteUserInteractionDialog_Ok_Button_Text;
                        this.button2.Visible = false;
                        this.button3.Visible = false;

                        this.button1.Tag = ChoiceCode.Ok;

                        this.AcceptButton = this.button1;

                        break;
                    }
                case ChoiceSet.OkCancel:
                    {
                        this.button1.Text = Properties.Resources.CareSuiteUserInteractionDialog_Cancel_Button_Text;
                        this.button2.Text = Properties.Resources.CareSuiteUserInteractionDialog_Ok_Button_Text;
                        this.button3.Visible = false;

                        this.button1.Tag = ChoiceCode.Cancel;
                        this.button2.Tag = ChoiceCode.Ok;

                        this.AcceptButton = this.button2;
                        this.CancelButton = this.button1;

                        break;
                    }
                // Three buttons: Retry is the default and Abort answers Escape.
                case ChoiceSet.AbortRetryIgnore:
                    {
                        this.button1.Text = Properties.Resources.CareSuiteUserInteractionDialog_Ignore_Button_Text;
                        this.button2.Text = Properties.Resources.CareSuiteUserInteractionDialog_Retry_Button_Text;
                        this.button3.Text = Properties.Resources.CareSuiteUserInteractionDialog_Abort_Button_Text;

                        this.button1.Tag = ChoiceCode.Ignore;
                        this.button2.Tag = ChoiceCode.Retry;
                        this.button3.Tag = ChoiceCode.Abort;

                        this.AcceptButton = this.button2;
                        this.CancelButton = this.button3;

                        break;
                    }
                case ChoiceSet.YesNo:
                    {
                        this.button1.Text = Properties.Resources.CareSuiteUserInteractionDialog_No_Button_Text;
                        this.button2.Text = Properties.Resources.CareSuiteUserInteractionDialog_Yes_Button_Text;
                        this.button3.Visible = false;

                        this.button1.Tag = ChoiceCode.No;
                        this.button2.Tag = ChoiceCode.Yes;

                        this.AcceptButton = this.button2;
                        this.CancelButton = this.button1;

                        break;
                    }
                // Yes sits in the third slot and is the default, while Cancel in the first slot
                // answers Escape.
                case ChoiceSet.YesNoCancel:
                    {
                        this.button1.Text = Properties.Resources.CareSuiteUserInteractionDialog_Cancel_Button_Text;
                        this.button2.Text = Properties.Resources.CareSuiteUserInteractionDialog_No_Button_Text;
                        this.button3.Text = Properties.Resources.CareSuiteUserInteractionDialog_Yes_Button_Text;

                        this.button1.Tag = ChoiceCode.Cancel;
                        this.button2.Tag = ChoiceCode.No;
                        this.button3.Tag = ChoiceCode.Yes;

                        this.AcceptButton = this.button3;
                        this.CancelButton = this.button1;

                        break;
                    }
                case ChoiceSet.RetryCancel:
                    {
                        this.button1.Text = Properties.Resources.CareSuiteUserInteractionDialog_Cancel_Button_Text;
                        this.button2.Text = Properties.Resources.CareSuiteUserInteractionDialog_Retry_Button_Text;
                        this.button3.Visible = false;

                        this.button1.Tag = ChoiceCode.Cancel;
                        this.button2.Tag = ChoiceCode.Retry;

                        this.AcceptButton = this.button2;
                        this.CancelButton = this.button1;

                        break;
                    }
                // Here Continue, not Retry, is the default, and Cancel moves to the second slot.
                case ChoiceSet.RetryCancelContinue:
                    {
                        this.button1.Text = Properties.Resources.CareSuiteUserInteractionDialog_Continue_Button_Text;
                        this.button2.Text = Properties.Resources.CareSuiteUserInteractionDialog_Cancel_Button_Text;
                        this.button3.Text = Properties.Resources.CareSuiteUserInteractionDialog_Retry_Button_Text;

                        this.button1.Tag = ChoiceCode.Continue;
                        this.button2.Tag = ChoiceCode.Cancel;
                        this.button3.Tag = ChoiceCode.Retry;

                        this.AcceptButton = this.button1;
                        this.CancelButton = this.button2;

                        break;
                    }
                // Leaves all three buttons visible with no Tag and no accept or cancel button, so
                // no button closes the dialog; only Escape or the title bar can close it.
                case ChoiceSet.None:
                    {
                        break;
                    }
            }

            // Gives initial focus to the default button so that a keypress goes to it; when
            // AcceptButton is null nothing is selected.
            Button newButton = this.AcceptButton as Button;
            if (newButton != null)
            {
                newButton.Select();
            }
        }

        private void InitializeDialogCodeText(DialogCode dialogCode)
        {
            // Empty..
        }

        /// <summary>
        /// Buttons without a ChoiceCode Tag leave the dialog open and the answer unchanged.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button senderButton = sender as Button;

            if (senderButton != null && senderButton.Tag != null && senderButton.Tag is ChoiceCode)
            {
                m_ReturnValue = (ChoiceCode)senderButton.Tag;

                this.Close();
            }
        }

        /// <summary>
        /// Enables button2 only for exactly six digits. For example, "12345" has length 5 and
        /// "12a456" contains a non-digit, so both disable it, while "123456" enables it. The check
        /// targets button2 whatever the choice set put in that slot.
        /// </summary>
        private void txtUserInteraction_TextChanged(object sender, EventArgs e)
        {
            // UI dialog text field validation
            if (System.Text.RegularExpressions.Regex.IsMatch(this.txtUserInteraction.Text, @"[^\d]+") || (this.txtUserInteraction.Text.Length != 6))
            {
                button2.Enabled = false;
                return;
            }
            else if (this.txtUserInteraction.Text.Length == 6)
            {
                button2.Enabled = true;
            }
        }

        /// <summary>
        /// Wired to both the form and the text field. Escape closes without touching m_ReturnValue,
        /// so ShowDialog returns whatever was last stored, which is Cancel unless a tagged button
        /// was clicked first.
        /// </summary>
        private void UserInteractionDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Escape))
            {
                this.Close();
            }
        }
        #endregion Private and protected methods

    }
}
