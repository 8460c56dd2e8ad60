/*
 * Event data of a change of the refurbish availability, with the note that says why it is not
 * available.
 */
namespace Nokia.CareSuite.PlugIns.SirrahRefurbish.EventArgs
{
    internal sealed class RefurbishAvailableChangedEventArgs : System.EventArgs
    {
        public RefurbishAvailableChangedEventArgs(bool available, string availabilityErrorMessage)
        {
            RefurbishAvailable = available;
            AvailabilityErrorMessage = availabilityErrorMessage;
        }

        public bool RefurbishAvailable { get; private set; }

        public string AvailabilityErrorMessage { get; private set; }
    }
}
