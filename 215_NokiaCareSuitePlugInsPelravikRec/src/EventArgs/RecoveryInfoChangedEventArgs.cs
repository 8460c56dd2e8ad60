/*
 * Event data of a new list of the local data packages for the selected product, with whether
 * a recovery of a phone without a connection (USB dead phone) can start.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs
{
    using System.Collections.Generic;

    public class RecoveryInfoChangedEventArgs : System.EventArgs
    {
        public RecoveryInfoChangedEventArgs(ICollection<SoftwareVersionItem> softwareVersions, bool enableUsbDeadPhoneFlashing, bool enableStartButton)
        {
            this.SoftwareVersions = softwareVersions;
            this.EnableUsbDeadPhoneFlashing = enableUsbDeadPhoneFlashing;
            this.EnableStartButton = enableStartButton;
        }

        public ICollection<SoftwareVersionItem> SoftwareVersions { get; private set; }

        public bool EnableUsbDeadPhoneFlashing { get; private set; }

        public bool EnableStartButton { get; private set; }
    }
}
