using System;
using Nokia.CareSuite.PlugIns.DracoCameraConfiguration.EventArgs;

namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration
{
    /// <summary>
    /// Reads the camera configuration of the product and writes the matching DCC file to it.
    /// </summary>
    internal interface IDracoCameraConfigurationModel : IActivatable
    {
        event EventHandler<StateChangedEventArgs> ProductStateChanged;

        event EventHandler<WriteCompletedEventArgs> WriteCompleted;

        event EventHandler<DccFilesAvailableEventArgs> DccFilesAvailableChanged;

        bool ProductConnected { get; set; }

        void WriteAsync();
    }
}
