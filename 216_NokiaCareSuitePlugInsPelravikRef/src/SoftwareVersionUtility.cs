using System.Text.RegularExpressions;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    /// <summary>
    /// Provides utilities to handle software versions
    /// </summary>
    public static class SoftwareVersionUtility
    {
        /// <summary>
        /// Represents the result, when the software version could not be extracted from a raw software version string.
        /// </summary>
        public const string InvalidSoftwareVersion = "err";

        /// <summary>
        /// Extracts the software version from a raw software version string.
        /// </summary>
        /// <param name="rawSoftwareVersion">Specifies the raw software version string to read the version information from</param>
        /// <returns>Returns the software version that has been read from the raw software version string
        /// (<see cref="InvalidSoftwareVersion"/> is returned if the raw software version string is not in
        /// a supported fortmat)</returns>
        public static string ExtractSoftwareVersion(string rawSoftwareVersion)
        {
            if (string.IsNullOrEmpty(rawSoftwareVersion))
            {
                return InvalidSoftwareVersion;
            }

            Match match = Regex.Match(rawSoftwareVersion, @"^\D*(?<SoftwareVersion>\d+(?:\.\d+)*)\D*$");

            if (!match.Success)
            {
                return InvalidSoftwareVersion;
            }

            return match.Groups["SoftwareVersion"].Value;
        }

        /// <summary>
        /// Compares two software versions.
        /// </summary>
        /// <param name="firstSoftwareVersion">First software version to use for comparison</param>
        /// <param name="secondSoftwareVersion">Second software version to use for comparison</param>
        /// <returns>One of the <see cref="SoftwareVersionCompareResult"/> values that represents the
        /// result of comparing <paramref name="firstSoftwareVersion"/> and <paramref name="secondSoftwareVersion"/></returns>
        public static SoftwareVersionCompareResult CompareSoftwareVersions(string firstSoftwareVersion, string secondSoftwareVersion)
        {
            firstSoftwareVersion = ExtractSoftwareVersion(firstSoftwareVersion);
            secondSoftwareVersion = ExtractSoftwareVersion(secondSoftwareVersion);

            string[] firstSoftwareVersionSegments = firstSoftwareVersion.Split('.');
            string[] secondSoftwareVersionsSegments = secondSoftwareVersion.Split('.');

            int softwareVersionSegmentsCount = firstSoftwareVersionSegments.Length > secondSoftwareVersionsSegments.Length
                ? firstSoftwareVersionSegments.Length
                : secondSoftwareVersionsSegments.Length;

            int compareError = 0;

            for (int i = 0; i < softwareVersionSegmentsCount; i++)
            {
                int firstSoftwareVersionSegmentValue;
                if (i < firstSoftwareVersionSegments.Length)
                {
                    compareError += int.TryParse(firstSoftwareVersionSegments[i], out firstSoftwareVersionSegmentValue) ? 0 : 1;
                }
                else
                {
                    firstSoftwareVersionSegmentValue = 0;
                }

                int secondSoftwareVersionSegmentValue;
                if (i < secondSoftwareVersionsSegments.Length)
                {
                    compareError += int.TryParse(secondSoftwareVersionsSegments[i], out secondSoftwareVersionSegmentValue) ? 0 : 1;
                }
                else
                {
                    secondSoftwareVersionSegmentValue = 0;
                }

                if (compareError > 0)
                {
                    return SoftwareVersionCompareResult.CompareError;
                }

                if (firstSoftwareVersionSegmentValue > secondSoftwareVersionSegmentValue)
                {
                    return SoftwareVersionCompareResult.FirstVersionIsGreater;
                }

                if (secondSoftwareVersionSegmentValue > firstSoftwareVersionSegmentValue)
                {
                    return SoftwareVersionCompareResult.SecondVersionIsGreater;
                }
            }

            return SoftwareVersionCompareResult.VersionsAreEqual;
        }
    }
}
