using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest
{
    /// <summary>
    /// The view of the ambient light sensor test.
    /// </summary>
    internal interface IPapiAmbientLightSensorBasicTestView
    {
        IBasicSensorTestControl AmbientLightSensorTestControl { get; }

        void ShowWarningDialog(string alsProductNotConnected);

        void SetViewState(ViewState viewState);

        void SetViewState(ViewState viewState, string warningMessage);
    }
}
