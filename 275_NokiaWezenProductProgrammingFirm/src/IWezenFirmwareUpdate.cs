using System;
using System.ComponentModel;

namespace Nokia.Wezen.Product.Programming.FirmwareUpdate
{
    /// <summary>
    /// Interface which enables the FirmwareUpdate class to run commands
    /// </summary>
    public interface IWezenFirmwareUpdate : IInitializable, IReleasable
    {
        /// <summary>
        /// Progress changed event will inform when the progress of any function has changed
        /// </summary>
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// User must set this flag to true,
        /// after the flag has been set to true, reset factory settings command will be included to the process
        /// otherwise no reset factory settings commands included to the process
        /// </summary>
        bool ResetFactorySettings { get; set; }

        /// <summary>
        /// Use Refurbish when phone firmware no longer useful
        /// </summary>
         void Refurbish();

        /// <summary>
        /// Use Recovery when firmware is corrupted
        /// </summary>
         void Recovery();
    }
}
