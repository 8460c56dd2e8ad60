/*
 * Contract for the view: it takes a ViewState, optionally with a warning message, and receives
 * test data. It also toggles light test availability and shows warning dialogs.
 */
using Nokia.CareSuite.PlugIns.PapiLightTest.Exceptions;
namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    interface IPapiLightTestView
    {
        bool LightTestAvailable { get; set; }

        void SetViewState(ViewState viewState);

        void SetViewState(ViewState viewState, string warningMessage);

        void SetTestData(LightTestsData data);

        void ShowWarningDialog(PapiException papiException);

        void ShowWarningDialog(string warningMessage);
    }
}
