/*
 * Display rule plug-in that keeps the warning column out of product info.
 */
using Nokia.CareSuite.PlugIns.Policy;

namespace Nokia.CareSuite.PlugIns.PolicyForExternal
{
    [Nokia.RD.PlugIn.Attributes.PlugIn]
    public sealed class DisplayPolicy : IDisplayPolicy
    {
        public bool CanProductInfoShowsWarningColumn()
        {
            return false;
        }
    }
}
