namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    internal interface IPapiAudioInputTestView
    {
        /// <summary>
        /// Gets the input type selected by the user.
        /// </summary>
        /// <value>The selected input.</value>
        PhoneAudioIOType SelectedInput { get; }

        void ShowErrorDialog(string message);

        /// <summary>
        /// Sets the state of the view.
        /// </summary>
        /// <param name="viewState">The view state.</param>
        void SetViewState(ViewState viewState);

        /// <summary>
        /// Sets the state of the view.
        /// </summary>
        /// <param name="viewState">The view state.</param>
        /// <param name="warningMessage">The warning message.</param>
        void SetViewState(ViewState viewState, string warningMessage);

        /// <summary>
        /// Enables the controls.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> controls are enabled.</param>
        void EnableControls(bool enabled);

        /// <summary>
        /// Enables the start button.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> button will be enabled.</param>
        void EnableStartButton(bool enabled);

        /// <summary>
        /// Enables the stop button.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> button will be enabled.</param>
        void EnableStopButton(bool enabled);
    }
}
