using System;

namespace Nokia.Draco.Quasar.Programmer
{
    /// <summary>
    /// Event arguments of the progress of USB flashing.
    /// </summary>
    public class UsbFlashProgressEventArgs : EventArgs
    {
    }
}
