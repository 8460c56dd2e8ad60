/*
 * Immutable event data carrying one software version string, stored exactly as passed to the
 * constructor, with null or empty values left unchecked.
 */
using System;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck.EventArgs
{
    internal sealed class SoftwareVersionChangedEventArgs : System.EventArgs
    {
        public SoftwareVersionChangedEventArgs(string softwareVersion)
        {
            SoftwareVersion = softwareVersion;
        }
        public string SoftwareVersion { get; private set; }
    }
}
