/*
 * Carries a key code and its KeypadState as event data; both are set once in the constructor and
 * read-only outside the class.
 */
using System;
using Nokia.Chi.Product.UserInterface;

namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    public class KeyStatusEventArgs : EventArgs
    {
        public KeyStatusEventArgs(int keyCode, KeypadState state)
        {
            KeyCode = keyCode;
            State = state;
        }

        public int KeyCode { get; private set; }

        public KeypadState State { get; private set; }
    }
}
