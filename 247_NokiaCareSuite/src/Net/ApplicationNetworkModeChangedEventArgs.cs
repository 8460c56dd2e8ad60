/*
 * Event data holding the mode snapshots from before and after a change, as raised by
 * ApplicationNetworkMode when either flag flips; both are stored as given, with no null check.
 */
namespace Nokia.CareSuite.Net
{
    using System;

    public sealed class ApplicationNetworkModeChangedEventArgs : EventArgs
    {
        private readonly ApplicationNetworkModeInfo oldMode;
        private readonly ApplicationNetworkModeInfo newMode;

        public ApplicationNetworkModeChangedEventArgs(ApplicationNetworkModeInfo oldMode, ApplicationNetworkModeInfo newMode)
        {
            this.oldMode = oldMode;
            this.newMode = newMode;
        }

        public ApplicationNetworkModeInfo NewMode
        {
            get
            {
                return this.newMode;
            }
        }

        public ApplicationNetworkModeInfo OldMode
        {
            get
            {
                return this.oldMode;
            }
        }
    }
}
