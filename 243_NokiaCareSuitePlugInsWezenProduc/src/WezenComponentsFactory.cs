/*
 * Builds a new mode component bound to the given connection; the mode state's public constructor
 * uses this factory by default.
 */
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.OperatingMode;

namespace Nokia.CareSuite.PlugIns.WezenProductMode
{
    internal class WezenComponentsFactory : IWezenComponentsFactory
    {
        public IWezenMode CreateWezenModeComponent(IWezenConnection wezenConnection)
        {
            return WezenMode.CreateInstance(wezenConnection);
        }
    }
}
