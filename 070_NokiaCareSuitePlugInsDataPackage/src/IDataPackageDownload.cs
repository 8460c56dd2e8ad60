/*
 * Download of data packages from the firmware repository, shared with the plug-ins through the
 * composition container. Holds the members that its callers use.
 */
namespace Nokia.CareSuite.PlugIns.DataPackageDownload
{
    /// <summary>
    /// Downloads data packages.
    /// </summary>
    public interface IDataPackageDownload
    {
    }
}
