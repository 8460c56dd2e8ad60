/*
 * Holds two fixed flags about the product's state. The presenter initializes the view only when
 * ProductConnected and ProductReady are both true.
 */
namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration.EventArgs
{
    public sealed class StateChangedEventArgs : System.EventArgs
    {
        public StateChangedEventArgs(bool productConnected, bool productReady)
        {
            ProductConnected = productConnected;
            ProductReady = productReady;
        }

        public bool ProductConnected { get; private set; }

        public bool ProductReady { get; private set; }
    }
}
