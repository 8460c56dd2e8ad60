/*
 * Carries an error message as event data; the constructor sets it, and its public setter lets
 * handlers replace it.
 */
using System;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
    public class QuattroProximitySensorTestErrorEventArgs : EventArgs
    {
        public QuattroProximitySensorTestErrorEventArgs(String errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public String ErrorMessage
        {
            get;
            set;
        }
    }
}
