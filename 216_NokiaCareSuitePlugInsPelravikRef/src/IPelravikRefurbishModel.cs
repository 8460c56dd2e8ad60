/*
 * Declares the main refurbish model. It raises change notifications for the current software
 * version, for the new software version, and for whether refurbishing is available. Callers can
 * mute and unmute all three notifications as a group. The model also sends an action report built
 * from an outcome exception and a canceled flag. The model is also an IActivatable.
 */
using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.DataPackageDownload.Exceptions;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.Pelravik;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Interface.Param.Pc;
using Nokia.Pelravik.Ncsd;
using Nokia.Pelravik.Uefi.BootManager;
using Nokia.Pelravik.Uefi.FlashApp;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    internal interface IPelravikRefurbishModel : IActivatable
    {
        event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;
        event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;
        event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        /// <summary>
        /// Suppresses events <see cref="CurrentSoftwareVersionChanged"/>, <see cref="NewSoftwareVersionChanged"/> and <see cref="RefurbishAvailableChanged"/>.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Restores events <see cref="CurrentSoftwareVersionChanged"/>, <see cref="NewSoftwareVersionChanged"/> and <see cref="RefurbishAvailableChanged"/>.
        /// </summary>
        void RestoreEvents();

        /// <summary>
        /// Takes the exception and the canceled flag as separate inputs, so a canceled run and a
        /// failed run are reported apart.
        /// </summary>
        void SendActionReport(Exception exception, bool canceled);
    }
}
