/*
 * Compares two software version strings by extracting their runs of decimal digits as ushort
 * numbers and comparing those numbers position by position. TryParseVariantVersion does the
 * extraction and first drops text enclosed in exclamation marks. CompareVersions traces an error
 * and returns UnableToCompare when either string yields no numbers or when the two strings yield
 * different counts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    public enum SwVersionComparisonResult
    {
        /// <summary>
        /// This is the first member, so a default value of the enum means UnableToCompare.
        /// </summary>
        UnableToCompare,
        FirstIsGreater,
        SecondIsGreater,
        NumbersAreEqual
    };

    /// <summary>
    /// Sw versions comparer.
    /// </summary>
    public static class SwVersionComparer
    {
        /// <summary>
        /// Compares two SW versions.
        /// </summary>
        /// <param name="version1">SW version.</param>
        /// <param name="version2">SW version.</param>
        /// <returns>Sw comparison result.</returns>
        public static SwVersionComparisonResult CompareVersions(string version1, string version2)
        {
            List<ushort> versionParsedNumbers1;
            if (!TryParseVariantVersion(version1, out versionParsedNumbers1))
            {
                Tracer<GammaSoftwareVersionComparer>.WriteError(
                    String.Format(CultureInfo.InvariantCulture,
                    "Invalid Sw Version format. Versions: {0}, {1} can't be compared.", version1, version2));
                return SwVersionComparisonResult.UnableToCompare;
            }

            List<ushort> versionParsedNumbers2;
            if (!TryParseVariantVersion(version2, out versionParsedNumbers2))
            {
                Tracer<GammaSoftwareVersionComparer>.WriteError(
                    String.Format(CultureInfo.InvariantCulture,
                    "Invalid Sw Version format. Versions: {0}, {1} can't be compared.", version1, version2));
                return SwVersionComparisonResult.UnableToCompare;
            }

            // "1.2" against "1.2.0" gives [1,2] and [1,2,0], with counts 2 and 3, so the result is
            // UnableToCompare rather than equal.
            if (versionParsedNumbers1.Count != versionParsedNumbers2.Count)
            {
                Tracer<GammaSoftwareVersionComparer>.WriteError(
                    String.Format(CultureInfo.InvariantCulture,
                    "Invalid Sw Version format. Versions: {0}, {1} can't be compared.", version1, version2));
                return SwVersionComparisonResult.UnableToCompare;
            }

            // The first differing position decides: [10,2,3] against [10,3,0] matches at index 0
            // and returns SecondIsGreater at index 1 without looking at index 2.
            for (var i = 0; i < versionParsedNumbers1.Count; i++)
            {
                if (versionParsedNumbers1[i] > versionParsedNumbers2[i])
                {
                    return SwVersionComparisonResult.FirstIsGreater;
                }

                if (versionParsedNumbers1[i] < versionParsedNumbers2[i])
                {
                    return SwVersionComparisonResult.SecondIsGreater;
                }
            }

            // Reached only when every position matched; for example, "1.02" and "1.2" both parse
            // to [1,2].
            return SwVersionComparisonResult.NumbersAreEqual;
        }

        private static bool TryParseVariantVersion(string rawVersionString, out List<ushort> versionList)
        {
            // Assigned before any check, so the out parameter is set on every path.
            versionList = new List<ushort>();

            if (string.IsNullOrEmpty(rawVersionString))
            {
                return false;
            }

            // Trims, lowercases, then removes each !...! span including its marks: "v 10.2 !b7! 3"
            // becomes "v 10.2  3", so digits inside the marks are ignored. An unpaired "!" stays
            // and later acts as a separator.
            var cleanVersionString = Regex.Replace(rawVersionString.Trim().ToLowerInvariant(), @"\!.*?\!", string.Empty);

            if (string.IsNullOrEmpty(cleanVersionString))
            {
                return false;
            }

            try
            {
                const string charactersOrOtherSeparators = @"\D";
                // Any non-digit splits the string: "v 10.2  3" gives "", "", "10", "2", "", "3".
                var parts = Regex.Split(cleanVersionString, charactersOrOtherSeparators);
                // Empty pieces from adjacent or leading separators are skipped; a string with no
                // digits yields an empty list and is rejected below.
                foreach (var number in parts.Where(s => !string.IsNullOrEmpty(s)).ToArray())
                {
                    versionList.Add(Convert.ToUInt16(number, CultureInfo.InvariantCulture));
                }
            }
            catch (Exception e)
            {
                // For example, a digit run above 65535 overflows ushort and lands here; the
                // wrapped exception leaves CompareVersions as a throw rather than as
                // UnableToCompare.
                throw new Exception(string.Format(CultureInfo.InvariantCulture,
                                                  "Invalid Sw Version: {0} format",
                                                  rawVersionString),
                                                  e);
            }

            if (versionList.Count == 0)
            {
                return false;
            }

            return true;
        }
    }
}
