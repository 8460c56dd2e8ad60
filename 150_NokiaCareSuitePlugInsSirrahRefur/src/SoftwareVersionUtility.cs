using System;
using System.Text.RegularExpressions;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    /// <summary>
    /// Helper class for handling software versions.
    /// </summary>
    public static class SoftwareVersionUtility
    {
        /// <summary>
        /// The value indicating that software version is not valid.
        /// </summary>
        public const string InvalidSoftwareVersion = "err";

        /// <summary>
        /// Extracts the software version from a raw input, like 1.2.3.4-something_else-B-hello => 1.2.3.4
        /// </summary>
        /// <param name="rawSoftwareVersion">The raw software version.</param>
        /// <returns>Returns the extracted version for valid input, otherwise returns <see cref="InvalidSoftwareVersion"/>.</returns>
        public static string ExtractSoftwareVersion(string rawSoftwareVersion)
        {
            if (string.IsNullOrEmpty(rawSoftwareVersion))
            {
                return InvalidSoftwareVersion;
            }

            // Only non-digit text is allowed around one dotted number. "V 12.0.3 rel" gives
            // "12.0.3", but "1.2a3" fails because digits come after the letter.
            Match versionMatch = Regex.Match(rawSoftwareVersion, @"^\D*(?<SoftwareVersion>\d+(?:\.\d+)*)\D*$");
            if (!versionMatch.Success)
            {
                return InvalidSoftwareVersion;
            }

            return versionMatch.Groups["SoftwareVersion"].Value;
        }

        /// <summary>
        /// Compares the software versions.
        /// </summary>
        /// <param name="firstSoftwareVersion">First software version.</param>
        /// <param name="secondSoftwareVersion">Second software version.</param>
        /// <returns>Compare result.</returns>
        public static SoftwareVersionCompareResult CompareSoftwareVersions(string firstSoftwareVersion, string secondSoftwareVersion)
        {
            // extract first
            firstSoftwareVersion = ExtractSoftwareVersion(firstSoftwareVersion);
            // An empty, null or unmatched input becomes "err", which fails to parse below and
            // yields CompareError.
            secondSoftwareVersion = ExtractSoftwareVersion(secondSoftwareVersion);

            string[] v1 = firstSoftwareVersion.Split('.');
            string[] v2 = secondSoftwareVersion.Split('.');

            // The shorter version is padded with zeros, so "1.2" and "1.2.0" compare as equal.
            int maxIndex = v1.Length > v2.Length ? v1.Length : v2.Length;
            int errorCounter = 0;
            int val1;
            int val2;

            for (int i = 0; i < maxIndex; i++)
            {
                if (i < v1.Length)
                {
                    // A part too large for an int also fails to parse and so counts as an error.
                    errorCounter += int.TryParse(v1[i], out val1) ? 0 : 1;
                }
                else
                {
                    val1 = 0;
                }

                if (i < v2.Length)
                {
                    errorCounter += int.TryParse(v2[i], out val2) ? 0 : 1;
                }
                else
                {
                    val2 = 0;
                }

                // The check runs for each part in turn, so earlier parts that differ decide the
                // result before a bad later part is reached.
                if (errorCounter > 0)
                {
                    return SoftwareVersionCompareResult.CompareError;
                }

                // Parts are compared as numbers, not text, so "1.10" is greater than "1.9".
                if (val1 > val2)
                {
                    return SoftwareVersionCompareResult.FirstVersionIsGreater;
                }

                if (val2 > val1)
                {
                    return SoftwareVersionCompareResult.SecondVersionIsGreater;
                }
            }

            return SoftwareVersionCompareResult.VersionsAreEqual;
        }
    }
}
