/*
 * Carries one error message string through the model's ErrorOccured event to the presenter, which
 * shows it.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest {
    public class PapiProximitySensorTestErrorEventArgs : EventArgs {
        public PapiProximitySensorTestErrorEventArgs(String errorMessage) { this.ErrorMessage = errorMessage; }

        public String ErrorMessage { get; set; }
    }
}
