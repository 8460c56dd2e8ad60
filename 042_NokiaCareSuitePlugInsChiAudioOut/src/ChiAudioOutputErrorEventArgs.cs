/*
 * Event data that carries one error message string, which can still be changed after construction.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    public class ChiAudioOutputErrorEventArgs : EventArgs
    {
        public ChiAudioOutputErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; set; }
    }
}
