namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    using System;

    /// <summary>
    /// Keyboard test model: reports the product's state and the key events it reads.
    /// </summary>
    public interface IChiKeyboardTestModel
    {
        /// <summary>
        /// Occurs when the test starts on a ready product.
        /// </summary>
        event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Occurs when the test stops, e.g. the product is disconnected.
        /// </summary>
        event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Occurs when reading the keys fails.
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Occurs for each key event read from the product.
        /// </summary>
        event EventHandler<KeyStatusEventArgs> KeyEventReceived;

        void Activate();

        void Deactivate();
    }
}
