/*
 * Declares the contract for the main refurbish model. It is activatable and raises events when the
 * current software version, the new software version or refurbish availability changes. It can
 * suppress and restore those events, and it sends an action report carrying an exception and a
 * canceled flag.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    using System;

    using Nokia.CareSuite.PlugIns.DeltaRefurbish.EventArgs;

    internal interface IDeltaRefurbishModel : IActivatable
    {
        event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        void SuppressEvents();

        void RestoreEvents();

        void SendActionReport(Exception exception, bool canceled);
    }
}
