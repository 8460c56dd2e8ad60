namespace Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides data for recovery info changed event.
    /// </summary>
    public class RecoveryInfoChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryInfoChangedEventArgs"/> class.
        /// </summary>
        /// <param name="softwareVersions">Software versions collection.</param>
        /// <param name="enableUsbDeadPhoneFlashing">Enable usb dead phone flashing.</param>
        /// <param name="enableStartButton">Disable state when automatic recovery is in progress.</param>
        public RecoveryInfoChangedEventArgs(ICollection<SoftwareVersionItem> softwareVersions, bool enableUsbDeadPhoneFlashing, bool enableStartButton)
        {
            if (softwareVersions == null)
            {
                throw new ArgumentNullException("softwareVersions");
            }

            this.SoftwareVersions = softwareVersions;
            this.EnableUsbDeadPhoneFlashing = enableUsbDeadPhoneFlashing;
            this.EnableStartButton = enableStartButton;
        }

        /// <summary>
        /// Gets  software versions collection.
        /// </summary>
        /// <value>Software versions collection.</value>
        public ICollection<SoftwareVersionItem> SoftwareVersions { get; private set; }

        /// <summary>
        /// Gets a value indicating whether automatic recovery can be started.
        /// </summary>
        public bool CanStartRecover
        {
            get { return this.SoftwareVersions.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether to show flash dead option.
        /// </summary>
        /// <value>Whether to show flash dead option.</value>
        public bool EnableUsbDeadPhoneFlashing { get; private set; }

        /// <summary>
        /// Gets a value indicating whether to disable state when automatic recovery is in progress.
        /// </summary>
        /// <value>Whether to disable state when automatic recovery is in progress.</value>
        public bool EnableStartButton { get; private set; }
    }
}
