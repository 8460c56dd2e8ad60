using System.Net.NetworkInformation;

namespace Nokia.CareSuite.Net
{
    /// <summary>
    /// Abstraction of the NetworkChange static class as it cannot be tested
    /// </summary>
    internal interface INetworkAvailability
    {
        event NetworkAvailabilityChangedEventHandler NetworkAvailabilityChanged;

        bool IsNetworkAvailable { get; }
    }
}
