using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Exceptions;

namespace Nokia.CareSuite.PlugIns.PapiMemoryCardTest
{
    /// <summary>
    /// Possible presentation states for the view component
    /// </summary>
    public enum ViewState
    {
        /// <summary>
        /// Plug-in is not connected
        /// </summary>
        Inactivated,

        /// <summary>
        /// Plug-in is connected but no properties are available
        /// </summary>
        Blank,

        /// <summary>
        /// Plug-in is connected, properties are available and plug-in is unlocked
        /// </summary>
        Normal,

        /// <summary>
        /// Plug-in is connected but locked due to release version
        /// </summary>
        Warning,

        /// <summary>
        /// MMI mode got changed but no locked with release version
        /// </summary>
        WarningWithoutProperties
    }

    /// <summary>
    /// IPapiMemoryCardTestView interface defines a set of public functions
    /// that allow plug-in presenter object to set view specific properties.
    /// </summary>
    public interface IPapiMemoryCardTestView : IWin32Window
    {
        /// <summary>
        /// Update the view state to be as specified by passed parameters
        /// </summary>
        /// <param name="viewState">View state to be updated</param>
        void SetViewState(ViewState viewState);

        /// <summary>
        /// Update the view state to be as specified by passed parameters
        /// </summary>
        /// <param name="viewState">View state to be updated</param>
        /// <param name="warningMessage">Warning message to be displayed</param>
        void SetViewState(ViewState viewState, string warningMessage);

        /// <summary>
        /// Shows a warning dialog for the given exception.
        /// </summary>
        /// <param name="papiException">Exception to be displayed.</param>
        void ShowWarningDialog(PapiException papiException);

        void SetLabel(string readMemoryCardStatus);
    }
}
