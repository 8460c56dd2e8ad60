using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    public class KeyboardStateChangedEventArgs : EventArgs
    {
        public KeyboardStateChangedEventArgs(IEnumerable<KeyInfo> keys)
        {
            // Stored as given, so a lazy sequence is enumerated by each handler that reads it.
            Keys = keys;
        }

        public IEnumerable<KeyInfo> Keys { get; private set; }
    }
}
