using Nokia.CareSuite.DataPackages;
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    /// <summary>
    /// A class that provides implementation for a common data package comparison.
    /// </summary>
    public class DefaultDataPackageComparer : IComparer<DataPackageInfo>, IComparer<DataPackage>, IEqualityComparer<DataPackageInfo>
    {
        private class DefaultSoftwareVersionComparer : IComparer<String>
        {
            public int Compare(String x, String y)
            {
                if (String.IsNullOrEmpty(x) && String.IsNullOrEmpty(y))
                {
                    return 0;
                }

                if (String.IsNullOrEmpty(x))
                {
                    return -1;
                }

                if (String.IsNullOrEmpty(y))
                {
                    return 1;
                }

                SoftwareVersionCompareResult result = DataPackageUtility.CompareSoftwareVersions(x, y);
                if (result == SoftwareVersionCompareResult.CompareError)
                {
                    throw new ArgumentException("Unable to compare software versions.");
                }

                return (int)result;
            }
        }

        private readonly IComparer<String> softwareVersionComparer;

        /// <summary>
        /// A parameterless constructor.
        /// </summary>
        public DefaultDataPackageComparer()
        {
            this.softwareVersionComparer = new DefaultSoftwareVersionComparer();
        }

        /// <summary>
        /// Compares two instances of <see cref="DataPackage"/> objects and determines which one has a version
        /// that higher then the other.
        /// </summary>
        /// <param name="x">The first object.</param>
        /// <param name="y">The second object.</param>
        /// <returns>
        /// The comparison result.
        /// </returns>
        public Int32 Compare(DataPackage x, DataPackage y)
        {
            return this.Compare(x.GetDataPackageInfo(), y.GetDataPackageInfo());
        }

        /// <summary>
        /// Compares two instances of <see cref="DataPackageInfo"/> objects and determines which one has a version
        /// that higher then the other.
        /// </summary>
        /// <param name="x">The first object.</param>
        /// <param name="y">The second object.</param>
        /// <returns>
        /// The comparison result.
        /// </returns>
        public Int32 Compare(DataPackageInfo x, DataPackageInfo y)
        {
            Int32 byVersion = this.softwareVersionComparer.Compare(x.SoftwareVersion, y.SoftwareVersion);
            if (byVersion != 0)
            {
                return byVersion;
            }

            Int32 firstVariantVersion;
            Int32 secondVariantVersion;
            if (Int32.TryParse(x.VariantVersion, out firstVariantVersion)
                && Int32.TryParse(y.VariantVersion, out secondVariantVersion))
            {
                return firstVariantVersion.CompareTo(secondVariantVersion);
            }

            return 0;
        }

        /// <summary>
        /// Indicates whether the specified objects have the same virtual package version.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        /// It returns <c>true</c> if both instances have the same version, otherwise <c>false</c>.
        /// </returns>
        public Boolean Equals(DataPackageInfo x, DataPackageInfo y)
        {
            if (x.ProductType != y.ProductType || x.ProductCode != y.ProductCode)
            {
                return false;
            }

            if (DataPackageUtility.IsSupportedSoftwareVersion(x.SoftwareVersion)
                && DataPackageUtility.IsSupportedSoftwareVersion(y.SoftwareVersion))
            {
                return Compare(x, y) == 0;
            }

            return x.SoftwareVersion == y.SoftwareVersion;
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The object to calculate hash for.</param>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        public Int32 GetHashCode(DataPackageInfo obj)
        {
            Int32 hash = 0;

            if (!String.IsNullOrEmpty(obj.ProductType))
            {
                hash ^= obj.ProductType.GetHashCode();
            }

            if (!String.IsNullOrEmpty(obj.ProductCode))
            {
                hash ^= obj.ProductCode.GetHashCode();
            }

            if (!String.IsNullOrEmpty(obj.SoftwareVersion)
                && !DataPackageUtility.IsSupportedSoftwareVersion(obj.SoftwareVersion))
            {
                hash ^= obj.SoftwareVersion.GetHashCode();
            }

            return hash;
        }
    }
}
