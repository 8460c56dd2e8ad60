/*
 * Cancelable event data carrying the proposed mode; a handler sets Cancel to true to veto the
 * switch, and a null mode is rejected.
 */
namespace Nokia.CareSuite.Net
{
    using System;
    using System.ComponentModel;

    public class IsOnlineModeChangingEventArgs : CancelEventArgs
    {
        private readonly ApplicationNetworkModeInfo mode;

        public IsOnlineModeChangingEventArgs(ApplicationNetworkModeInfo mode)
        {
            if (mode == null)
            {
                throw new ArgumentNullException("mode");
            }

            this.mode = mode;
        }

        public ApplicationNetworkModeInfo Mode
        {
            get { return this.mode; }
        }
    }
}
