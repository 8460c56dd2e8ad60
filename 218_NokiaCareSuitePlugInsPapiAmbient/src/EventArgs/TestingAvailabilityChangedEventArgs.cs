/*
 * Carries four flags that describe whether sensor testing can run. The constructor sets them once
 * and the private setters keep them fixed afterwards.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.EventArgs
{
    /// <summary>
    /// Eventargs for indicating sensor availability (if no data package or no sensor)
    /// </summary>
    sealed class TestingAvailabilityChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// The argument order is data package, mode, connection, sensor, which differs from the
        /// order the properties are declared in.
        /// </summary>
        public TestingAvailabilityChangedEventArgs(bool dataPackageAvailable, bool modeValid, bool productConnected, bool ambientLightSensorPresent)
        {
            this.DataPackageAvailable = dataPackageAvailable;
            this.ModeValid = modeValid;
            this.ProductConnected = productConnected;
            this.AmbientLightSensorPresent = ambientLightSensorPresent;
        }

        public bool AmbientLightSensorPresent { get; private set; }

        public bool DataPackageAvailable { get; private set; }

        public bool ModeValid { get; private set; }
        
        public bool ProductConnected { get; private set; }
    }
}
