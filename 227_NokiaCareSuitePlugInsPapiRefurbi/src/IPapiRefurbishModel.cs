using System;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish
{
    internal interface IPapiRefurbishModel : IActivatable
    {
        /// <summary>Occurs when a software version or the refurbish availability changes.</summary>
        event EventHandler Changed;

        string CurrentSoftwareVersion { get; }

        string NewSoftwareVersion { get; }

        bool RefurbishAvailable { get; }

        void SuppressEvents();

        void RestoreEvents();

        void SendActionReport(Exception exception, bool canceled);
    }
}
