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

        // Names that the family libraries and the refurbish view use for the states above.
        Good = UpToDate,
        Identical = UpToDate,
        NoUpgradeAvailable = UpToDate,
        NeedsUpgrade = OutOfDate,
        UpgradeAvailable = OutOfDate,
        NewerVersionAvailable = OutOfDate,
        Newer = OutOfDate,
        DowngradeVersionAvailable = DowngradeAvailable,
        ScriptFail = NotUpgradeable,
        Faulted = Error,
        ReadingError = Error,
        Unknown = NotAvailable,
        NotKnown = NotAvailable,
        NotPossibleToDetermine = NotAvailable,
        NotInAppOfSwVersionsWithOlder = NotAvailable,
        NoDPForProductType = NotAvailable,
        InstallationOk = UpToDate,
        UpgradeRequired = OutOfDate,
        DowngradeRequired = DowngradeAvailable,
        NotOk = Error,
    }

    public interface IProductInfo
    {
        string ProductCode { get; }

        string SoftwareVersion { get; }

        SoftwareStatus Status { get; }

        ReadOnlyCollection<DataPackageDescription> AvailableSoftwareVersions { get; }
    }
}
