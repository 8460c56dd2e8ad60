namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    /// <summary>
    /// Interface for Draco S40 DracoS40PatternTest plugin View
    /// </summary>
    internal interface IDracoS40PatternTestView
    {
        /// <summary>
        /// Gets or sets a value indicating whether pattern test is available
        /// </summary>
        bool PatternTestAvailable
        {
            // This property is only stored on the view; setting it does not change any control.
            get;
            set;
        }

        /// <summary>
        /// Sets the test data.
        /// </summary>
        /// <param name="data">The data.</param>
        void SetTestData(PatternTestsData data);

        /// <summary>
        /// Shows the warning dialog.
        /// </summary>
        /// <param name="warningMessage">The warning message.</param>
        void ShowWarningDialog(string warningMessage);

        /// <summary>
        /// Sets the state of the view.
        /// </summary>
        /// <param name="viewState">State of the view.</param>
        void SetViewState(ViewState viewState);

        /// <summary>
        /// Sets the state of the view.
        /// </summary>
        /// <param name="viewState">Sate of view.</param>
        /// <param name="warningMessage">The warning message.</param>
        void SetViewState(ViewState viewState, string warningMessage);

        // methods working with PlugInOverview

        /// <summary>
        /// Sets the warning visible.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetWarningText(string text);
    }
}
