/*
 * Connects the proxy tab's view to the model. Initialize loads stored values into the view. The
 * change handlers keep the manual settings panel enabled only for a manual proxy and report every
 * edit as a preference change. IsValid checks manual input and shows any errors. SavePreferences
 * does not validate, so input is checked only where IsValid is called before it.
 */
using System;
using Nokia.CareSuite.Net.SelectedProxy;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences.ProxyPreferences
{
    /// <summary>
    /// Presenter for the proxy preferences. This presenter contains GUI logic for displaying and saving the proxy preferences.
    /// </summary>
    internal class ProxyPreferencesPresenter
    {
        private readonly ProxyPreferencesModel model;
        private readonly ProxyPreferencesView view;

        /// <summary>
        /// Constructs a <see cref="ProxyPreferencesPresenter"/>.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="view"></param>
        public ProxyPreferencesPresenter(ProxyPreferencesModel model, ProxyPreferencesView view)
        {
            this.model = model;
            this.view = view;
        }

        /// <summary>
        /// Saves the user specified proxy preferences. Before updating, the values are checked to see if they are correct.
        /// The model handles the storage of the data by checking what already exists and only updates values that need it.
        /// </summary>
        /// <param name="proxyType"></param>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public void SavePreferences(ProxyType proxyType, string address, string port, string username, string password)
        {
            // Save the new proxy configuration
            model.SavePreferences(proxyType, address, port, username, password);
        }

        /// <summary>
        /// Checks to see if the supplied preferences are valid.
        /// </summary>
        /// <param name="proxyType"></param>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns>True if the preferences are valid, false if there are errors.</returns>
        public bool IsValid(ProxyType proxyType, string address, string port, string username, string password)
        {
            // All checks run and their messages build up in one string, one line each, so the user
            // sees every problem in a single error message; for example an address with a space
            // and port "80a" yield two lines.
            bool isValid = true;

            // Error message
            string message = string.Empty;

            // Only a manual proxy is validated; no-proxy and system-proxy selections are always
            // valid, whatever the fields hold, and show no message.
            if (proxyType == ProxyType.Manual)
            {
                if (string.IsNullOrEmpty(address))
                {
                    message += "Address cannot be empty." + Environment.NewLine;
                    isValid = false;
                }
                else if (address.Contains(" "))
                {
                    message += "Proxy address cannot contain spaces." + Environment.NewLine;
                    isValid = false;
                }
                else
                {
                    string proxyAddress = address.StartsWith("http://") ? address : "http://" + address;
                    try
                    {
                        // URIBuilder can fix some simple user errors in forgetting to get the protocol right for example with no problem
                        UriBuilder uri = new UriBuilder(new Uri(proxyAddress));
                        uri.Uri.ToString();
                    }
                    catch
                    {
                        message += "Incorrect proxy address." + Environment.NewLine;
                        isValid = false;
                    }
                }

                // An empty port is accepted here, and the model later stores a default for it; a
                // non-empty port must parse with Int32.TryParse, so "8080" passes and "80a" fails.
                if (!string.IsNullOrEmpty(port))
                {
                    int result;
                    if (!Int32.TryParse(port, out result))
                    {
                        message += "Incorrect proxy port." + Environment.NewLine;
                        isValid = false;
                    }
                }
            }

            if (!isValid)
            {
                // Display error message(s)
                view.ShowErrorMessage(message);
            }

            return isValid;
        }

        /// <summary>
        /// Initializes proxy settings on the preferences page.
        /// </summary>
        public void Initialize()
        {
            ProxyType proxyType = model.GetProxyType();
            // Each known proxy type checks its radio button and enables the manual panel only for
            // a manual proxy; a value matching no case leaves both as they were.
            switch (proxyType)
            {
                case (ProxyType.Manual):
                    view.SetManualProxy();
                    view.EnableManualProxySettingsPanel();
                    break;
                case (ProxyType.None):
                    view.SetNoneProxy();
                    view.DisableManualProxySettingsPanel();
                    break;
                case (ProxyType.System):
                    view.SetSystemProxy();
                    view.DisableManualProxySettingsPanel();
                    break;
            }

            // The manual fields are filled whatever the proxy type, so switching to manual later
            // shows the stored address, port and credentials.
            string proxyAddress = model.GetProxyAddress();
            view.SetManualProxyAddress(proxyAddress);

            string proxyPort = model.GetProxyPort();
            view.SetManualProxyPort(proxyPort);

            string proxyUserName = model.GetProxyUserName();
            view.SetManualProxyUserName(proxyUserName);

            string proxyPassword = model.GetProxyPassword();
            view.SetManualProxyPassword(proxyPassword);
        }

        /// <summary>
        /// Handles the None settings panel on the options form being checked.
        /// </summary>
        /// <param name="isChecked"></param>
        public void HandleNoneProxyRadioButtonCheckedChanged(bool isChecked)
        {
            // handle the proxy settings being changed
            if (isChecked)
            {
                // Only the newly checked button acts, so the panel is disabled and the change
                // reported once rather than again for the button being unchecked.
                view.DisableManualProxySettingsPanel();
                view.OnPreferencesChanged();
            }
        }

        /// <summary>
        /// Handles the System Proxy preferences edit panel being checked.
        /// </summary>
        /// <param name="isChecked"></param>
        public void HandleSystemProxyRadioButtonCheckedChanged(bool isChecked)
        {
            // handle the proxy settings being changed
            if (isChecked)
            {
                view.DisableManualProxySettingsPanel();
                view.OnPreferencesChanged();
            }
        }

        /// <summary>
        /// Handles the Manual Proxy preferences edit panel being checked.
        /// </summary>
        /// <param name="isChecked"></param>
        public void HandleManualProxyRadioButtonCheckedChanged(bool isChecked)
        {
            // handle the proxy settings being changed
            if (isChecked)
            {
                // Enabling the panel makes the manual fields editable; the switch itself counts as
                // a change even before any field is edited.
                view.EnableManualProxySettingsPanel();
                view.OnPreferencesChanged();
            }
        }

        /// <summary>
        /// Handles the proxy setting being changed e.g. the address, port, username and password.
        /// </summary>
        public void HandleManualProxySettingChanged()
        {
            // handle the proxy settings being changed
            view.OnPreferencesChanged();
        }
    }
}
