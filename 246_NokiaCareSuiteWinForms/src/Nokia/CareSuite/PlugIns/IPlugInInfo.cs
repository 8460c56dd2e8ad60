/*
 * Contract for plug-ins to expose a display name and an icon.
 */
using System.Drawing;

namespace Nokia.CareSuite.PlugIns
{
    public interface IPlugInInfo
    {
        string PlugInName { get; }
        Icon PlugInIcon { get; }
    }
}
