/*
 * Event payload with one flag, set once in the constructor, that tells handlers whether the
 * product is ready.
 */
namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration.EventArgs
{
    public sealed class StateChangedEventArgs : System.EventArgs
    {
        public StateChangedEventArgs(bool productReady)
        {
            this.ProductReady = productReady;
        }

        public bool ProductReady { get; private set; }
    }
}
