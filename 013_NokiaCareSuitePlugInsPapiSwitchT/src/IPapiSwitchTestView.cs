using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    /// <summary>
    /// Interface to PapiSwitchTestMainControl
    /// </summary>
    internal interface IPapiSwitchTestView
    {
        /// <summary>
        /// Used to enable/disable Automatic Reading control.
        /// </summary>
        bool AutomaticReadingEnabled { get; set; }
        
        /// <summary>
        /// Used to set overview warning information visible.
        /// </summary>
        bool OverviewWarningVisible { get; set; }

        /// <summary>
        /// Used to set ReadAutomatically.
        /// </summary>
        bool ReadAutomatically { get; set; }

        /// <summary>
        /// Used to enable/disable Manual Reading control.
        /// </summary>
        bool ManualReadingEnabled { get; set; }

        /// <summary>
        /// Used to set switch status.
        /// </summary>
        IEnumerable<SwitchTestInfo> SwitchTests { get; set; }

        /// <summary>
        /// Used to clear switch status.
        /// </summary>
        void ClearSwitchStates();

        /// <summary>
        /// Used to set switch status.
        /// </summary>
        void LoadSwitchStates();
    }
}
