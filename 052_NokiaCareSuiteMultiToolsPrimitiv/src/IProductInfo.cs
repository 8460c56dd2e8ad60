/*
 * Describes what was read from a device: its product code and software version. It also gives a
 * status for that version and the packages the device could take.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.MultiTools.Primitives
{
    public enum SoftwareStatus
    {
        NotApplicable,
        UpToDate,
        OutOfDate,
        NotUpgradeable,
        NotAvailable,
        Error,
        DowngradeAvailable,
    }

    public interface IProductInfo
    {
        string ProductCode { get; }

        string SoftwareVersion { get; }

        SoftwareStatus Status { get; }

        ReadOnlyCollection<DataPackageDescription> AvailableSoftwareVersions { get; }
    }
}
