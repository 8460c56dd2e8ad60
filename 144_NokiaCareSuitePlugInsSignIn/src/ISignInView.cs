namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Nokia.CareSuite.FiRe;

    /// <summary>
    /// The interface to expose all functions of the SignIn View.
    /// </summary>
    internal interface ISignInView
    {
        /// <summary>
        /// Gets the FiRe manager's configuration.
        /// </summary>
        /// <value>The FiRe manager's configuration.</value>
        FiReManagerConfiguration FiReManagerConfiguration { get; }

        /// <summary>
        /// Sets the listitems of Server configuration combo box.
        /// </summary>
        /// <param name="listItems">The list items.</param>
        void SetServerConfigurationListItems(IEnumerable<ServerConfigurationListItem> listItems);

        /// <summary>
        /// Sets the selected listitem of Server configuration combo box.
        /// </summary>
        /// <param name="listItem">The list item.</param>
        void SelectServerConfigurationListItem(ServerConfigurationListItem listItem);

        /// <summary>
        /// Sets the sign in button enabled state.
        /// </summary>
        /// <param name="isEnabled">if set to <see langword="true" /> the sign in button is enabled, <see langword="false" /> otherwise.</param>
        void SetSignInButtonEnabled(bool isEnabled);

        /// <summary>
        /// Sets the user credential panel enabled state.
        /// </summary>
        /// <param name="isEnabled">if set to <see langword="true" /> [is enabled]; otherwise, <see langword="false" />.</param>
        void SetUserCredentialPanelEnabled(bool isEnabled);

        /// <summary>
        /// Gets the selected server configuration list item.
        /// </summary>
        /// <returns>The selected <see cref="ServerConfigurationListItem" />.</returns>
        ServerConfigurationListItem GetSelectedServerConfigurationListItem();

        /// <summary>
        /// Gets the username input control text.
        /// </summary>
        /// <returns>The input text.</returns>
        string GetUserNameInputControlText();

        /// <summary>
        /// Sets the username input control text.
        /// </summary>
        /// <param name="userName">The username.</param>
        void SetUserNameInputControlText(string userName);

        /// <summary>
        /// Sets the remember my settings check box check state.
        /// </summary>
        /// <param name="isChecked">if set to <see langword="true" /> the state is checked, <see langword="false" /> otherwise.</param>
        void SetRememberMySettingsCheckBoxCheckState(bool isChecked);

        /// <summary>
        /// Gets the password input control text.
        /// </summary>
        /// <returns>The input text.</returns>
        string GetPasswordInputControlText();

        /// <summary>
        /// Sets the password input control text.
        /// </summary>
        /// <param name="password">The password.</param>
        void SetPasswordInputControlText(string password);

        /// <summary>
        /// Closes the specified dialog result.
        /// </summary>
        /// <param name="dialogResult">The dialog result.</param>
        void Close(DialogResult dialogResult);

        /// <summary>
        /// Sets the error message label text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetErrorMessageLabelText(string text);

        /// <summary>
        /// Sets the FiRe manager configuration.
        /// </summary>
        /// <param name="configuration">The configuration of FiRe manager's.</param>
        void SetFiReManagerConfiguration(FiReManagerConfiguration configuration);

        /// <summary>
        /// Disables the progress indicator.
        /// </summary>
        void DisableProgressIndicator();

        /// <summary>
        /// Enables the progress indicator.
        /// </summary>
        void EnableProgressIndicator();

        /// <summary>
        /// Disables the sign in button.
        /// </summary>
        void DisableSignInButton();

        /// <summary>
        /// Enables the sign in button.
        /// </summary>
        void EnableSignInButton();
    }
}
