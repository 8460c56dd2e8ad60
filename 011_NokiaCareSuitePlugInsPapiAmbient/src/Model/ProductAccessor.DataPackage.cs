using System.Runtime.InteropServices;
using Framework = Nokia.ProductApi.Framework;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    /// <summary>
    /// The reads of the product's data package.
    /// </summary>
    internal sealed partial class ProductAccessor
    {
        /// <summary>
        /// Reads the nodes from the data package's product configuration, packing list or variant
        /// configuration, the first of them that can be read; null where none can, or the package
        /// can't be loaded.
        /// </summary>
        private Framework.TaConfigurationNodes ReadDataPackageNodes(string xpath)
        {
            Framework.TaConfigurationNodes nodes;
            try
            {
                var package = CurrentDataPackage;
                if (TryReadNode(path => package.ProductConfiguration.GetNodes(path), xpath, out nodes)
                    || TryReadNode(path => package.VariantConfiguration.PackingList.GetNodes(path), xpath, out nodes)
                    || TryReadNode(path => package.VariantConfiguration.Configuration.GetNodes(path), xpath, out nodes))
                {
                    return nodes;
                }
            }
            catch (COMException)
            {
                Reset();
            }

            return null;
        }
    }
}
