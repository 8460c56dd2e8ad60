using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.Draco.Quasar.Programmer
{
    /// <summary>
    /// Provides functionality for flashing Quasar phones using
    /// the uBoot USB protocol.
    /// </summary>
    public interface IUsbFlash
    {
        /// <summary>
        /// Informs of flash progress.
        /// </summary>
        event EventHandler<UsbFlashProgressEventArgs> Progress;

        /// <summary>
        /// Sets phone into flashing mode.
        /// </summary>
        void SetPhoneToFlashMode();

        /// <summary>
        /// Restarts phone from flashing mode.
        /// </summary>
        void RestartPhoneFromFlashMode();

        /// <summary>
        /// Retrieves flash files from the VPL file.
        /// </summary>
        /// <param name="vplFileName">Name of the VPL file.</param>
        /// <returns>File names that are found from the VPL file.</returns>
        ReadOnlyCollection<FlashFile> GetImageFilesFromVpl(string vplFileName);

        /// <summary>
        /// Programs image files.
        /// </summary>
        /// <param name="flashFiles">
        /// Flash files (in proper order) that should be flashed.
        /// </param>
        void Program(IEnumerable<FlashFile> flashFiles);
    }
}
