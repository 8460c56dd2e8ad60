using System;

namespace Nokia.CareSuite.PlugIns.PapiSelftest.ProgressDialog
{
    /// <summary>
    /// Event argument class containing needed data when start testing is requested event occurs.
    /// </summary>
    public class StartTestingEventArg : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StartTestingEventArg() : base()
        {
        }
    }
}
