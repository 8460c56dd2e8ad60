/*
 * What the Sirrah refurbish presenter needs from its model: the software versions and refurbish
 * availability with their change events, event suppression, and the action report.
 */
using System;
using Nokia.CareSuite.PlugIns.SirrahRefurbish.EventArgs;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    internal interface ISirrahRefurbishModel : IActivatable
    {
        string CurrentSoftwareVersion { get; }

        string NewSoftwareVersion { get; }

        bool RefurbishAvailable { get; }

        event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        void SuppressEvents();

        void RestoreEvents();

        void SendActionReport(Exception exception, bool canceled);
    }
}
