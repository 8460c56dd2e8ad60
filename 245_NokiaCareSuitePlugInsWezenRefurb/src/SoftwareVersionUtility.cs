using System;
using System.Text.RegularExpressions;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    /// <summary>
    /// Static utilities for creating and comparing software versions.
    /// </summary>
    public static class SoftwareVersionUtility
    {
        /// <summary>
        /// Represents a software version that is invalid.
        /// </summary>
        public const string InvalidSoftwareVersion = "err";

        /// <summary>
        /// Extracts software version from the raw version as is read from the device.
        /// </summary>
        /// <param name="rawSoftwareVersion">Software version as read from the device.</param>
        /// <returns>Software version that can be used for comparing purposes.</returns>
        public static string ExtractSoftwareVersion(string rawSoftwareVersion)
        {
            if (string.IsNullOrEmpty(rawSoftwareVersion))
            {
                return InvalidSoftwareVersion;
            }

            Match regex = Regex.Match(
                rawSoftwareVersion,
                @"^\D*(?<SoftwareVersion>\d+(?:\.\d+)*)\D*$");
            if (!regex.Success)
            {
                return InvalidSoftwareVersion;
            }

            return regex.Groups["SoftwareVersion"].Value;
        }

        /// <summary>
        /// Compares two software versions.
        /// </summary>
        /// <param name="firstSoftwareVersion">First software version to compare.</param>
        /// <param name="secondSoftwareVersion">Second software version to compare.</param>
        /// <returns>Aggregated result of comparing.</returns>
        public static SoftwareVersionCompareResult CompareSoftwareVersions(string firstSoftwareVersion, string secondSoftwareVersion)
        {
            firstSoftwareVersion = ExtractSoftwareVersion(firstSoftwareVersion);
            secondSoftwareVersion = ExtractSoftwareVersion(secondSoftwareVersion);

            string[] firstVersionParts = firstSoftwareVersion.Split('.');
            string[] secondVersionParts = secondSoftwareVersion.Split('.');

            int maximumVersionPartsCount = firstVersionParts.Length;
            if (secondVersionParts.Length > maximumVersionPartsCount)
            {
                maximumVersionPartsCount = secondVersionParts.Length;
            }

            int conversionErrorCount = 0;
            for (int i = 0; i < maximumVersionPartsCount; ++i)
            {
                int firstVersionPart;
                if (i < firstVersionParts.Length)
                {
                    conversionErrorCount += int.TryParse(firstVersionParts[i], out firstVersionPart) ? 0 : 1;
                }
                else
                {
                    firstVersionPart = 0;
                }

                int secondVersionPart;
                if (i < secondVersionParts.Length)
                {
                    conversionErrorCount += int.TryParse(secondVersionParts[i], out secondVersionPart) ? 0 : 1;
                }
                else
                {
                    secondVersionPart = 0;
                }

                if (conversionErrorCount > 0)
                {
                    return SoftwareVersionCompareResult.CompareError;
                }

                if (firstVersionPart > secondVersionPart)
                {
                    return SoftwareVersionCompareResult.FirstVersionIsGreater;
                }

                if (secondVersionPart > firstVersionPart)
                {
                    return SoftwareVersionCompareResult.SecondVersionIsGreater;
                }
            }

            return SoftwareVersionCompareResult.VersionsAreEqual;
        }
    }
}
