namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using Nokia.CareSuite.DataPackages;

    /// <summary>
    /// Finds the data packages stored locally: the variant packing list (VPL) files under the
    /// data package search paths, and reads their product identification.
    /// </summary>
    public sealed class LocalDataPackageAccess : ILocalDataPackageAccess
    {
        /// <summary>
        /// The node that holds the identification of the variant in a VPL file.
        /// </summary>
        private const string VariantIdentificationXPath = "/VariantPackingList/Variant/VariantIdentification/";

        /// <summary>
        /// Gets the paths of the VPL files of the given product type and product code under the search path.
        /// </summary>
        public ReadOnlyCollection<string> GetVplPathList(string productType, string productCode, string searchPath)
        {
            return this.GetVplPathList(productType, productCode, new[] { searchPath });
        }

        /// <summary>
        /// Gets the paths of the VPL files of the given product type and product code under the search paths.
        /// </summary>
        public ReadOnlyCollection<string> GetVplPathList(string productType, string productCode, IEnumerable<string> searchPaths)
        {
            return Array.AsReadOnly(this.GetVplPathList(productType, searchPaths)
                .Where(path => string.Equals(this.GetProductCodeFromVpl(path), productCode, StringComparison.OrdinalIgnoreCase))
                .ToArray());
        }

        /// <summary>
        /// Gets the paths of the VPL files of the given product type under the search path.
        /// </summary>
        public ReadOnlyCollection<string> GetVplPathList(string productType, string searchPath)
        {
            return this.GetVplPathList(productType, new[] { searchPath });
        }

        /// <summary>
        /// Gets the paths of the VPL files of the given product type under the search paths.
        /// </summary>
        public ReadOnlyCollection<string> GetVplPathList(string productType, IEnumerable<string> searchPaths)
        {
            var vplPaths = new List<string>();
            if (searchPaths == null)
            {
                return vplPaths.AsReadOnly();
            }

            foreach (string searchPath in searchPaths.Where(Directory.Exists))
            {
                foreach (string vplPath in Directory.GetFiles(searchPath, "*.vpl", SearchOption.AllDirectories))
                {
                    if (string.Equals(ReadVariantIdentification(vplPath, "TypeDesignator"), productType, StringComparison.OrdinalIgnoreCase)
                        && !vplPaths.Contains(vplPath, StringComparer.OrdinalIgnoreCase))
                    {
                        vplPaths.Add(vplPath);
                    }
                }
            }

            return vplPaths.AsReadOnly();
        }

        /// <summary>
        /// Gets the product code of the data package.
        /// </summary>
        public string GetProductCodeFromVpl(string vplFilePath)
        {
            return ReadVariantIdentification(vplFilePath, "ProductCode");
        }

        /// <summary>
        /// Gets the software version of the data package.
        /// </summary>
        public string GetSoftwareVersionFromVpl(string vplFilePath)
        {
            return ReadVariantIdentification(vplFilePath, "SoftwareVersion");
        }

        /// <summary>
        /// Gets the variant version of the data package.
        /// </summary>
        public string GetVariantVersionFromVpl(string vplFilePath)
        {
            return ReadVariantIdentification(vplFilePath, "VariantVersion");
        }

        /// <summary>
        /// Gets the variant description of the data package.
        /// </summary>
        public string GetVariantDescriptionFromVpl(string vplFilePath)
        {
            return ReadVariantIdentification(vplFilePath, "VariantDescription");
        }

        /// <summary>
        /// Reads one value of the variant identification; null when the file or the value can't be read.
        /// </summary>
        private static string ReadVariantIdentification(string vplFilePath, string name)
        {
            try
            {
                var document = new XmlDocument { XmlResolver = null };
                document.Load(vplFilePath);
                XmlNode node = document.SelectSingleNode(VariantIdentificationXPath + name);
                return node == null ? null : node.InnerText.Trim();
            }
            catch (XmlException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
