/*
 * Event data that reports whether a data package is available, whether test mode is on, and which
 * light targets exist.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    sealed class TestingAvailabilityChangedEventArgs : EventArgs
    {
        public TestingAvailabilityChangedEventArgs(bool dataPackageAvailable, bool testMode, ICollection<LightTarget> lightTargets)
        {
            DataPackageAvailable = dataPackageAvailable;
            IsTestMode = testMode;
            LightTargets = lightTargets;
        }

        public bool DataPackageAvailable { get; private set; }

        public bool IsTestMode { get; private set; }

        /// <summary>
        /// Like the other properties, it is assigned only in the constructor, and it holds the
        /// caller's collection as given.
        /// </summary>
        public ICollection<LightTarget> LightTargets { get; private set; }
    }
}
