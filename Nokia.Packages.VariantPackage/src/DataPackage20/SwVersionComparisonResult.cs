namespace Nokia.Packages.VariantPackage.DataPackage20
{
    /// <summary>
    /// Result of <see cref="SwVersionComparer.CompareVersions"/>: how the first version relates
    /// to the second.
    /// </summary>
    public enum SwVersionComparisonResult
    {
        /// <summary>
        /// The versions could not be compared.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The versions are equal.
        /// </summary>
        Equal = 1,

        /// <summary>
        /// The first version is higher than the second.
        /// </summary>
        Higher = 2,

        /// <summary>
        /// The first version is lower than the second.
        /// </summary>
        Lower = 3,
    }
}
