/*
 * Carries the text of a failure as event data; the constructor sets it and the property stays
 * writable.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorTest
{
    public class ChiProximitySensorTestErrorEventArgs : EventArgs
    {
        public ChiProximitySensorTestErrorEventArgs(String errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Gets or sets error message
        /// </summary>
        public String ErrorMessage { get; set; }
    }
}
