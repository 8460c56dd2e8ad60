namespace Nokia.Packages.VariantPackage.DataPackage20
{
    /// <summary>
    /// Result of <see cref="SwVersionComparer.CompareVersions"/>: how the first version relates
    /// to the second. The product families read the same result under their own names, which are
    /// aliases of the four values.
    /// </summary>
    public enum SwVersionComparisonResult
    {
        /// <summary>
        /// The versions could not be compared.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The versions could not be compared.
        /// </summary>
        Error = Unknown,

        /// <summary>
        /// The versions are equal.
        /// </summary>
        Equal = 1,

        /// <summary>
        /// The versions are equal: the software is up to date.
        /// </summary>
        SwUpToDate = Equal,

        /// <summary>
        /// The versions are equal.
        /// </summary>
        V1EqualsToV2 = Equal,

        /// <summary>
        /// The first version is higher than the second.
        /// </summary>
        Higher = 2,

        /// <summary>
        /// The first version is higher than the second.
        /// </summary>
        Greater = Higher,

        /// <summary>
        /// The first version is higher than the second.
        /// </summary>
        FirstIsNewer = Higher,

        /// <summary>
        /// The first version is higher than the second.
        /// </summary>
        V1GreaterThenV2 = Higher,

        /// <summary>
        /// The product software (first) is higher than the available one (second).
        /// </summary>
        LessThanAvailable = Higher,

        /// <summary>
        /// The product software (first) is higher than the provided one (second): reflashing it
        /// is a downgrade.
        /// </summary>
        CheckReflashProvidedSoftware = Higher,

        /// <summary>
        /// The first version is higher than the second.
        /// </summary>
        FirstBigger = Higher,

        /// <summary>
        /// The second version is older than the first.
        /// </summary>
        OLDER_VERSION = Higher,

        /// <summary>
        /// The first version is lower than the second.
        /// </summary>
        Lower = 3,

        /// <summary>
        /// The first version is lower than the second.
        /// </summary>
        SecondIsNewer = Lower,

        /// <summary>
        /// The first version is lower than the second.
        /// </summary>
        V1LowerThenV2 = Lower,

        /// <summary>
        /// The product software (first) is lower than the available one (second).
        /// </summary>
        MoreThanAvailable = Lower,

        /// <summary>
        /// The product software (first) is lower than the provided one (second): a flash is
        /// required.
        /// </summary>
        FlashRequired = Lower,

        /// <summary>
        /// The first version is lower than the second.
        /// </summary>
        SecondBigger = Lower,

        /// <summary>
        /// The second version is newer than the first.
        /// </summary>
        NEWER_VERSION = Lower,

        /// <summary>
        /// The first version is older than the second.
        /// </summary>
        Older = Lower,
    }
}
