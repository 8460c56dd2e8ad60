/*
 * Holds a read result as name-to-value strings, the state object given when the read began, and an
 * error message. All three are set by the constructor and are read-only outside the class.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    internal class ReadInfoCompletedEventArgs : EventArgs
    {
        public ReadInfoCompletedEventArgs(IDictionary<string, string> info, object sync, string error)
        {
            Info = info;
            Sync = sync;
            ErrorMessage = error;
        }

        public IDictionary<string, string> Info { get; private set; }
        public object Sync { get; private set; }
        public string ErrorMessage { get; private set; }
    }
}
