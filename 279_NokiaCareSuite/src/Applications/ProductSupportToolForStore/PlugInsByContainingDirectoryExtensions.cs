/*
 * Selects plug-ins from groups that are keyed by directory path, matching only the directory's own
 * name.
 */
namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Nokia.CareSuite.PlugIns.FeatureHost;

    internal static class PlugInsByContainingDirectoryExtensions
    {
        public static IEnumerable<Lazy<object, IFeatureMetadata>> WhereDirectoryName(
            this IEnumerable<IGrouping<string, Lazy<object, IFeatureMetadata>>> plugInsByContainingDirectory,
            string directoryName)
        {
            // Path.GetFileName takes the last segment of each key, so a key ending in "\Store"
            // matches "store" because case is ignored; all matching groups are merged into one
            // sequence, and no match gives an empty sequence.
            return plugInsByContainingDirectory
                .Where(
                    g => String.Equals(
                        Path.GetFileName(g.Key),
                        directoryName,
                        StringComparison.OrdinalIgnoreCase))
                .SelectMany(
                    g => g);
        }
    }
}
