namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    using System;
    using Nokia.Braretix.Product.UserInterface;

    /// <summary>
    /// Extended <see cref="EventArgs"/> containing information about a key event.
    /// </summary>
    public class KeyStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyStatusEventArgs"/> class.
        /// </summary>
        /// <param name="keyCode">The key code.</param>
        /// <param name="state">The state.</param>
        public KeyStatusEventArgs(int keyCode, KeypadState state)
        {
            // KeyCode is a raw scan code, and values outside BraretixKey are allowed here;
            // KeyCodeParser names them as unknown.
            this.KeyCode = keyCode;
            this.State = state;
        }

        /// <summary>
        /// Gets the event key scan code.
        /// </summary>
        public int KeyCode
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the state of the key event.
        /// </summary>
        public KeypadState State
        {
            get;
            private set;
        }
    }
}
