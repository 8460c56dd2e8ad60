using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.DataPackages;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    /// <summary>
    /// Compares two data packages by their version numbers.
    /// </summary>
    /// <remarks>
    /// This comparer may throw exceptions if compared data packages aren't valid.
    /// </remarks>
    public abstract class DataPackageComparer : IComparer<DataPackageInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageComparer" /> class.
        /// </summary>
        /// <param name="dataPackageComparisonSubjects">The data package comparison subjects</param>
        internal DataPackageComparer(DataPackageComparisonSubjects dataPackageComparisonSubjects)
        {
            this.dataPackageComparisonSubjects = dataPackageComparisonSubjects;
        }

        #region IComparer<DataPackageInfo> implementation

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is
        /// less than, equal to, or greater than the other.
        /// </summary>
        /// <remarks>
        /// The data packages should be valid; the method throws an exception otherwise.
        /// </remarks>
        /// <param name="left">The first object to compare.</param>
        /// <param name="right">The second object to compare.</param>
        /// <returns>A signed integer that indicates the relative values of <paramref name="left"/> and <paramref name="right"/></returns>
        /// <exception cref="System.ArgumentNullException" />
        /// <exception cref="System.InvalidOperationException" />
        public int Compare(DataPackageInfo left, DataPackageInfo right)
        {
            if (left == null && right == null)
            {
                throw new ArgumentNullException(nameof(left));
            }

            if (right == null)
            {
                return 1;
            }

            if (left == null)
            {
                return -1;
            }

            if (!string.Equals(left.ProductType, right.ProductType, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(@"Data packages for different products.");
            }

            const int NotCompared = int.MaxValue;

            bool shouldCompareSoftwareVersion = (this.dataPackageComparisonSubjects & DataPackageComparisonSubjects.SoftwareVersion) == DataPackageComparisonSubjects.SoftwareVersion;

            int softwareVersionCompareResult = NotCompared;
            if (shouldCompareSoftwareVersion)
            {
                softwareVersionCompareResult = this.CompareSoftwareVersion(left.SoftwareVersion, right.SoftwareVersion);

                // either only software versions compared, or they differ
                if (this.dataPackageComparisonSubjects == DataPackageComparisonSubjects.SoftwareVersion || softwareVersionCompareResult != 0)
                {
                    return softwareVersionCompareResult;
                }
            }

            bool shouldCompareVariantVersion = (this.dataPackageComparisonSubjects & DataPackageComparisonSubjects.VariantVersion) == DataPackageComparisonSubjects.VariantVersion;

            int variantVersionCompareResult = NotCompared;
            if (shouldCompareVariantVersion)
            {
                // if only variant versions compared, return the data package comparison
                variantVersionCompareResult = this.CompareVariantVersion(left.VariantVersion, right.VariantVersion);

                if (this.dataPackageComparisonSubjects == DataPackageComparisonSubjects.VariantVersion)
                {
                    return variantVersionCompareResult;
                }
            }

            // this means that comparison subjects is both variant and software versions
            // and both were compared
            if (this.dataPackageComparisonSubjects != DataPackageComparisonSubjects.All || softwareVersionCompareResult == NotCompared || variantVersionCompareResult == NotCompared)
            {
                throw new InvalidOperationException();
            }

            // software version precedes variant version
            if (softwareVersionCompareResult != 0)
            {
                return softwareVersionCompareResult;
            }

            return variantVersionCompareResult;
        }

        #endregion

        /// <summary>
        /// The data package comparison subjects.
        /// </summary>
        private readonly DataPackageComparisonSubjects dataPackageComparisonSubjects;

        /// <summary>
        /// Compares the order between two software versions.
        /// </summary>
        /// <param name="left">The left software version.</param>
        /// <param name="right">The right software version.</param>
        /// <returns>A 32-bit signed integer that indicates the relative values of <paramref name="left"/> and <paramref name="right"/></returns>
        protected abstract int CompareSoftwareVersion(string left, string right);

        /// <summary>
        /// Compares the order between two variant versions.
        /// </summary>
        /// <param name="left">The left variant version.</param>
        /// <param name="right">The right variant version.</param>
        /// <returns>A 32-bit signed integer that indicates the relative values of <paramref name="left"/> and <paramref name="right"/></returns>
        protected abstract int CompareVariantVersion(string left, string right);
    }
}
