namespace Nokia.Packages.VariantPackage.DataPackage20
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Compares the software versions of data packages, such as "3051.40000.1349.0034".
    /// </summary>
    public static class SwVersionComparer
    {
        /// <summary>
        /// Compares two software versions number by number, from the left; any non-digit
        /// separates two numbers. Versions that hold no number, or a different count of numbers,
        /// cannot be compared.
        /// </summary>
        /// <param name="version1">First software version.</param>
        /// <param name="version2">Second software version.</param>
        /// <returns>How the first version relates to the second.</returns>
        public static SwVersionComparisonResult CompareVersions(string version1, string version2)
        {
            List<long> numbers1 = ParseVersion(version1);
            List<long> numbers2 = ParseVersion(version2);

            if (numbers1.Count == 0 || numbers1.Count != numbers2.Count)
            {
                return SwVersionComparisonResult.Unknown;
            }

            for (int i = 0; i < numbers1.Count; i++)
            {
                if (numbers1[i] > numbers2[i])
                {
                    return SwVersionComparisonResult.Higher;
                }

                if (numbers1[i] < numbers2[i])
                {
                    return SwVersionComparisonResult.Lower;
                }
            }

            return SwVersionComparisonResult.Equal;
        }

        private static List<long> ParseVersion(string version)
        {
            var numbers = new List<long>();
            if (string.IsNullOrEmpty(version))
            {
                return numbers;
            }

            foreach (Match match in Regex.Matches(version, @"\d+"))
            {
                numbers.Add(long.Parse(match.Value, CultureInfo.InvariantCulture));
            }

            return numbers;
        }
    }
}
