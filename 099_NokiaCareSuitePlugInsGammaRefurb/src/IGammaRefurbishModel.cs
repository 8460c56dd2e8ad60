namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    using System;
    using Nokia.CareSuite.PlugIns.GammaRefurbish.EventArgs;

    /// <summary>
    /// Main refurbish model; raises version and availability events, which can be suppressed and
    /// restored.
    /// </summary>
    internal interface IGammaRefurbishModel : IActivatable
    {
        event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        void SuppressEvents();

        void RestoreEvents();

        void SendActionReport(Exception exception, bool canceled);
    }
}
