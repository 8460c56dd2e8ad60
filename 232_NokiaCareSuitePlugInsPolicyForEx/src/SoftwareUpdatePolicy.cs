/*
 * Decides whether a data package may be used on a product by normalizing both software version
 * strings and comparing them, with helpers from the injected product information. Only a package
 * strictly newer than the product is allowed; empty strings, missing helpers, a
 * ProductInformationException, equal or older versions all return false.
 */
using System;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PolicyForExternal
{
    [PlugIn]
    public sealed class SoftwareUpdatePolicy : ISoftwareUpdatePolicy
    {
        private readonly IProductInformation productInformation;

        public SoftwareUpdatePolicy(IProductInformation productInformation)
        {
            if (productInformation == null)
            {
                throw new ArgumentNullException("productInformation");
            }
            this.productInformation = productInformation;
        }

        public bool CanUseDataPackage(string productSoftwareVersion, string packageSoftwareVersion)
        {
            if (String.IsNullOrEmpty(productSoftwareVersion) || String.IsNullOrEmpty(packageSoftwareVersion))
            {
                return false;
            }

            // Both helpers are fetched on every call rather than stored, so a null from either
            // simply refuses use.
            var comparer = this.productInformation.GetSoftwareComparer();
            var normalizer = this.productInformation.GetSoftwareNormalizer();

            if (comparer == null || normalizer == null)
            {
                return false;
            }

            SoftwareVersionComparisonResult result;
            try
            {
                productSoftwareVersion = normalizer.Normalize(productSoftwareVersion);
                packageSoftwareVersion = normalizer.Normalize(packageSoftwareVersion);
                // Order matters: the product version goes first, so SecondVersionIsGreater means
                // the comparer ranks the package above the product.
                result = comparer.Compare(productSoftwareVersion, packageSoftwareVersion);
            }
            catch (ProductInformationException)
            {
                // If the software is not normalizable, do not allow its usage
                result = SoftwareVersionComparisonResult.FirstVersionIsGreater;
            }

            switch (result)
            {
                case SoftwareVersionComparisonResult.FirstVersionIsGreater:
                case SoftwareVersionComparisonResult.VersionsAreEqual:
                    return false;
                case SoftwareVersionComparisonResult.SecondVersionIsGreater:
                    return true;
                // Any other result value is also treated as a refusal.
                default:
                    return false;
            }
        }
    }
}
