/*
 * Tracks the user's online choice and the machine's network availability together as one immutable
 * ApplicationNetworkModeInfo, which is replaced whole on each change. SetOnlineMode lets
 * IsOnlineModeChanging handlers cancel before the swap. Availability changes from the injected
 * source are applied with no veto. Both paths raise CurrentModeChanged with the old and new
 * snapshots. Writes happen under syncRoot, and readers copy the single reference, so they always
 * see a matching pair of flags.
 */
namespace Nokia.CareSuite.Net
{
    using System;
    using System.ComponentModel.Composition;
    using System.Net.NetworkInformation;

    /// <summary>
    /// Manages the availability of network resources.
    /// </summary>
    [Export(typeof(IApplicationNetworkMode))]
    public sealed class ApplicationNetworkMode : IApplicationNetworkMode
    {
        private readonly object syncRoot = new object();
        private ApplicationNetworkModeInfo currentMode;

        public ApplicationNetworkMode()
            : this(NetworkAvailability.Instance)
        {
        }

        /// <summary>
        /// Subscribing while holding the lock makes an availability event from another thread wait
        /// until currentMode exists; the online flag always starts false.
        /// </summary>
        internal ApplicationNetworkMode(INetworkAvailability networkAvailability)
        {
            lock (syncRoot)
            {
                networkAvailability.NetworkAvailabilityChanged += this.HandleNetworkAvailabilityChanged;
                currentMode = new ApplicationNetworkModeInfo(false, networkAvailability.IsNetworkAvailable);
            }
        }

        public event EventHandler<ApplicationNetworkModeChangedEventArgs> CurrentModeChanged;
        public event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;

        public bool IsOnlineMode
        {
            get
            {
                var mode = this.currentMode;
                return mode.IsOnlineMode;
            }
        }

        public bool IsNetworkAvailable
        {
            get
            {
                var mode = this.currentMode;
                return mode.IsNetworkAvailable;
            }
        }

        public ApplicationNetworkModeInfo GetCurrentMode()
        {
            var mode = this.currentMode;
            return mode;
        }

        public bool SetOnlineMode(bool isOnlineMode)
        {
            lock (syncRoot)
            {
                var oldMode = this.currentMode;
                // Asking for the current value again returns true without raising either event.
                if (oldMode.IsOnlineMode == isOnlineMode)
                {
                    return true;
                }

                var newMode = new ApplicationNetworkModeInfo(isOnlineMode, oldMode.IsNetworkAvailable);
                var eventArg = new IsOnlineModeChangingEventArgs(newMode);
                this.OnIsOnlineModeChanging(eventArg);
                // Handlers run inside the lock and before the swap, so a cancel leaves currentMode
                // untouched and returns false.
                if (eventArg.Cancel)
                {
                    return false;
                }

                this.currentMode = newMode;

                // Raised while still holding syncRoot, so other mode changes wait until every
                // handler has returned.
                this.OnCurrentModeChanged(new ApplicationNetworkModeChangedEventArgs(oldMode, newMode));
                return true;
            }
        }

        private void HandleNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs args)
        {
            lock (syncRoot)
            {
                var oldMode = this.currentMode;
                if (oldMode.IsNetworkAvailable == args.IsAvailable)
                {
                    //ignore the request as network level has not changed
                    return;
                }

                // Keeps the user's online choice and replaces only the availability flag.
                var newMode = new ApplicationNetworkModeInfo(oldMode.IsOnlineMode, args.IsAvailable);
                this.currentMode = newMode;
                this.OnCurrentModeChanged(new ApplicationNetworkModeChangedEventArgs(oldMode, newMode));
            }
        }

        private void OnCurrentModeChanged(ApplicationNetworkModeChangedEventArgs args)
        {
            // Copying the delegate first means a handler removed on another thread after the null
            // check cannot cause a null call.
            var handler = this.CurrentModeChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void OnIsOnlineModeChanging(IsOnlineModeChangingEventArgs args)
        {
            var handler = this.IsOnlineModeChanging;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
