namespace Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides data for the recovery info changed event: the data packages found for the selected
    /// product, and whether a dead phone can be recovered.
    /// </summary>
    internal sealed class RecoveryInfoChangedEventArgs : EventArgs
    {
        public RecoveryInfoChangedEventArgs(ICollection<SoftwareVersionItem> softwareVersions, bool enableUsbDeadPhoneFlashing, bool enableStartButton)
        {
            SoftwareVersions = softwareVersions;
            EnableUsbDeadPhoneFlashing = enableUsbDeadPhoneFlashing;
            EnableStartButton = enableStartButton;
        }

        public ICollection<SoftwareVersionItem> SoftwareVersions { get; private set; }

        public bool EnableUsbDeadPhoneFlashing { get; private set; }

        public bool EnableStartButton { get; private set; }
    }
}
