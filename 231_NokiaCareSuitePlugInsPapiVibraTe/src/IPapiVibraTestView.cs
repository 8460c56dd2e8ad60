/*
 * Declares the states a vibra test view can take and what such a view must offer: switching state,
 * showing a PapiException warning and resetting the selected intensity.
 */
using System.Windows.Forms;

using Nokia.CareSuite.PlugIns.PapiVibraTest.Exceptions;

namespace Nokia.CareSuite.PlugIns.PapiVibraTest
{
    public enum ViewState
    {
        Inactivated,
        Blank,
        Normal,
        Warning,
        WarningWithoutProperties
    }

    public interface IPapiVibraTestView : IWin32Window
    {
        void SetViewState(ViewState viewState);
        /// <summary>
        /// Overload that also passes warning text along with the new state.
        /// </summary>
        void SetViewState(ViewState viewState, string warningMessage);

        void ShowWarningDialog(PapiException papiException);

        void ResetSelectedVibraIntensity();
    }
}
