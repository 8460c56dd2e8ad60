/*
 * Shows a modal proxy dialog that is filled in from the Proxy property and, after it closes,
 * builds a new ProxySettings from the controls if OK was accepted. The OK handler checks manual
 * entries, then stores the result in returnValue and closes the form. Any other way of closing
 * leaves returnValue unset by this code, so ShowDialog returns null. The radio-button handlers
 * enable the four text boxes only for manual configuration. The port box's key and text handlers
 * keep it numeric, with _temporaryPort holding the last value that parsed.
 */
namespace Nokia.CareSuite.WinForms.Forms
{
    using System;
    using System.Windows.Forms;
    using Nokia.CareSuite.Framework.Model;
    using Nokia.CareSuite.WinForms.Controls;
    using ErrorDialog = Nokia.CareSuite.UI.Controls.ErrorDialog;

    public partial class CareSuiteProxySettingsDialog : CareSuiteForm
    {
        #region DialogResult
        /// <summary>
        /// Written only by ButtonOkClick after validation passes. It is needed because okBtn's
        /// DialogResult is None, so the form's own result does not record an OK.
        /// </summary>
        private DialogResult returnValue;
        #endregion

        /// <summary>
        /// Last port text that parsed as an int, starting at 0. TextChanged restores it when the
        /// new text does not parse.
        /// </summary>
        private int _temporaryPort;

        public ProxySettings Proxy { get; set; }

        public CareSuiteProxySettingsDialog()
        {
            InitializeComponent();
            //Mark indentifiers for tests which buttons are ok, cancel
            okBtn.Tag = DialogResult.OK;
            cancelBtn.Tag = DialogResult.Cancel;
        }
        public CareSuiteProxySettingsDialog(ProxySettings proxyInfo)
        {
            InitializeComponent();
            //Mark indentifiers for tests which buttons are ok, cancel
            okBtn.Tag = DialogResult.OK;
            cancelBtn.Tag = DialogResult.Cancel;
            Proxy = proxyInfo;
        }

        /// <summary>
        /// Loads the controls from Proxy, blocks until the form closes, and returns either a new
        /// ProxySettings or null.
        /// </summary>
        public ProxySettings ShowDialog(Form mainForm)
        {
            Icon = mainForm.Icon;

			// With no Proxy, no radio button is checked here and the text boxes keep their
			// designer state.
			if (Proxy != null)
			{
				switch (Proxy.ProxyMode)
				{
				case ProxyMode.None:
					directConnectionRBtn.Checked = true;
					break;
				case ProxyMode.System:
					autoDetectRBtn.Checked = true;
					break;
				case ProxyMode.Manual:
					manualConfRBtn.Checked = true;
					break;
				}
			}
            if (Proxy != null)
            {
                textBoxProxyServerAddress.Text = Proxy.Address;
                textBoxProxyServerPort.Text = Proxy.Port;
                textBoxProxyServerUserName.Text = Proxy.UserName;
                textBoxProxyServerPassword.Text = Proxy.Password;
            }
            //Shows this form
            base.ShowDialog(mainForm);

            //Return result.
			if (returnValue == DialogResult.OK)
			{
				// All four boxes are copied even when disabled, so a direct or auto-detect result
				// still carries whatever address and credentials were shown.
				var newValues = new ProxySettings
				                {
				                	Address = textBoxProxyServerAddress.Text, 
									Port = textBoxProxyServerPort.Text, 
									UserName = textBoxProxyServerUserName.Text, 
									Password = textBoxProxyServerPassword.Text
				                };
				// At most one of these three checks matches, because the radio buttons share one
				// container. If none is checked, ProxyMode keeps the value that ProxySettings was
				// built with.
				if (manualConfRBtn.Checked)
				{
					newValues.ProxyMode = ProxyMode.Manual;
				}
                if (autoDetectRBtn.Checked)
                {
                    newValues.ProxyMode = ProxyMode.System;
                }
				if (directConnectionRBtn.Checked)
				{
					newValues.ProxyMode = ProxyMode.None;
				}
				return newValues;
			}
			return null;
        }

        #region Events
        private void ButtonOkClick(object sender, EventArgs e)
        {
            CareSuiteButton button = sender as CareSuiteButton;
            if (button == null)
            {
                return;
            }

			bool valid = ValidateInputTextBoxes();
			if (!valid)
			{
				var errorDialog = new ErrorDialog("Proxy parsing error", "Please check your proxy settings");
				errorDialog.ShowDialog();
				return;
			}

            // The OK tag set in the constructor becomes returnValue.
            if (button.Tag != null && button.Tag is DialogResult)
            {
                returnValue = (DialogResult)button.Tag;
                Close();

            }
        }
		/// <summary>
		/// Only manual mode is checked. For example, port "8080" with address "proxy" passes, while
		/// an empty address or empty port fails.
		/// </summary>
		private bool ValidateInputTextBoxes() 
		{
			if (manualConfRBtn.Checked == false)
			{
				return true;
			}
			string portString = textBoxProxyServerPort.Text;
			string addressString = textBoxProxyServerAddress.Text;

			int port;
			return int.TryParse(portString, out port) && portString.Trim() != string.Empty && addressString.Trim() != string.Empty;
		}

        private void manualConfRBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (manualConfRBtn.Checked == false)
            {
                return;
            }
			textBoxProxyServerAddress.Enabled = true;
			textBoxProxyServerPassword.Enabled = true;
			textBoxProxyServerPort.Enabled = true;
			textBoxProxyServerUserName.Enabled = true;
		}

		private void autoDetectRBtn_CheckedChanged(object sender, EventArgs e)
		{
			if (autoDetectRBtn.Checked == false)
			{
				return;
			}
			textBoxProxyServerAddress.Enabled = false;
			textBoxProxyServerPassword.Enabled = false;
			textBoxProxyServerPort.Enabled = false;
			textBoxProxyServerUserName.Enabled = false;
		}

		private void directConnectionRBtn_CheckedChanged(object sender, EventArgs e)
		{
			if (directConnectionRBtn.Checked == false)
			{
				return;
			}
			textBoxProxyServerAddress.Enabled = false;
			textBoxProxyServerPassword.Enabled = false;
			textBoxProxyServerPort.Enabled = false;
			textBoxProxyServerUserName.Enabled = false;
		}

        private void textBoxProxyServerPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Drops every key except digits and Backspace. Pasted text does not pass through
            // KeyPress, so TextChanged checks the text again.
            if (!(char.IsDigit(e.KeyChar)) && e.KeyChar != Convert.ToChar(Keys.Back))
            {
                e.Handled = true;
            }
        }

        private void textBoxProxyServerPort_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }
            // Whitespace-only text is cleared. Setting Text raises this handler again, and the
            // empty text then returns here.
            if (textBox.Text.Trim() == string.Empty)
            {
                textBox.Text = string.Empty;
                return;
            }
            int parsedPort;
            if (Int32.TryParse(textBox.Text, out parsedPort))
            {
                _temporaryPort = Convert.ToInt32(textBox.Text);
            }
            else
            {              
                // For example, with 80 stored, pasting "8a" puts "80" back, which re-enters this
                // handler with text that parses.
                textBox.Text = _temporaryPort.ToString();
            }
        }
        #endregion

    }
}
