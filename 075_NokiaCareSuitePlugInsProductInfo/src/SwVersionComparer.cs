using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// Comparison result for software versions.
    /// </summary>
    public enum SwVersionComparisonResult
    {
        /// <summary>
        /// comparison was not possible
        /// </summary>
        UnableToCompare,
        /// <summary>
        /// first version is greater
        /// </summary>
        FirstIsGreater,
        /// <summary>
        /// second version is greater
        /// </summary>
        SecondIsGreater,
        /// <summary>
        /// versions are equal
        /// </summary>
        NumbersAreEqual
    }

    /// <summary>
    /// MCN and SCN comparer
    /// </summary>
    public static class SwVersionComparer
    {
        #region Public methods

        /// <summary>
        /// compares 2 sw versions
        /// </summary>
        /// <param name="version1">version to compare</param>
        /// <param name="version2">version to compare with</param>
        /// <returns>comparison result</returns>
        public static SwVersionComparisonResult CompareVersions(string version1, string version2)
        {
            // Either string failing to parse makes the pair incomparable; the message always names
            // both versions.
            List<ushort> version1List;
            if (!TryParseVariantVersion(version1, out version1List))
            {
                Tracer<Nokia.CareSuite.PlugIns.ProductInformation.DeltaSoftwareVersionComparer>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid Sw Version format. Versions: {0}, {1} can't be compared.", version1, version2));
                return SwVersionComparisonResult.UnableToCompare;
            }

            List<ushort> version2List;
            if (!TryParseVariantVersion(version2, out version2List))
            {
                Tracer<Nokia.CareSuite.PlugIns.ProductInformation.DeltaSoftwareVersionComparer>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid Sw Version format. Versions: {0}, {1} can't be compared.", version1, version2));
                return SwVersionComparisonResult.UnableToCompare;
            }

            // Versions with different numbers of parts are not compared, so "1.2" against "1.2.0"
            // is UnableToCompare, not equal.
            if (version1List.Count != version2List.Count)
            {
                Tracer<Nokia.CareSuite.PlugIns.ProductInformation.DeltaSoftwareVersionComparer>.WriteError(string.Format(CultureInfo.InvariantCulture, "Invalid Sw Version format. Versions: {0}, {1} can't be compared.", version1, version2));
                return SwVersionComparisonResult.UnableToCompare;
            }

            // Parts are compared left to right and the first difference decides, e.g. 10.2 > 9.30
            // because 10 > 9.
            for (int i = 0; i < version1List.Count; i++)
            {
                if (version1List[i] > version2List[i])
                {
                    return SwVersionComparisonResult.FirstIsGreater;
                }
                else if (version1List[i] < version2List[i])
                {
                    return SwVersionComparisonResult.SecondIsGreater;
                }
            }

            return SwVersionComparisonResult.NumbersAreEqual;
        }

        /// <summary>
        /// Tries to parse variant version to the list
        /// </summary>
        /// <param name="rawVersionString">version to parse</param>
        /// <param name="versionList">the version list</param>
        /// <returns>true if parsing was successful</returns>
        private static bool TryParseVariantVersion(string rawVersionString, out List<ushort> versionList)
        {
            versionList = new List<ushort>();

            if (string.IsNullOrEmpty(rawVersionString))
            {
                return false;
            }

            // remove production site (between !)
            string value = Regex.Replace(rawVersionString.Trim().ToLowerInvariant(), @"\!.*?\!", string.Empty);

            // A string that held only a production site is empty after removal and is rejected.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            try
            {
                string pattern = @"\D";
                // Any non-digit separates numbers and empty pieces are dropped, so "v1..2" gives 1
                // and 2. A string with no digits yields an empty list and is rejected below.
                string[] subs = Regex.Split(value, pattern).Where(s => !string.IsNullOrEmpty(s)).ToArray();

                foreach (string part in subs)
                {
                    // Each part must fit a ushort (0 to 65535); a larger part throws and the whole
                    // parse fails with an exception rather than false.
                    versionList.Add(Convert.ToUInt16(part, CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
               throw new Exception(string.Format(CultureInfo.InvariantCulture, "Invalid Sw Version: {0} format", rawVersionString), ex);
            }

            if (versionList.Count == 0)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
