/*
 * Carries the error text that the worker, model and presenter pass on for display.
 */
using System;

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public class QuattroChargingErrorEventArgs : EventArgs
    {
        public QuattroChargingErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; set; }
    }
}
