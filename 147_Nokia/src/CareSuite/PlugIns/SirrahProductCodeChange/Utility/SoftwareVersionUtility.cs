/*
 * Pulls one dotted number out of a version string and compares two such numbers component by
 * component. The comparison first passes both inputs through ExtractSoftwareVersion, so any
 * non-digit text around the number is ignored. Missing trailing components count as zero.
 */
using System.Text.RegularExpressions;
using Nokia.CareSuite.PlugIns.DataPackageAccess;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Utility
{
    public static class SoftwareVersionUtility
    {
        public const string InvalidSoftwareVersion = "err";

        /// <summary>
        /// Example: "V 12.3.45 abc" yields "12.3.45", while "1.2 and 3" yields "err" because
        /// non-digits are allowed only before and after a single dotted number.
        /// </summary>
        public static string ExtractSoftwareVersion(string rawSoftwareVersion)
        {
            if (string.IsNullOrEmpty(rawSoftwareVersion))
            {
                return InvalidSoftwareVersion;
            }

            Match m = Regex.Match(rawSoftwareVersion,
                @"^\D*(?<SoftwareVersion>\d+(?:\.\d+)*)\D*$");
            if (!m.Success)
            {
                return InvalidSoftwareVersion;
            }

            // Get the value of named capturing group
            return m.Groups["SoftwareVersion"].Value;
        }

        public static SoftwareVersionCompareResult CompareSoftwareVersions(string
            firstSoftwareVersion, string secondSoftwareVersion)
        {
            // An input that cannot be extracted becomes "err", which fails int.TryParse on the
            // first pass, so the result is CompareError.
            firstSoftwareVersion = ExtractSoftwareVersion(firstSoftwareVersion);
            secondSoftwareVersion = ExtractSoftwareVersion(secondSoftwareVersion);

            var firstVersionNumbers = firstSoftwareVersion.Split('.');
            var secondVersionNumbers = secondSoftwareVersion.Split('.');

            // Loops over the longer component list and treats the shorter list's missing parts as
            // zero, so "1.2" equals "1.2.0" and "1.2.1" is greater.
            int iterations = (firstVersionNumbers.Length > secondVersionNumbers.Length) ?
                firstVersionNumbers.Length : secondVersionNumbers.Length;
            int parseErrors = 0;
            int firstVersionNumber, secondVersionNumber;

            for (int i = 0; i < iterations; i++)
            {
                if (i < firstVersionNumbers.Length)
                {
                    // After extraction each component is a digit run, so parsing fails only on
                    // "err" or on a value beyond int range, such as 3000000000.
                    parseErrors += int.TryParse(firstVersionNumbers[i], out firstVersionNumber) ?
                        0 : 1;
                }
                else
                {
                    firstVersionNumber = 0;
                }

                if (i < secondVersionNumbers.Length)
                {
                    parseErrors += int.TryParse(secondVersionNumbers[i], out secondVersionNumber)
                        ? 0 : 1;
                }
                else
                {
                    secondVersionNumber = 0;
                }

                // Any parse failure returns at once, before a failed component can be compared.
                if (parseErrors > 0)
                {
                    return SoftwareVersionCompareResult.CompareError;
                }

                // The first differing component decides the result: for 1.10 against 1.9, 10 is
                // compared with 9, so the first version is greater.
                if (firstVersionNumber > secondVersionNumber)
                {
                    return SoftwareVersionCompareResult.FirstVersionIsGreater;
                }

                if (secondVersionNumber > firstVersionNumber)
                {
                    return SoftwareVersionCompareResult.SecondVersionIsGreater;
                }
            }

            return SoftwareVersionCompareResult.VersionsAreEqual;
        }
    }
}
