using Nokia.Draco.Connectivity;
using Nokia.Draco.Pegasus.OperatingMode;

namespace Nokia.CareSuite.PlugIns.DracoPegasusProductMode
{
    internal class DracoComponentsFactory : IDracoComponentsFactory
    {
        public IMtcMode CreateMtcModeComponent(IDracoConnection dracoConnection)
        {
            return MtcMode.CreateInstance(dracoConnection);
        }
    }
}
