using System;
using System.Net.NetworkInformation;
using System.Threading;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Application
{
    /// <summary>
    /// Network availability status checker.
    /// </summary>
    /// <resource cref="NetworkChange.NetworkAvailabilityChanged"/>
    public class NetworkStatusChecker
    {
        /// <summary>
        /// Indicates whether the network is available or not.
        /// </summary>
        /// <remarks>
        /// This member must be <see cref="int"/> type to be accecible with <see cref="Interlocked"/> operations.
        /// </remarks>
        private static int isNetworkAvailable;

        /// <summary>
        /// Initializes static members of the <see cref="NetworkStatusChecker" /> class.
        /// </summary>
        static NetworkStatusChecker()
        {
            // The initial state is captured before the handlers are attached; a change that
            // happens in between is picked up only by the next event.
            isNetworkAvailable = Convert.ToInt32(GetNetworkStatus());
            NetworkChange.NetworkAvailabilityChanged +=
                HandleNetworkAvailabilityChanged;
            NetworkChange.NetworkAddressChanged += HandleNetworkAddressChanged;
        }

        /// <summary>
        /// An event that is raised when the status of network availability status has changed.
        /// </summary>
        public static event EventHandler<EventArgs> NetworkAvailableChanged;

        /// <summary>
        /// Gets a boolean value indicationg whether network is currently available.
        /// </summary>
        public static bool IsNetworkAvailable
        {
            get
            {
                return Convert.ToBoolean(isNetworkAvailable);
            }

            private set
            {
                int isNetworkAvailableValue = Convert.ToInt32(value);
                // The compare-exchange stores the new value only if the field currently holds its
                // opposite, so the event fires once for each real transition and never for
                // repeated equal values.
                int isNetworkAvailableCompareValue = Convert.ToInt32(!value);

                if (Interlocked.CompareExchange(ref isNetworkAvailable, isNetworkAvailableValue, isNetworkAvailableCompareValue) == isNetworkAvailableCompareValue)
                {
                    // The event is raised on the thread that delivered the network notification,
                    // which is not the UI thread; subscribers must marshal the call themselves.
                    OnNetworkAvailableChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Returns the current networks status as <see cref="bool"/>.
        /// </summary>
        /// <returns>
        /// Returns a <see cref="bool"/> indicating whether the network is available or not.
        /// </returns>
        public static bool GetNetworkStatus()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Raises the <see cref="NetworkAvailableChanged"/> event.
        /// </summary>
        /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
        private static void OnNetworkAvailableChanged(EventArgs args)
        {
            var handler = NetworkAvailableChanged;
            if (handler != null)
            {
                // The sender is null because the event is static.
                handler(null, args);
            }
        }

        /// <summary>
        /// Handles the network address chanded event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private static void HandleNetworkAddressChanged(object sender, EventArgs e)
        {
            // An address change carries no availability flag, so the current status is re-queried
            // here.
            IsNetworkAvailable = GetNetworkStatus();
        }

        /// <summary>
        /// Handles the network availability status changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NetworkAvailabilityEventArgs" /> instance containing the event data.</param>
        private static void HandleNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            IsNetworkAvailable = e.IsAvailable;
        }
    }
}
