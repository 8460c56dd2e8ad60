using System;

namespace Nokia.CareSuite.Connectivity
{
    /// <summary>
    /// Abstract interface to SelectedConnectionControl GUI control
    /// </summary>
    public interface ISelectedConnectionControl
    {
        event EventHandler<SelectedConnectionEventArgs> RefreshRequested;
    }
}
