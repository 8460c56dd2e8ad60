using System;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorTest
{
    /// <summary>
    /// Carries a message text for the view's warning area.
    /// </summary>
    public class BraretixProximitySensorTestErrorEventArgs : EventArgs
    {
        public BraretixProximitySensorTestErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; set; }
    }
}
