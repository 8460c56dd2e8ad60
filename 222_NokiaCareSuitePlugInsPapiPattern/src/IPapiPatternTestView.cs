namespace Nokia.CareSuite.PlugIns.PapiPatternTest
{
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Exceptions;

    /// <summary>
    /// View of the Papi pattern test.
    /// </summary>
    internal interface IPapiPatternTestView
    {
        bool PatternTestAvailable { get; set; }

        void SetTestData(PatternTestsData data);

        void ShowWarningDialog(PapiException papiException);

        void ShowWarningDialog(string warningMessage);

        void SetViewState(ViewState viewState);

        void SetViewState(ViewState viewState, string warningMessage);
    }
}
