using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Exceptions;

namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    /// <summary>
    /// States of the view.
    /// </summary>
    public enum ViewState
    {
        /// <summary>
        /// Not active state.
        /// </summary>
        Inactivated,

        /// <summary>
        /// Normal activated state.
        /// </summary>
        Normal,

        /// <summary>
        /// Warning state.
        /// </summary>
        Warning,

        /// <summary>
        /// Warning without properties state.
        /// </summary>
        WarningWithoutProperties
    }

    /// <summary>
    /// The interface for Papi-S40 Pattern test view.
    /// </summary>
    internal interface IPapiS40PatternTestView
    {
        /// <summary>
        /// Gets or sets value indicating whether pattern test available.
        /// </summary>
        bool PatternTestAvailable { get; set; }

        /// <summary>
        /// Sets the pattern test data.
        /// </summary>
        /// <param name="data">Pattern test data.</param>
        void SetTestData(PatternTestsData data);

        /// <summary>
        /// Shows a warning dialog.
        /// </summary>
        /// <param name="papiException">PAPI exception instance.</param>
        void ShowWarningDialog(PapiException papiException);

        /// <summary>
        /// Shows a warning dialog.
        /// </summary>
        /// <param name="warningMessage">Warning message text.</param>
        void ShowWarningDialog(string warningMessage);

        /// <summary>
        /// Sets the view state.
        /// </summary>
        /// <param name="viewState">The normal state.</param>
        void SetViewState(ViewState viewState);

        /// <summary>
        /// Sets the view state.
        /// </summary>
        /// <param name="viewState">The normal state.</param>
        /// <param name="warningMessage">The warning message.</param>
        void SetViewState(ViewState viewState, string warningMessage);
    }
}
