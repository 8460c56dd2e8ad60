using System;
using System.Net.NetworkInformation;
using System.Threading;

namespace Nokia.CareSuite.Framework.Model
{
    /// <summary>
    /// This class monitors the network connection of the machine and
    /// signals when the network is up/down.
    /// </summary>
    public static class NetworkStatusChecker
    {
        /// <summary>
        /// Thread safe state.
        /// </summary>
        private static int isNetworkAvailable;

        /// <summary>
        /// Constructor
        /// </summary>
        static NetworkStatusChecker()
        {
            isNetworkAvailable = Convert.ToInt32(GetNetworkStatus());

            NetworkChange.NetworkAvailabilityChanged += HandleNetworkAvailabilityChanged;
            NetworkChange.NetworkAddressChanged += HandleNetworkAddressChanged;
        }

        /// <summary>
        /// Event when network connection change from up to down or vice-versa.
        /// </summary>
        public static event EventHandler<EventArgs> NetworkAvailableChanged;

        /// <summary>
        /// Test if the network is available.
        /// </summary>
        public static bool IsNetworkAvailable
        {
            get
            {
                return Convert.ToBoolean(isNetworkAvailable);
            }
            private set
            {
                var @new = Convert.ToInt32(value);
                var old = Convert.ToInt32(!value);
                if (Interlocked.CompareExchange(ref isNetworkAvailable, @new, old) == old)
                {
                    OnNetworkAvailableChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Returns whether any network connection is currently available.
        /// </summary>
        public static bool GetNetworkStatus()
        {
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Notifies the subscribers of a change in network accessibility.
        /// </summary>
        /// <param name="args">The event data.</param>
        private static void OnNetworkAvailableChanged(EventArgs args)
        {
            EventHandler<EventArgs> handler = NetworkAvailableChanged;
            if (handler != null)
                handler(null, args);
        }

        /// <summary>
        /// Handles change of network address.
        /// </summary>
        /// <param name="sender">Can be null - doesn't matter</param>
        /// <param name="e">Can be null - doesn't matter</param>
        private static void HandleNetworkAddressChanged(object sender, EventArgs e)
        {
            IsNetworkAvailable = GetNetworkStatus();
        }

        /// <summary>
        /// Handles change of network availability.
        /// </summary>
        /// <param name="sender">Can be null - doesn't matter</param>
        /// <param name="e">This is the event's data, we can extract status from here</param>
        private static void HandleNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            IsNetworkAvailable = e.IsAvailable;
        }
    }
}
