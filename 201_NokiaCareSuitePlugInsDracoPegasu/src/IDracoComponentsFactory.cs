using Nokia.Draco.Connectivity;
using Nokia.Draco.Pegasus.OperatingMode;

namespace Nokia.CareSuite.PlugIns.DracoPegasusProductMode
{
    /// <summary>
    /// This Interface provides create methods for Draco product mode components.
    /// </summary>
    /// <remarks>
    /// This is for unit testability.
    /// </remarks>
    internal interface IDracoComponentsFactory
    {
        IMtcMode CreateMtcModeComponent(IDracoConnection dracoConnection);
    }
}
