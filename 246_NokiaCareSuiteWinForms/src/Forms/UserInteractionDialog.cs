/*
 * Shows a modal message with an icon, up to four answer buttons and an optional six-digit code
 * box, then reports which button was pressed. The constructor configures everything:
 * InitializeButtons gives each visible button a caption and a ChoiceCode in its Tag, the dialog
 * type picks the picture, and ProvideSPC reveals the code box. ShowDialog hides cbShowDialog
 * unless both a preferences manager and a preference were assigned beforehand, runs the form
 * modally and returns returnValue, which Button_Click sets from the pressed button's Tag. OnClosed
 * then writes the checkbox state back to the preference, so both properties must be set before
 * ShowDialog is called.
 */
using Nokia.CareSuite.Framework.Preferences;
using Nokia.CareSuite.WinForms.Controls;
using Nokia.CareSuite.WinForms.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Forms
{
    public sealed partial class UserInteractionDialog : CareSuiteForm
    {
        #region "Browsable Enum"

        /// <summary>
        /// Answer layouts built by InitializeButtons; None hides every button, so the dialog can
        /// then only be closed with Escape or the title bar, which yields Cancel.
        /// </summary>
        public enum ChoiceSet
        {
            None = -1,
            Ok = 0,
            OkCancel = 1,
            AbortRetryIgnore = 2,
            YesNo = 3,
            YesNoCancel = 4,
            RetryCancel = 5,
            RetryCancelContinue = 6,
            RetryCancelRecover = 7
        };

        /// <summary>
        /// Value returned by ShowDialog; each visible button carries one of these in its Tag, and
        /// Cancel is also the result when no tagged button was clicked.
        /// </summary>
        public enum ChoiceCode
        {
            None = -1,
            Ok = 0,
            Cancel = 1,
            Abort = 2,
            Retry = 3,
            Ignore = 4,
            Yes = 5,
            No = 6,
            Continue = 7,
            Recover = 8
        };

        /// <summary>
        /// Chooses the picture in the constructor; None matches no branch and leaves the picture
        /// box empty.
        /// </summary>
        public enum DialogType
        {
            None = -1,
            Information = 0,
            Warning = 1,
            Error = 2,
            Confirmation = 3
        };

        /// <summary>
        /// Only ProvideSPC changes behaviour in this class: it shows the code box and makes
        /// TextResult return its text.
        /// </summary>
        public enum DialogCode
        {
            None = -1,
            TurnOnPhone = 100,
            EnterPin = 101,
            TurnOnPhoneAndEnterPin = 102,
            TurnOffPhone = 103,
            TurnOffAndOnPhone = 104,
            TurnOffAndOnPhoneAndEnterPin = 105,
            ProvideSPC = 200,
            SPCCodeIncorrect = 201,
            UserDataBackupProblemsDuringUpdate = 300,
            UserDataRestoreProblemsDuringUpdate = 301,
            Custom = 1000
        }
        #endregion

        /// <summary>
        /// Kept so TextResult can tell whether the code box was in use.
        /// </summary>
        private readonly DialogCode dialogCode;
        /// <summary>
        /// Must be set before ShowDialog together with preference; if either is null the checkbox
        /// is hidden.
        /// </summary>
        private Nokia.CareSuite.Framework.Preferences.ComponentPreferencesManager componentPreferencesManager;
        /// <summary>
        /// OnClosed returns early when this or componentPreferencesManager is null, and otherwise
        /// saves through componentPreferencesManager.
        /// </summary>
        private Nokia.CareSuite.Framework.Preferences.Preference preference;

        /// <summary>
        /// Starts as Cancel in the constructor and changes only when a tagged button is clicked.
        /// </summary>
        private ChoiceCode returnValue;

        #region "Constructors & Finalizers"
        /// <summary>
        /// Order matters: buttons are laid out first, and the TextChanged handler is attached last
        /// so that setting the default code does not trigger validation.
        /// </summary>
        public UserInteractionDialog(DialogCode dialogCode,
                                     DialogType dialogType,
                                     string dialogTitle, 
                                     string dialogMessage,
                                     List<string> texts,
                                     ChoiceSet choiceSet)
        {
            InitializeComponent();

            InitializeButtons(choiceSet);

            // Try to set the correct icon of the dialog
            try
            {
                //This is here to check whether the UID has an owner. 
                //If it has it means that it was launched through a UID launch command which contains information about
                //the plugin / modulePlugin folder which contains the icon.
                if (Owner != null)
                {
                    // Reuses the owner's window icon; with no owner it falls back to the first
                    // open form, and hides the icon otherwise. Any exception is ignored, so an
                    // icon problem never stops the dialog from being built.
                    this.Icon = Owner.Icon;
                    this.ShowIcon = true;
                }
                //if the OpenForms count is not 0 then it means that the UID was launched by logic. Logic is always part of Modules.
                else if (Application.OpenForms.Count > 0)
                {
                    this.Icon = Application.OpenForms[0].Icon;
                    this.ShowIcon = true;
                }
                //Cannot determine the path of the plugin / modulePlugin folder.
                else
                {
                    this.ShowIcon = false;
                }
            }
            catch
            {

            }

            cbShowDialog.Adapter = CareSuiteCheckBoxAdapter.Instance;

            // Default result if the form closes without a tagged button click, for example via
            // Escape or the title bar close button.
            this.returnValue = ChoiceCode.Cancel;
            this.dialogCode = dialogCode;

            if (dialogCode == DialogCode.ProvideSPC)
            {
                this.txtUserInteraction.Visible = true;
                // Six zeros form a complete valid code; because the handler is not yet attached,
                // this assignment does not run validation, and button2 keeps its current enabled
                // state.
                this.txtUserInteraction.Text = "000000";
            }

            this.lblUserInteractionInfo.Text = dialogMessage;
            this.Text = dialogTitle;

            // Information uses the system icon; the other types use images from the project
            // resources.
            if (dialogType.Equals(DialogType.Information))
            {
                this.pictureBox1.Image = SystemIcons.Information.ToBitmap();
            }
            else if (dialogType.Equals(DialogType.Warning))
            {
                this.pictureBox1.Image = Resources.Warning_Icon.ToBitmap();
            }
            else if (dialogType.Equals(DialogType.Error))
            {
                this.pictureBox1.Image = Resources.Error_Icon.ToBitmap();
            }
            else if (dialogType.Equals(DialogType.Confirmation))
            {
                this.pictureBox1.Image = Resources.Confirmation_Icon.ToBitmap();
            }

            // All four buttons share one handler; the Tag set by InitializeButtons tells them
            // apart, and untagged buttons do nothing.
            button1.Click += new EventHandler(Button_Click);
            button2.Click += new EventHandler(Button_Click);
            button3.Click += new EventHandler(Button_Click);
            button4.Click += new EventHandler(Button_Click);

            // Attached after the default text is set, so only later edits are validated.
            txtUserInteraction.TextChanged += new EventHandler(txtUserInteraction_TextChanged);
        }

        #endregion

        public Nokia.CareSuite.Framework.Preferences.ComponentPreferencesManager ComponentPreferencesManager
        {
            get { return componentPreferencesManager; }
            set { componentPreferencesManager = value; }
        }

        /// <summary>
        /// Returns the entered code only for ProvideSPC; for any other dialog code it is an empty
        /// string, even if text was typed.
        /// </summary>
        public string TextResult
        {
            get
            {
                if (dialogCode.Equals(DialogCode.ProvideSPC))
                {
                    return this.txtUserInteraction.Text;
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Preference for whether the dialog should keep appearing; OnClosed reads it as a bool and
        /// stores the inverse of the checkbox state.
        /// </summary>
        public Nokia.CareSuite.Framework.Preferences.Preference ShowDialogAgain
        {
            get { return preference; }
            set { preference = value; }
        }

        /// <summary>
        /// Hides Form.ShowDialog so it can return the ChoiceCode instead of a DialogResult; a call
        /// made through a Form reference reaches the base method, which neither hides the checkbox
        /// nor returns the choice.
        /// </summary>
        public ChoiceCode ShowDialog()
        {
            //preferences are not set, then check box may not be visible
            if (this.componentPreferencesManager == null || this.preference == null)
            {
                cbShowDialog.Hide();
            }

            // Blocks until the form closes; the DialogResult is discarded because the buttons use
            // DialogResult.None and the choice is held in returnValue.
            base.ShowDialog();
            return returnValue;
        }

        /// <summary>
        /// Same as ShowDialog, but with an owner window.
        /// </summary>
        public ChoiceCode ShowDialog(IWin32Window owner)
        {
            //preferences are not set, then check box may not be visible
            if (this.componentPreferencesManager == null || this.preference == null)
            {
                cbShowDialog.Hide();
            }

            try
            {
                // Exceptions from showing the form are swallowed, so to the caller a failure looks
                // like the default Cancel result.
                base.ShowDialog(owner);
            }
            catch
            { }

            return returnValue;
        }

        /// <summary>
        /// Runs after the form has closed, whichever way it was closed, and brings the preference
        /// in line with the checkbox.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            //This can happen if the the calling Assemlby/plugin does not have a preference, in this 
            //case we won't save the preference. This is a violation of CD2 compliance but if this is the case then,
            //a preference cannot be constructed for the assembly/plugin.
            if (ShowDialogAgain == null || componentPreferencesManager == null)
            {
                return;
            }

            // Value must hold a boxed bool, or this cast throws.
            bool showDialogAgain = (bool)ShowDialogAgain.Value;
            bool checkBoxChecked = cbShowDialog.Checked;
            // The stored value is kept as the inverse of the checkbox. Example: preference true
            // and checkbox ticked are equal, so false is stored and saved; preference true and
            // checkbox clear already differ, so nothing is written.
            if (showDialogAgain.Equals(checkBoxChecked))
            {
                // The change goes through an edit object and is committed before SavePreferences
                // persists it.
                var editObject = componentPreferencesManager.RequestPreferenceForEditing(ShowDialogAgain as Nokia.CareSuite.Framework.Preferences.Preference<bool>);
                editObject.Preference.Value = !checkBoxChecked;
                editObject.Commit();
                componentPreferencesManager.SavePreferences();
            }
        }

        /// <summary>
        /// Only a CareSuiteButton whose Tag holds a ChoiceCode closes the dialog; untagged buttons
        /// leave returnValue unchanged.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            CareSuiteButton button = sender as CareSuiteButton;
            if (button != null && button.Tag != null && button.Tag is ChoiceCode)
            {
                returnValue = (ChoiceCode)button.Tag;
                this.Close();
            }
        }

        /// <summary>
        /// Resets every button first so no caption tag, visibility or key binding survives from the
        /// designer state, then applies one layout per ChoiceSet.
        /// </summary>
        private void InitializeButtons(ChoiceSet choiceSet)
        {
            this.button1.Visible = true;
            this.button2.Visible = true;
            this.button3.Visible = true;
            this.button4.Visible = true;

            // Cleared tags make any button the chosen layout leaves untouched inert in
            // Button_Click.
            this.button1.Tag = null;
            this.button2.Tag = null;
            this.button3.Tag = null;
            this.button4.Tag = null;

            // AcceptButton is pressed by Enter and CancelButton by Escape; both go through
            // Button_Click, so the result is that button's tag.
            this.AcceptButton = null;
            this.CancelButton = null;

            // A value outside the listed cases matches no branch: all four buttons stay visible
            // with their designer captions and no tags, so none of them closes the dialog.
            switch (choiceSet)
            {
                case ChoiceSet.Ok:
                    {
                        this.button1.Text = Resources.CareSuiteUserInteractionDialog_Ok_Button_Text;
                        this.button2.Visible = false;
                        this.button3.Visible = false;
                        this.button4.Visible = false;

                        this.button1.Tag = ChoiceCode.Ok;

                        this.AcceptButton = this.button1;
                        break;
                    }
                // button1 holds the negative answer and button2 the positive one; the other
                // two-button layouts below follow the same pattern.
                case ChoiceSet.OkCancel:
                    {
                        this.button1.Text = Resources.CareSuiteUserInteractionDialog_Cancel_Button_Text;
                        this.button2.Text = Resources.CareSuiteUserInteractionDialog_Ok_Button_Text;
                        this.button3.Visible = false;
                        this.button4.Visible = false;

                        this.button1.Tag = ChoiceCode.Cancel;
                        this.button2.Tag = ChoiceCode.Ok;
                        this.AcceptButton = this.button2;
                        this.CancelButton = this.button1;
                        break;
                    }
                // Escape maps to Abort here, not Cancel, because Abort is the cancel button.
                case ChoiceSet.AbortRetryIgnore:
                    {
                        this.button1.Text = Resources.CareSuiteUserInteractionDialog_Ignore_Button_Text;
                        this.button2.Text = Resources.CareSuiteUserInteractionDialog_Retry_Button_Text;
                        this.button3.Text = Resources.CareSuiteUserInteractionDialog_Abort_Button_Text;
                        this.button4.Visible = false;

                        this.button1.Tag = ChoiceCode.Ignore;
                        this.button2.Tag = ChoiceCode.Retry;
                        this.button3.Tag = ChoiceCode.Abort;

                        this.AcceptButton = this.button2;
                        this.CancelButton = this.button3;
                        break;
                    }
                case ChoiceSet.YesNo:
                    {
                        this.button1.Text = Resources.CareSuiteUserInteractionDialog_No_Button_Text;
                        this.button2.Text = Resources.CareSuiteUserInteractionDialog_Yes_Button_Text;
                        this.button3.Visible = false;
                        this.button4.Visible = false;

                        this.button1.Tag = ChoiceCode.No;
                        this.button2.Tag = ChoiceCode.Yes;
                        this.AcceptButton = this.button2;
                        this.CancelButton = this.button1;
                        break;
                    }
                case ChoiceSet.YesNoCancel:
                    {
                        this.button1.Text = Resources.CareSuiteUserInteractionDialog_Cancel_Button_Text;
                        this.button2.Text = Resources.CareSuiteUserInteractionDialog_No_Button_Text;
                        this.button3.Text = Resources.CareSuiteUserInteractionDialog_Yes_Button_Text;
                        this.button4.Visible = false;

                        this.button1.Tag = ChoiceCode.Cancel;
                        this.button2.Tag = ChoiceCode.No;
                        this.button3.Tag = ChoiceCode.Yes;
                        this.AcceptButton = this.button3;
                        this.CancelButton = this.button1;
                        break;
                    }
                case ChoiceSet.RetryCancel:
                    {
                        this.button1.Text = Resources.CareSuiteUserInteractionDialog_Cancel_Button_Text;
                        this.button2.Text = Resources.CareSuiteUserInteractionDialog_Retry_Button_Text;
                        this.button3.Visible = false;
                        this.button4.Visible = false;

                        this.button1.Tag = ChoiceCode.Cancel;
                        this.button2.Tag = ChoiceCode.Retry;
                        this.AcceptButton = this.button2;
                        this.CancelButton = this.button1;
                        break;
                    }
                // Unlike the other sets, Enter selects Continue on button1 and Escape selects
                // Cancel on button2.
                case ChoiceSet.RetryCancelContinue:
                    {
                        this.button1.Text = Resources.CareSuiteUserInteractionDialog_Continue_Button_Text;
                        this.button2.Text = Resources.CareSuiteUserInteractionDialog_Cancel_Button_Text;
                        this.button3.Text = Resources.CareSuiteUserInteractionDialog_Retry_Button_Text;
                        this.button4.Visible = false;

                        this.button1.Tag = ChoiceCode.Continue;
                        this.button2.Tag = ChoiceCode.Cancel;
                        this.button3.Tag = ChoiceCode.Retry;
                        this.AcceptButton = this.button1;
                        this.CancelButton = this.button2;
                        break;
                    }
                // button3 is hidden and Recover goes on button4, which sits in flowButtons outside
                // the panel that holds the other three.
                case ChoiceSet.RetryCancelRecover:
                    {
                        this.button1.Text = Resources.CareSuiteUserInteractionDialog_Cancel_Button_Text;
                        this.button2.Text = Resources.CareSuiteUserInteractionDialog_Retry_Button_Text;
                        this.button3.Visible = false;
                        this.button4.Text = Resources.CareSuiteUserInteractionDialog_Recover_Button_Text;

                        this.button1.Tag = ChoiceCode.Cancel;
                        this.button2.Tag = ChoiceCode.Retry;
                        this.button4.Tag = ChoiceCode.Recover;

                        this.AcceptButton = this.button2;
                        this.CancelButton = this.button1;
                        break;
                    }
                case ChoiceSet.None:
                    {
                        this.button1.Visible = false;
                        this.button2.Visible = false;
                        this.button3.Visible = false;
                        this.button4.Visible = false;
                        break;
                    }
            }

            // Focusing the accept button lets Enter or Space press it at once; ChoiceSet.None has
            // no accept button, so nothing is focused.
            CareSuiteButton button = this.AcceptButton as CareSuiteButton;
            if (button != null)
            {
                button.Select();
            }
        }

        /// <summary>
        /// Validates the code box by switching button2, the OK button in OkCancel. Example:
        /// "12a456" contains a non-digit and "12345" is too short, so both disable it; "123456"
        /// enables it.
        /// </summary>
        private void txtUserInteraction_TextChanged(object sender, EventArgs e)
        {
            // The pattern finds any non-digit character anywhere in the text, so a single letter
            // is enough to fail.
            if (Regex.IsMatch(this.txtUserInteraction.Text, @"[^\d]+") || this.txtUserInteraction.Text.Length != 6)
            {
                this.button2.Enabled = false;
            }
            else
            if (this.txtUserInteraction.Text.Length == 6) //maximum number of digits is 6 (set in the designer)
            {
                // Reached only when the text is all digits and exactly six characters long.
                this.button2.Enabled = true;
            }

        }

        /// <summary>
        /// Wired to both the form and the code box; closing here leaves returnValue as it was,
        /// normally Cancel.
        /// </summary>
        private void UserInteractionDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Escape))
            {
                this.Close();
            }
        }
    }
}
