/*
 * Declares the contract of the camera configuration model: events for product state, DCC
 * availability and write completion, a connection flag, and a write operation that is started
 * asynchronously.
 */
using System;
using Nokia.CareSuite.PlugIns.PapiCameraConfiguration.EventArgs;

namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration
{
    internal interface IPapiCameraConfigurationModel : IActivatable
    {
        event EventHandler<StateChangedEventArgs> ProductStateChanged;
        event EventHandler<WriteCompletedEventArgs> WriteCompleted;
        event EventHandler<DccFilesAvailableEventArgs> DccFilesAvailableChanged;
        bool ProductConnected { get; set; }
        void WriteAsync();
    }
}
