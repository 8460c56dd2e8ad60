/*
 * Event data of a change of the product code change availability, with the note that says why it
 * is not available.
 */
namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.EventArgs
{
    public class RefurbishAvailableChangedEventArgs : System.EventArgs
    {
        public RefurbishAvailableChangedEventArgs(bool available, string availabilityErrorMessage)
        {
            this.RefurbishAvailable = available;
            this.AvailabilityErrorMessage = availabilityErrorMessage;
        }

        public bool RefurbishAvailable { get; private set; }

        public string AvailabilityErrorMessage { get; private set; }
    }
}
