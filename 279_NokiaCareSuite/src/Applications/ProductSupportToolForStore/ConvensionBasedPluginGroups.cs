namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System.Collections.Generic;
    using System.Linq;
    using Nokia.CareSuite.PlugIns.FeatureHost;

    /// <summary>
    /// Obtain different Plugin groups according to the assembly names of the plugins.
    /// </summary>
    public static class ConvensionBasedPluginGroups
    {
        /// <summary>
        /// The concrete token for Product mode type may be extended in future, hence Object type is considered here
        /// </summary>
        public static readonly object ProductModeToken = new object();
        /// <summary>
        /// The concrete token for Product Info type may be extended in future, hence Object type is considered here
        /// </summary>
        public static readonly object ProductInfoToken = new object();
        /// <summary>
        /// The concrete token for Worker Plugin type may be extended in future, hence Object type is considered here.
        /// </summary>
        public static readonly object WorkerToken = new object();
        /// <summary>
        /// The concrete token for RepairData Plugin type may be extended in future, hence Object type is considered here.
        /// </summary>
        public static readonly object RepairDataToken = new object();
        /// <summary>
        /// The concrete token for Feature Plugin type may be extended in future, hence Object type is considered here.
        /// </summary>
        public static readonly object FeatureToken = new object();
        /// <summary>
        /// The substring that identifies Production plugins
        /// </summary>
        private static readonly IEnumerable<string> ProductModePluginStrings = new[] { "ProductMode", "ProductModeSelection" };
        /// <summary>
        /// The substring that identifies ProductInfo plugins
        /// </summary>
        private static readonly IEnumerable<string> ProductInfoPluginStrings = new[] { "ProductInfo" };
        /// <summary>
        /// The substring that identifies Worker plugins
        /// </summary>
        private static readonly IEnumerable<string> WorkerPluginStrings = new[] { "CrashFiles", "InformationReader", "DataPackage", "ProductInformation", "ProductSelection", "ProductInfoPrimitives" };
        /// <summary>
        /// The substring that identifies RepairData plugins
        /// </summary>
        private static readonly IEnumerable<string> RepairDataPluginStrings = new[] { "RepairData" };

        /// <summary>
        /// Gets the token of the plugin group the given plugin belongs to
        /// </summary>
        /// <param name="featureMetadata">
        /// The plugin, the token is considered for.
        /// </param>
        /// <returns>
        /// Tag that represents the plugin group
        /// </returns>
        public static object GetToken(IFeatureMetadata featureMetadata)
        {
            // Only the simple assembly name is matched, so the plugin's namespace and type names
            // play no part in the grouping.
            var pluginName = featureMetadata.ImplementingType.Assembly.GetName().Name;
            // The checks run in order and the first match wins. "ProductInfoPrimitives" contains
            // "ProductInfo" but does not end with it, so it falls through to the worker group and
            // not the product info group.
            if (ProductModePluginStrings.Any(pluginName.EndsWith))
            {
                return ProductModeToken;
            }
            else if (ProductInfoPluginStrings.Any(pluginName.EndsWith))
            {
                return ProductInfoToken;
            }
            else if (WorkerPluginStrings.Any(pluginName.Contains))
            {
                return WorkerToken;
            }
            else if (RepairDataPluginStrings.Any(pluginName.Contains))
            {
                return RepairDataToken;
            }
            else
            {
                // Any assembly that matches none of the lists is treated as a feature plugin, so a
                // name with no recognised marker is never rejected.
                return FeatureToken;
            }
        }
    }
}
