/*
 * Compares the ROFS (language pack) images of a product with those of a data package: a software
 * reset keeps the product's language packs, so it can only use a package that holds the same ROFS
 * images in the same versions. The package's VPL lists them under MultiRofs:
 *   <VariantPackingList><Variant><MultiRofs><Rofs Number="2" Version="12.1" />...</MultiRofs>...
 * A product with one ROFS image, or a VPL without MultiRofs, has no multiple ROFS to compare.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.Properties;
using Nokia.ProductApi.Product;
using Nokia.ProductApi.ProductInformation;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.MultiRofs
{
    internal sealed class MultiRofsComparer : IMultiRofsComparer
    {
        private readonly ISystemHelper systemHelper;

        public MultiRofsComparer(ISystemHelper systemHelper)
        {
            this.systemHelper = systemHelper;
        }

        public bool CanSoftwareReset(IDictionary<int, string> rofsFromProduct, IDictionary<int, string> rofsFromVpl)
        {
            if (rofsFromProduct.Count != rofsFromVpl.Count)
            {
                return false;
            }

            foreach (var rofs in rofsFromVpl)
            {
                string productVersion;
                if (!rofsFromProduct.TryGetValue(rofs.Key, out productVersion) || productVersion != rofs.Value)
                {
                    return false;
                }
            }

            return true;
        }

        public IDictionary<int, string> ReadRofsVersionsFromVpl(string vplPath)
        {
            var document = new XmlDocument { XmlResolver = null };
            try
            {
                using (var stream = systemHelper.GetFileStream(vplPath))
                {
                    document.Load(stream);
                }
            }
            catch (XmlException exception)
            {
                throw new System.InvalidOperationException(Resources.MultiRofsComparerVplLoadException, exception);
            }

            var multiRofs = document.SelectSingleNode("/VariantPackingList/Variant/MultiRofs");
            if (multiRofs == null)
            {
                throw new MultiRofsNotSupportedException(vplPath);
            }

            var versions = new Dictionary<int, string>();
            foreach (XmlElement rofs in multiRofs.SelectNodes("Rofs"))
            {
                int number;
                if (!int.TryParse(rofs.GetAttribute("Number"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number)
                    || rofs.GetAttribute("Version").Length == 0 || versions.ContainsKey(number))
                {
                    throw new System.InvalidOperationException(Resources.MultiRofsComparerInvalidVplFile);
                }

                versions.Add(number, rofs.GetAttribute("Version"));
            }

            return versions;
        }

        public IDictionary<int, string> ReadRofsVersionsFromProduct(IProduct product)
        {
            var productInfo = (IProductInfo17)product.ProductInformation.ProductInfo;
            var versions = new Dictionary<int, string>();
            try
            {
                int count = productInfo.ReadRofsCount();
                if (count < 2)
                {
                    throw new MultiRofsNotSupportedException(count.ToString(CultureInfo.InvariantCulture));
                }

                for (int number = 1; number <= count; number++)
                {
                    versions.Add(number, productInfo.ReadRofsVersion(number));
                }
            }
            catch (COMException exception)
            {
                throw new System.InvalidOperationException(Resources.MultiRofsComparerReadProductRofsError, exception);
            }

            return versions;
        }
    }
}
