namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest
{
    using System;

    /// <summary>
    /// Defines an event with per millivolt brightness reads.
    /// </summary>
    public class BrightnessReadReportEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets whether read was success.
        /// </summary>
        public bool ReadResult { get; set; }

        /// <summary>
        /// Gets or sets an optional failure message. Used if read failed.
        /// </summary>
        public string FailureMessage { get; set; }

        /// <summary>
        /// Gets or sets the brightness value in Millivolts.
        /// </summary>
        public long Brightness { get; set; }
    }
}
