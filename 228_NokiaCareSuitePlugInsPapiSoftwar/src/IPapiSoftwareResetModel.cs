using System;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset
{
    /// <summary>
    /// Model of the PAPI-based software reset.
    /// </summary>
    internal interface IPapiSoftwareResetModel : IActivatable
    {
        event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;
        event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;
        event EventHandler<SoftwareResetAvailableChangedEventArgs> SoftwareResetAvailableChanged;

        ///<summary>
        /// Supresses the propagation of events.
        ///</summary>
        void SuppressEvents();

        ///<summary>
        /// Restores event propagation after supression.
        ///</summary>
        void RestoreEvents();

        /// <summary>
        /// Populates the action report object with relevant error information.
        /// </summary>
        /// <param name="exception">The exception that occured during the execution of the plugin.</param>
        /// <param name="canceled">Indicates whether the execution was cancelled.</param>
        void SendActionReport(Exception exception, bool canceled);
    }
}
