using System;
using System.Collections.Generic;
using Nokia.Draco.Valnelio.Protocol332;

namespace Nokia.Draco.Valnelio.Flash
{
    /// <summary>
    /// Flash interface.
    /// Provides methods and actions that are needed 
    /// for using Flash feature.
    /// </summary>
    public interface IFlash
    {
        /// <summary>
        /// Progress event for informing from the Flash porgressing and indicating is the flashing ready or not.
        /// </summary>
        event EventHandler<FlashProgressEventArgs> Progress;

        /// <summary>
        /// VppOn event for toggling Vpp on.
        /// </summary>
        event EventHandler<SwitchVppArg> VppOn;

        /// <summary>
        /// Event indicates toggling Vbat.
        /// </summary>
        event EventHandler<EventArgs> ToggleVbat;

        /// <summary>
        /// Protocol should switch to flash mode.
        /// </summary>
        void SetToFlashMode();

        /// <summary>
        /// Restarts the phone after flashing has been done
        /// </summary>
        void Restart();

        /// <summary>
        /// Gets the protocol settings that are needed at the flash mode before flashing the phone.
        /// </summary>
        /// <returns>Protocol332 settigns</returns>
        Protocol332Settings GetFlashmodeProtocolSettings();

        /// <summary>
        /// Set the flash files that are needed when flashing. 
        /// Files can be also archive files.
        /// </summary>
        /// <param name="flashFiles">flash files like rfs.rfs7, security.*</param>
        void SetFlashFiles(IEnumerable<string> flashFiles);

        /// <summary>
        /// Begin the flashing of the device.
        /// </summary>
        void Program();

        /// <summary>
        /// Initializes the flash to be ready for flashing.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Tells the flash that test session has been ended and flash should be uninitialized.
        /// </summary>
        void Uninitialize();
    }
}
