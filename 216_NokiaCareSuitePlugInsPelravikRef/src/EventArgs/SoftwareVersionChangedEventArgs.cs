/*
 * Event data of a change of the current or new software version.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.EventArgs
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
