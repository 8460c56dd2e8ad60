/*
 * Picks one DataPackageInfo out of a sequence. The "newest" helpers drop entries whose version has
 * no numeric part, sort the rest in descending order with DefaultDataPackageComparer (software
 * version first, then numeric variant version) and take the first. The "matching" helpers return
 * the first entry that equals a given package, either by that comparer or by exact string
 * equality. Each one returns null when no entry qualifies.
 */
using Nokia.CareSuite.DataPackages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    internal static class LinqExtensionMethods
    {
        public static DataPackageInfo FindNewestSupportedDataPackage(this IEnumerable<DataPackageInfo> enumerable,
            String productType, String productCode)
        {
            IComparer<DataPackageInfo> comparer = new DefaultDataPackageComparer();
            // Unsupported versions must be filtered out before sorting, because the comparer
            // throws ArgumentException on a version it cannot order, such as "err" against
            // "04.04".
            return enumerable.Where(dp => DataPackageUtility.IsSupportedSoftwareVersion(dp.SoftwareVersion)
                && dp.ProductType == productType
                && dp.ProductCode == productCode).OrderByDescending(s => s, comparer).FirstOrDefault();
        }

        public static DataPackageInfo FindNewestSupportedDataPackage(this IEnumerable<DataPackageInfo> enumerable)
        {
            IComparer<DataPackageInfo> comparer = new DefaultDataPackageComparer();
            return enumerable.Where(dp => DataPackageUtility.IsSupportedSoftwareVersion(dp.SoftwareVersion))
                .OrderByDescending(s => s, comparer).FirstOrDefault();
        }

        public static DataPackageInfo FindMatchingSupportedDataPackage(this IEnumerable<DataPackageInfo> enumerable,
            DataPackageInfo info)
        {
            // Returns null early for an unsupported target, so the comparer is never asked to
            // order it.
            if (!DataPackageUtility.IsSupportedSoftwareVersion(info.SoftwareVersion))
            {
                return null;
            }

            IComparer<DataPackageInfo> comparer = new DefaultDataPackageComparer();
            // Version parts are compared as integers, so "04.04" matches "4.4". Variant versions
            // must also be equal when both parse as integers; non-numeric variants count as equal.
            return enumerable.FirstOrDefault(dp => DataPackageUtility.IsSupportedSoftwareVersion(dp.SoftwareVersion)
                && dp.ProductType == info.ProductType
                && dp.ProductCode == info.ProductCode
                && comparer.Compare(info, dp) == 0);
        }

        public static DataPackageInfo FindMatchingDataPackage(this IEnumerable<DataPackageInfo> enumerable,
            DataPackageInfo info)
        {
            // Uses exact string equality, so "04.04" and "4.4" differ here, while unsupported
            // versions can still match.
            return enumerable.FirstOrDefault(dp => dp.ProductType == info.ProductType
                && dp.ProductCode == info.ProductCode
                && dp.SoftwareVersion == info.SoftwareVersion
                && dp.VariantVersion == info.VariantVersion);
        }
    }
}
