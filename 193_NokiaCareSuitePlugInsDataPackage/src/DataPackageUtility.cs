using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    /// <summary>
    /// A class that offers helper methods for dealing with software versions and data packages.
    /// This class cannot be inherited.
    /// </summary>
    public static class DataPackageUtility
    {
        /// <summary>
        /// Represents the detected version when the original version is invalid.
        /// This field is a constant.
        /// </summary>
        public const String InvalidSoftwareVersion = "err";

        /// <summary>
        /// Extracts the official software version from a well-known internal software version.
        /// </summary>
        /// <param name="rawSoftwareVersion">The software version, e.g. "PM482V02.4.04_RND_138" that was extracted from the product
        /// or from the FPS metadata, or null reference.</param>
        /// <returns>
        /// The official software version, e.g. "04.04", or <see cref="DataPackageUtility.InvalidSoftwareVersion"/>.
        /// </returns>
        public static String ExtractSoftwareVersion(String rawSoftwareVersion)
        {
            if (String.IsNullOrEmpty(rawSoftwareVersion))
            {
                return DataPackageUtility.InvalidSoftwareVersion;
            }

            Regex regex = new Regex(@"^\D*(?<SoftwareVersion>\d+(?:\.\d+)*)\D*$");
            Match match = regex.Match(rawSoftwareVersion);
            if (!match.Success)
            {
                return DataPackageUtility.InvalidSoftwareVersion;
            }

            return match.Groups["SoftwareVersion"].Value;
        }

        /// <summary>
        /// Determines whether a specific software version is supported.
        /// </summary>
        /// <param name="softwareVersion">The software version, e.g. "PM482V02.4.04_RND_138" that was extracted from the product
        /// or from the FPS metadata, or null reference.</param>
        /// <returns>true if the software version is supported; otherwise, false.</returns>
        public static Boolean IsSupportedSoftwareVersion(String softwareVersion)
        {
            int result;
            softwareVersion = DataPackageUtility.ExtractSoftwareVersion(softwareVersion);
            String[] parts = softwareVersion.Split('.');
            return parts.Any(s => Int32.TryParse(s, out result));
        }

        /// <summary>
        /// Compares two software versions.
        /// </summary>
        /// <param name="firstSoftwareVersion">The first software version, e.g. "PM482V02.4.04_RND_138" that was
        /// extracted from the product or from the FPS metadata, or null reference.</param>
        /// <param name="secondSoftwareVersion">The second software version, e.g. "PM482V02.4.04_RND_138" that
        /// was extracted from the product or from the FPS metadata, or null reference.</param>
        /// <returns>
        /// A <see cref="SoftwareVersionCompareResult"/> that represents the outcome of the comparison.
        /// </returns>
        public static SoftwareVersionCompareResult CompareSoftwareVersions(String firstSoftwareVersion,
            String secondSoftwareVersion)
        {
            firstSoftwareVersion = DataPackageUtility.ExtractSoftwareVersion(firstSoftwareVersion);
            secondSoftwareVersion = DataPackageUtility.ExtractSoftwareVersion(secondSoftwareVersion);

            String[] firstVersionParts = firstSoftwareVersion.Split('.');
            String[] secondVersionParts = secondSoftwareVersion.Split('.');

            int maximumLength = firstVersionParts.Length > secondVersionParts.Length
                                    ? firstVersionParts.Length
                                    : secondVersionParts.Length;

            int compareError = 0;
            for (int index = 0; index < maximumLength; index++)
            {
                int firstVersionPart;
                int secondVersionPart;

                if (index < firstVersionParts.Length)
                {
                    compareError += Int32.TryParse(firstVersionParts[index], out firstVersionPart) ? 0 : 1;
                }
                else
                {
                    firstVersionPart = 0;
                }

                if (index < secondVersionParts.Length)
                {
                    compareError += Int32.TryParse(secondVersionParts[index], out secondVersionPart) ? 0 : 1;
                }
                else
                {
                    secondVersionPart = 0;
                }

                if (compareError > 0)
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
