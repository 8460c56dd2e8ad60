/*
 * Holds the result of one measurement; IsCovered is true when the device reported a status byte of
 * 0.
 */
namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest {
    public class ProximitySensorStatus {
        public bool IsCovered { get; set; }
    }
}
