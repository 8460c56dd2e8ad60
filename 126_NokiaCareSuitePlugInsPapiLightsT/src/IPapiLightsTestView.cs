using System.Windows.Forms;
namespace Nokia.CareSuite.PlugIns.PapiLightsTest
{
    /// <summary>
    /// Part of the library interface that is used by the <see cref="PapiLightsTestPresenter" />
    /// </summary>
    public interface IPapiLightsTestView : IWin32Window
    {
        /// <summary>
        /// Set view state.
        /// </summary>
        /// <param name="viewState">View state</param>
        /// <param name="warningMessage">Warning message.</param>
        void SetViewState(ViewState viewState, string warningMessage);

        /// <summary>
        /// Set view state.
        /// </summary>
        /// <param name="viewState">View state</param>
        void SetViewState(ViewState viewState);
        
        /// <summary>
        /// Get available outputs from config and show buttons
        /// </summary>
        void WhatDisplaysAreSupported();
        
        /// <summary>
        /// Stops all lights and switches the camera flash off
        /// </summary>
        void SetLightsToEntryState();

        /// <summary>
        /// Clears all buttons when device is connected and resets the UI state to default
        /// </summary>
        void ClearLightButtons();

        void SetLightsToExitState();
    }
}
