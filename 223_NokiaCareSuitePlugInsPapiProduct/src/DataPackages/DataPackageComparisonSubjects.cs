namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    using System;

    /// <summary>
    /// What a data package comparer compares: the software version, the variant version or both.
    /// </summary>
    [Flags]
    public enum DataPackageComparisonSubjects
    {
        SoftwareVersion = 1,
        VariantVersion = 2,
        All = SoftwareVersion | VariantVersion,
    }
}
