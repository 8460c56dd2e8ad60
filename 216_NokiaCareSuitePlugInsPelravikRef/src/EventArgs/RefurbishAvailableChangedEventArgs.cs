/*
 * Event data of a change of the refurbish availability.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.EventArgs
{
    internal sealed class RefurbishAvailableChangedEventArgs : System.EventArgs
    {
        public RefurbishAvailableChangedEventArgs(bool available)
        {
            RefurbishAvailable = available;
        }

        public bool RefurbishAvailable { get; private set; }
    }
}
