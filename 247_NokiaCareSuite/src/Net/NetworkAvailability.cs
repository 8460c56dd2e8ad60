namespace Nokia.CareSuite.Net
{
    using System.Net.NetworkInformation;

    /// <summary>
    /// Reports the network availability of the machine.
    /// </summary>
    public sealed class NetworkAvailability : INetworkAvailability
    {
        private static readonly NetworkAvailability instance = new NetworkAvailability();

        /// <summary>
        /// Default constructor.
        /// </summary>
        internal NetworkAvailability()
        {
        }

        /// <summary>
        /// Event raised when the network availability state has changed.
        /// </summary>
        public event NetworkAvailabilityChangedEventHandler NetworkAvailabilityChanged
        {
            add
            {
                NetworkChange.NetworkAvailabilityChanged += value;
            }
            remove
            {
                NetworkChange.NetworkAvailabilityChanged -= value;
            }
        }

        public static NetworkAvailability Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Returns true when a network connection is available.
        /// </summary>
        public bool IsNetworkAvailable
        {
            get { return NetworkInterface.GetIsNetworkAvailable(); }
        }
    }
}
