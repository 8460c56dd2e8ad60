namespace Nokia.Enterprise
{
    using System;

    /// <summary>
    /// Provides version comparison.
    /// The versions are compared component by component.
    /// </summary>
    public static class VersionComparator
    {
        /// <summary>
        /// Compares two version strings.
        /// The versions are compared component by component; when all shared components are equal, the version with more components is newer.<para/>
        /// For example:<para/>
        /// - version1 = "8.9"; version2 = "8.9.2.3" - function returns <see cref="VersionComparisonResult.FirstIsOlder"/><para/>
        /// - version1 = "8.9.1"; version2 = "8.9" - function returns <see cref="VersionComparisonResult.FirstIsNewer"/>
        /// </summary>
        /// <param name="version1">First version.</param>
        /// <param name="version2">Second version.</param>
        /// <returns>The result depends on what the first argument is in compare with the second argument.</returns>
        public static VersionComparisonResult Compare(string version1, string version2)
        {
            if (string.IsNullOrEmpty(version1) || string.IsNullOrEmpty(version2))
            {
                throw new ArgumentException("Version cannot be null or an empty string.");
            }

            version1 = version1.Trim();
            version2 = version2.Trim();

            var ver1majorMinor = version1.Split('.');
            var ver2majorMinor = version2.Split('.');

            var minNumberOfVersionComponents = Math.Min(ver1majorMinor.Length, ver2majorMinor.Length);
            for (var i = 0;
                 i < minNumberOfVersionComponents;
                 i++)
            {
                var comp1 = ver1majorMinor[i].Trim();
                var comp2 = ver2majorMinor[i].Trim();

                var comp1Val = Convert.ToInt64(comp1);
                var comp2Val = Convert.ToInt64(comp2);

                if (comp1Val > comp2Val)
                {
                    return VersionComparisonResult.FirstIsNewer;
                }

                if (comp1Val < comp2Val)
                {
                    return VersionComparisonResult.FirstIsOlder;
                }
            }

            if (ver1majorMinor.Length > ver2majorMinor.Length)
            {
                return VersionComparisonResult.FirstIsNewer;
            }

            if (ver1majorMinor.Length < ver2majorMinor.Length)
            {
                return VersionComparisonResult.FirstIsOlder;
            }

            return VersionComparisonResult.BothAreSame;
        }
    }
}
