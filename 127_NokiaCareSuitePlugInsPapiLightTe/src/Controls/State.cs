/*
 * Two-valued on/off state used by light test controls.
 */
namespace Nokia.CareSuite.PlugIns.PapiLightTest.Controls
{
    enum State
    {
        On,
        Off
    }
}
