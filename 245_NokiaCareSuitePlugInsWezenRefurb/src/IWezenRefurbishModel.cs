/*
 * Exposes the current and new software versions and whether a refurbish is available, each with a
 * change event. It also offers calls to suppress and restore those events, and to send an action
 * report with an exception and a cancel flag.
 */
using System;
using Nokia.CareSuite.PlugIns.WezenRefurbish.EventArgs;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal interface IWezenRefurbishModel : IActivatable
    {
        string CurrentSoftwareVersion { get; }

        string NewSoftwareVersion { get; }

        bool RefurbishAvailable { get; }

        event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;
        event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;
        event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        void SuppressEvents();
        void RestoreEvents();

        void SendActionReport(System.Exception exception, bool canceled);
    }
}
