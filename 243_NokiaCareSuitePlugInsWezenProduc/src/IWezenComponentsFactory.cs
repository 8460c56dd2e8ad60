/*
 * Declares how the mode state gets a mode component for a connection, so the source can be
 * swapped.
 */
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.OperatingMode;

namespace Nokia.CareSuite.PlugIns.WezenProductMode
{
    internal interface IWezenComponentsFactory
    {
        IWezenMode CreateWezenModeComponent(IWezenConnection wezenConnection);
    }
}
