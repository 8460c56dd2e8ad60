using System;

namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    /// <summary>
    /// Model interface to handle keyboard watching and key reading.
    /// </summary>
    public interface IBraretixKeyboardTestModel
    {
        /// <summary>
        /// Occurs when plug in has started.
        /// </summary>
        event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Occurs when plug in has stopped.
        /// </summary>
        event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Occurs when an error has been occured.
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Occurs when a key event has been received.
        /// </summary>
        event EventHandler<KeyStatusEventArgs> KeyEventReceived;

        /// <summary>
        /// Could be used to activate model, although not needed.
        /// </summary>
        void Activate();

        /// <summary>
        /// Could be used to deactivate model, although not needed.
        /// </summary>
        void Deactivate();
    }
}
