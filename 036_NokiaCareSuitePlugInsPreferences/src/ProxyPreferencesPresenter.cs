/*
 * Mediates between the proxy page and its model. Initialize pushes the saved type and manual
 * fields into the view. The change handlers toggle the manual panel and make the view raise its
 * change event. IsValid checks the raw text, and SavePreferences then passes it unchanged to the
 * model. The presenter keeps no state beyond the model and view it is given.
 */
using System;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    internal class ProxyPreferencesPresenter
    {
        #region Constructor

        public ProxyPreferencesPresenter(ProxyPreferencesModel model, ProxyPreferencesView view)
        {
            this.model = model;
            this.view = view;
        }

        #endregion

        #region Public Methods

        public void SavePreferences(ProxyType proxyType, string address, string port, string username, string password)
        {
            model.SavePreferences(proxyType, address, port, username, password);
        }

        /// <summary>
        /// Only the Manual type is checked, so for None and System every input passes. Address and
        /// port are checked independently, so one dialog can list both problems, one message per
        /// line. User name and password are never checked.
        /// </summary>
        public bool IsValid(ProxyType proxyType, string address, string port, string username, string password)
        {
            var isValid = true;
            var errorMessage = string.Empty;

            if (proxyType == ProxyType.Manual)
            {
                if (string.IsNullOrEmpty(address))
                {
                    errorMessage = string.Format("{0}{1}", errorMessage, "Address cannot be empty." + Environment.NewLine);
                    isValid = false;
                }
                else if (address.Contains(" "))
                {
                    errorMessage = string.Format("{0}{1}", errorMessage, "Proxy address cannot contain spaces." + Environment.NewLine);
                    isValid = false;
                }
                else
                {
                    var tempAddress = address.StartsWith("http://") ? address : "http://" + address;
                    try
                    {
                        // The built URI is discarded; any exception from parsing marks the address
                        // incorrect.
                        var uriBuilder = new UriBuilder(new Uri(tempAddress));
                        uriBuilder.Uri.ToString();
                    }
                    catch
                    {
                        errorMessage = string.Format("{0}{1}", errorMessage, "Incorrect proxy address." + Environment.NewLine);
                        isValid = false;
                    }
                }

                var portValue = 0;
                // An empty port passes and leaves portValue at 0. For "70000" the parse succeeds
                // but the value exceeds 65535, and for text that is not an integer TryParse fails;
                // both cases add the port message.
                if ((!string.IsNullOrEmpty(port) && !int.TryParse(port, out portValue)) || portValue > 65535)
                {
                    errorMessage = string.Format("{0}{1}{2}", errorMessage, "Incorrect proxy port." + Environment.NewLine, "Value should be from 0 to 65535 range." + Environment.NewLine);
                    isValid = false;
                }
            }

            if (!isValid)
            {
                view.ShowErrorMessage(errorMessage);
            }

            return isValid;
        }

        /// <summary>
        /// The switch has no default, so a type other than these three leaves the radio buttons and
        /// panel as they are. The four manual fields are loaded whatever the type, so they are
        /// already filled if the user later switches to manual.
        /// </summary>
        public void Initialize()
        {
            var proxyType = model.GetProxyType();
            switch (proxyType)
            {
                case ProxyType.Manual:
                    view.SetManualProxy();
                    view.EnableManualProxySettingsPanel();
                    break;

                case ProxyType.None:
                    view.SetNoneProxy();
                    view.DisableManualProxySettingsPanel();
                    break;

                case ProxyType.System:
                    view.SetSystemProxy();
                    view.DisableManualProxySettingsPanel();
                    break;
            }

            var proxyAddress = model.GetProxyAddress();
            view.SetManualProxyAddress(proxyAddress);

            var proxyPort = model.GetProxyPort();
            view.SetManualProxyPort(proxyPort);

            var proxyUserName = model.GetProxyUserName();
            view.SetManualProxyUserName(proxyUserName);

            var proxyPassword = model.GetProxyPassword();
            view.SetManualProxyPassword(proxyPassword);
        }

        /// <summary>
        /// Unchecking a radio button also raises CheckedChanged, so acting only on the checked one
        /// gives a single panel update and notification per switch.
        /// </summary>
        public void HandleNoneProxyRadioButtonCheckedChanged(bool isChecked)
        {
            if (isChecked)
            {
                view.DisableManualProxySettingsPanel();
                view.OnPreferencesChanged();
            }
        }

        public void HandleSystemProxyRadioButtonCheckedChanged(bool isChecked)
        {
            if (isChecked)
            {
                view.DisableManualProxySettingsPanel();
                view.OnPreferencesChanged();
            }
        }

        public void HandleManualProxyRadioButtonCheckedChanged(bool isChecked)
        {
            if (isChecked)
            {
                view.EnableManualProxySettingsPanel();
                view.OnPreferencesChanged();
            }
        }
        public void HandleManualProxySettingChanged()
        {
            view.OnPreferencesChanged();
        }

        #endregion Public Methods

        #region Not Public Members

        private readonly ProxyPreferencesModel model;
        private readonly ProxyPreferencesView view;

        #endregion Not Public Members
    }
}
